// Stands in for Google Play Games services (the Play Games plugin's PlayGamesPlatform and its sign-in, leaderboards
// and achievements), not rebuilt: an in-memory store that Unity's Social API stand-in shares.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ILocalUser
    {
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();

        //sign-in succeeds unless a test's own call sets this
        public bool refuseSignIn = false;
        public bool authenticated = false;

        public Dictionary<string, long> bestScores = new Dictionary<string, long>();
        public HashSet<string> unlocked = new HashSet<string>();
        public Dictionary<string, int> steps = new Dictionary<string, int>();

        public void Authenticate(Action<bool> callback)
        {
            authenticated = refuseSignIn == false;
            callback(authenticated);
        }

        //keeps the board's best score; refused while signed out
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated && score > bestScores.GetValueOrDefault(board))
                bestScores[board] = score;
            callback(authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated && progress >= 100)
                unlocked.Add(achievementID);
            callback(authenticated);
        }

        public void IncrementAchievement(string achievementID, int stepsToIncrement, Action<bool> callback)
        {
            if (authenticated)
                steps[achievementID] = steps.GetValueOrDefault(achievementID) + stepsToIncrement;
            callback(authenticated);
        }

        //the leaderboard's screen: its id and best score
        public void ShowLeaderboardUI(string leaderboardId)
        {
            Console.WriteLine("Leaderboard " + leaderboardId + ": best " + bestScores.GetValueOrDefault(leaderboardId));
        }
    }
}
