using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    public int Children
    {
        get { throw new System.NotImplementedException(); }
    }

    public Transform this[int index]
    {
        get { throw new System.NotImplementedException(); }
    }
}
