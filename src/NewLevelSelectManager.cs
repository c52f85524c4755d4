/*
 * Drives the level select screen: SetLevel passes a level's state to the info panel, and
 * GetLeaderboardData copies ranks and scores into per-level texts.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level select: shows the chosen level's info and the player's leaderboard ranks and scores.
/// </summary>
public class NewLevelSelectManager : MonoBehaviour
{
    public static NewLevelSelectManager instance;

    [SerializeField]
    private LevelInfoManager levelInfoManager;
    [SerializeField]
    private LevelSelected[] levelSelectedList;

    [SerializeField]
    [Header("Leaderboard rank and score texts, one per level")]
    private LeaderboardUserDataManager leaderboardUserData;
    [SerializeField]
    private Text[] ranksTxt;
    [SerializeField]
    private Text[] scoresTxt;

    private void Awake()
    {
        // Static access point, set in Awake, so the last instance to wake replaces any earlier
        // one.
        instance = this;
    }

    public void SetLevel(int level)
    {
        // Levels are numbered from 1, so level 3 reads levelSelectedList[2].
        levelInfoManager.SetInfo(level, levelSelectedList[level - 1].GetState());
    }

    public void GetLeaderboardData()
    {
        // The loop is bounded by ranksTxt, so scoresTxt and both leaderboard arrays need at least
        // as many entries.
        for (int i = 0; i < ranksTxt.Length; i++)
        {
            ranksTxt[i].text = leaderboardUserData.ranks[i];
            scoresTxt[i].text = leaderboardUserData.scores[i];
        }
    }
}
