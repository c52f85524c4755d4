/*
 * Signs the local user in to the social platform if needed, then fetches the player's own rank and
 * formatted score from six leaderboards into the parallel ranks and scores arrays, where slot i
 * matches leaderboardIds[i]. After issuing the requests it asks NewLevelSelectManager to read the
 * data. It then asks again every timeToRefresh seconds, because the results arrive later through
 * callbacks.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using System.Collections;

public class LeaderboardUserDataManager : MonoBehaviour
{
    /// <summary>
    /// Filled asynchronously by LoadScores; a slot stays null until its leaderboard returns a
    /// player score.
    /// </summary>
    public string[] ranks = new string[6];
    public string[] scores = new string[6];

    IScore playerScore;

    [SerializeField]
    private float timeToRefresh;
    [SerializeField]
    private string[] leaderboardIds = new string[6];

    void Awake () {
        leaderboardIds[0] = "YOUR_LEADERBOARD_ID_1";
        leaderboardIds[1] = "YOUR_LEADERBOARD_ID_2";
        leaderboardIds[2] = "YOUR_LEADERBOARD_ID_3";
        leaderboardIds[3] = "YOUR_LEADERBOARD_ID_4";
        leaderboardIds[4] = "YOUR_LEADERBOARD_ID_5";
        leaderboardIds[5] = "YOUR_LEADERBOARD_ID_6";

        LogIn();
    }

    public void LogIn()
    {
        // If authentication fails, nothing is loaded and no refresh loop starts.
        if (!Social.localUser.authenticated) {
            Social.localUser.Authenticate(success => {
                if (success) {
                    getData();
                }
            });
        } else {
            getData();
        }
    }

    void Logout()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();
    }

    public void LoadScores(string leaderboardID, int index, LeaderboardTimeSpan TimeSpan = LeaderboardTimeSpan.AllTime)
    {
        if (PlayGamesPlatform.Instance == null) {
            return;
        }
        else {
            // Only the player's own entry from the top-25 page is used; when the player has no
            // score, the slot is left unchanged.
            PlayGamesPlatform.Instance.LoadScores(leaderboardID, LeaderboardStart.TopScores, 25, LeaderboardCollection.Public, TimeSpan, (LeaderboardScoreData data) => {
                playerScore = data.PlayerScore;
                if (playerScore == null) {
                    return;
                }

                ranks[index] = playerScore.rank.ToString();
                scores[index] = playerScore.formattedValue;
            });
        }
    }

    private void getData () {
        for (int i = 0; i < ranks.Length; i++) {
            LoadScores(leaderboardIds [i], i);
        }

        NewLevelSelectManager.instance.GetLeaderboardData ();

        StartCoroutine ("GetLbData");
    }

    IEnumerator GetLbData () {
        while (true) {
            yield return new WaitForSeconds (timeToRefresh);
            NewLevelSelectManager.instance.GetLeaderboardData ();
        }
    }
}
