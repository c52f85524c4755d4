using UnityEngine;

/// <summary>
/// The save popup's button; it records that the player fell out of the level.
/// </summary>
public class SaveLifeButton : MonoBehaviour
{
    public int m_Falls;

    public void FallingDown()
    {
        m_Falls++;
    }
}
