/*
 * Links the game to Google Play Games through Unity's Social API and PlayGamesPlatform. Awake
 * starts sign-in and stores its outcome in signedIn. The other methods report scores, unlock or
 * step achievements, and open one of the two leaderboards whose IDs are held here.
 */
using UnityEngine;
using GooglePlayGames;

[System.Serializable]
public class GooglePlayFunctions : MonoBehaviour
{
    public bool signedIn = false;

    //Leaderboard strings
    private string timedLeaderboard = "LEADERBOARD_TIMED_ID";
    private string raceLeaderboard = "LEADERBOARD_RACE_ID";

    //sign in before any Start reads signedIn
    public virtual void Awake()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            // signedIn stays false until this callback runs, which may be after Awake has
            // returned.
            signedIn = success;
        });
    }

    public virtual void ReportHighScore(int score, string leaderboardId)
    {
        // The success flag is ignored, so a failed report passes silently.
        Social.ReportScore(score, leaderboardId, (bool success) => { });
    }

    public virtual void UnlockAchievement(string id)
    {
        // Progress of 100 marks the achievement fully unlocked.
        Social.ReportProgress(id, 100.0f, (bool success) => { });
    }

    public virtual void IncrementAchievement(string id, int steps)
    {
        PlayGamesPlatform.Instance.IncrementAchievement(id, steps, (bool success) => { });
    }

    public virtual void ShowTimedLeaderboard()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(timedLeaderboard);
    }

    public virtual void ShowRaceLeaderboard()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(raceLeaderboard);
    }
}
