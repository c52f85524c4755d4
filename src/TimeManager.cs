using UnityEngine;

/// <summary>
/// Each level's enemy count and time to beat (minutes and seconds), indexed by level - 1.
/// </summary>
public class TimeManager : MonoBehaviour
{
    public static TimeManager Instance;

    public int[] m_EnemiesInLevel;
    public int[] m_MinutesToBeat;
    public int[] m_SecondsToBeat;

    private void Awake()
    {
        Instance = this;
    }
}
