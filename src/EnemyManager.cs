using UnityEngine;

/// <summary>
/// Holds the level's enemies as its children.
/// </summary>
public class EnemyManager : MonoBehaviour
{
    public int Children
    {
        get { return transform.childCount; }
    }

    /// <summary>
    /// The index-th enemy.
    /// </summary>
    public Transform this[int index]
    {
        get { return transform.GetChild(index); }
    }
}
