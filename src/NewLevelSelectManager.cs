using UnityEngine;

public class NewLevelSelectManager : MonoBehaviour
{
    public static NewLevelSelectManager instance;

    public void SetLevel(int level)
    {
        throw new System.NotImplementedException();
    }

    public void GetLeaderboardData()
    {
        throw new System.NotImplementedException();
    }
}
