using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public static TimeManager Instance;

    public int[] m_EnemiesInLevel;
    public int[] m_MinutesToBeat;
    public int[] m_SecondsToBeat;
}
