// Stand-ins for Unity's services: Analytics keeps the custom events it is sent; Social's local user
// (through the Google Play Games stand-in) signs in at once.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok
    }

    public static class Analytics
    {
        public static readonly List<string> events = new List<string>();

        /// <summary>
        /// Keeps only the event name, ignores eventData and always returns Ok. Unity's version
        /// sends the event and can return error results.
        /// </summary>
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            events.Add(customEventName);
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        string id { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        string leaderboardID { get; }
        long value { get; }
        string userID { get; }
        int rank { get; }
        string formattedValue { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active
        {
            get { return GooglePlayGames.PlayGamesPlatform.Instance; }
        }

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }
    }
}
