// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): no sign-in or
// leaderboard service is reached. The local user signs in at once; LoadScores answers the local
// user's entry ranked among the scores held here for that leaderboard, or no entry (null) where the
// local user has no score on it.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart
    {
        TopScores,
        PlayerCentered
    }

    public enum LeaderboardCollection
    {
        Public,
        Social
    }

    public enum LeaderboardTimeSpan
    {
        Daily,
        Weekly,
        AllTime
    }

    public class LeaderboardScoreData
    {
        public IScore PlayerScore { get; internal set; }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesScore : IScore
    {
        public string leaderboardID { get; internal set; }
        public long value { get; internal set; }
        public string userID { get; internal set; }
        public int rank { get; internal set; }

        public string formattedValue
        {
            get { return value.ToString(); }
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; internal set; }

        public string id
        {
            get { return "local"; }
        }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        internal static PlayGamesPlatform instance;
        private readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        private readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

        public static PlayGamesPlatform Instance
        {
            get { return instance ?? (instance = new PlayGamesPlatform()); }
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void SignOut()
        {
            user.authenticated = false;
        }

        /// <summary>Keeps the local user's score on the leaderboard.</summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            SetScore(board, user.id, score);
            callback(true);
        }

        /// <summary>Host side: another player's score on a leaderboard.</summary>
        public void SetScore(string board, string userId, long score)
        {
            if (!boards.ContainsKey(board))
            {
                boards[board] = new Dictionary<string, long>();
            }
            boards[board][userId] = score;
        }

        public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
        {
            Dictionary<string, long> scores;
            long mine;
            PlayGamesScore entry = null;
            if (boards.TryGetValue(leaderboardId, out scores) && scores.TryGetValue(user.id, out mine))
            {
                entry = new PlayGamesScore { leaderboardID = leaderboardId, userID = user.id, value = mine, rank = 1 + scores.Values.Count(v => v > mine) };
            }
            callback(new LeaderboardScoreData { PlayerScore = entry });
        }
    }
}
