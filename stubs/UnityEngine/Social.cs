// Stands in for the Unity engine's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms),
// answered by the Google Play Games stand-in: one store behind both.
using System;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser
        {
            get { return PlayGamesPlatform.Instance; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            PlayGamesPlatform.Instance.ReportScore(score, board, callback);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            PlayGamesPlatform.Instance.ReportProgress(achievementID, progress, callback);
        }
    }
}
