/*
 * Tests drive the game through the GameTest harness and check what the player sees and what is
 * stored. Load starts a fresh run. Do and Repeat feed it handler names, taps and waits. Text and
 * Shown read the interface, PlayerPrefs holds the persisted values, and the PlayGames stub records
 * the scores posted and the achievements unlocked. Each class checks one group of rules: streak
 * cash and bests, the two clock modes, character and location selection, and posting scores that
 * were earned while signed out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on
public class StreakRules : GameTest
{
    [Fact]
    public void CashIsOneDollarPerFiveBasketsAndOnlyAStreakPastTheBestIsKept()
    {
        // Seeding a best of 6 before Load means a 4-make streak shows "STREAK", not a new high. A
        // streak of 4 is under five baskets, so it pays nothing and leaves the best at 6.
        PlayerPrefs.SetInt("HighStreak", 6);
        Load();
        Repeat(4, "Scoreboard.scoreOnePoint");
        Assert.Equal("STREAK", Text("scoreText"));
        Do("Scoreboard.shotMissed", "Scoreboard.resetStreak");
        Assert.Equal(0, PlayerPrefs.GetInt("CashAmount"));
        Assert.Equal("BEST: 6", Text("HighScore"));
        Assert.Equal(6, PlayerPrefs.GetInt("HighStreak"));

        Repeat(7, "Scoreboard.scoreOnePoint");
        Assert.Equal("NEW HIGH STREAK!", Text("scoreText"));
        Repeat(2, "Scoreboard.scoreOnePoint");
        Do("Scoreboard.shotMissed", "Scoreboard.resetStreak");
        // A 9-make streak pays 9/5 = 1 dollar, rounded down, and replaces the best of 6.
        Assert.Equal(1, PlayerPrefs.GetInt("CashAmount"));
        Assert.Equal("BEST: 9", Text("HighScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("totalStreaks"));
        // The average spans both streaks: (4 + 9) / 2 = 6.5.
        Assert.Equal(6.5f, PlayerPrefs.GetFloat("avgStreak"));
    }
}

/// <summary>
/// Each test in this class starts a mode with a tap after the mode button and then plays the shared
/// shot list.
/// </summary>
public class ClockRules : GameTest
{
    //three in a row sets the shooter on fire; a swish before and after
    private static readonly string[] shots = { "noSwish", "swishedShot", "noSwish", "noSwish", "swishedShot" };

    [Fact]
    public void TimedMakesScoreOneSwishTwoAndOnFireTwoOrThree()
    {
        Load();
        Do("Scoreboard.OnTimedModeClicked", "tap");
        // Plain makes add 1 and swishes add 2. The third make in a row sets the shooter on fire,
        // so it adds 2, and the swish that follows adds 3: 1, 3, 4, 6, 9.
        string[] scores = { "1", "3", "4", "6", "9" };

        for (int i = 0; i < shots.Length; i++)
        {
            Do("Scoreboard." + shots[i], "Scoreboard.scoreOnePoint");
            Assert.Equal(scores[i], Text("score"));
        }

        Assert.Equal("ON FIRE! +3", Text("announcer"));
        Do("Scoreboard.shotMissed", "Scoreboard.noSwish", "Scoreboard.scoreOnePoint");
        Assert.Equal("10", Text("score"));
        // One miss after six makes leaves 7 makes in 8 shots, which shows as 87.5%.
        Assert.Equal("85.7%", Text("shotAccuracy"));
    }

    [Fact]
    public void RaceMakesAddAQuarterSwishOneAndOnFireHalfOrOneAndAHalfSeconds()
    {
        Load();
        Do("Scoreboard.OnRaceModeClicked", "tap");
        string[] announced = { "+0.25 SEC", "SWISH! +1 SEC", "+0.25 SEC", "ON FIRE! +0.5 SEC", "ON FIRE! +2 SEC" };

        for (int i = 0; i < shots.Length; i++)
        {
            Do("Scoreboard." + shots[i], "Scoreboard.scoreOnePoint");
            Assert.Equal(announced[i], Text("announcer"));
        }

        //3.5 seconds added to the 10 of the clock
        Do("wait 13");
        Assert.Equal("0.3", Text("clock"));
        Do("wait 62", "Scoreboard.DisplayStats");
        Assert.Contains("TIME ADDED: 3.5 SEC *", Text("statsText"));
        // Race counts one point per basket, so five makes give a score of 5, whatever time they
        // added.
        Assert.Equal("SCORE: 5", Text("gameOverScore"));
    }

    //a ball still in flight when the clock runs out
    [Theory]
    [InlineData("Timed", "3", "7")]
    [InlineData("Race", "2", "5")]
    public void BuzzerBasketsScoreMoreWithASwishOnTop(string mode, string plain, string withSwish)
    {
        Load();
        Do("Scoreboard.On" + mode + "ModeClicked", "tap");
        // A ball still counted as active stops the run from ending when the clock reaches zero.
        Manager.ballsActive = 1;
        // In Timed a plain buzzer basket scores 3 and a swish adds 4 more. In Race the same two
        // baskets score 2 and then 3. Two buzzer baskets unlock the double clutch achievement.
        Do("wait 61", "Scoreboard.noSwish", "Scoreboard.scoreOnePoint");
        Assert.Equal(plain, Text("score"));
        Do("Scoreboard.swishedShot", "Scoreboard.scoreOnePoint");
        Assert.Equal(withSwish, Text("score"));
        Assert.False(Shown("gameOverPanel"));
        Assert.Contains("ACHIEVEMENT_DOUBLE_CLUTCH_ID", PlayGames.unlocked);

        // The game-over panel appears only once no ball is active and the wait has run.
        Manager.ballsActive = 0;
        Do("wait 2");
        Assert.Equal("SCORE: " + withSwish, Text("gameOverScore"));
    }

    [Fact]
    public void AGamePaysOneDollarPerTenPointsAtMostTen()
    {
        Load();
        // Ten swishes of 2 points each give 20 points, which pays 20/10 = $2.
        PlayOut("Timed", Enumerable.Repeat(new[] { "Scoreboard.swishedShot", "Scoreboard.scoreOnePoint", "Scoreboard.shotMissed" }, 10).SelectMany(shot => shot).ToArray());
        Assert.Equal("CASH + $2", Text("gameOverCash"));
        Assert.Equal(2, PlayerPrefs.GetInt("CashAmount"));

        Do("Scoreboard.gameOverRetry", "tap");
        Repeat(40, "Scoreboard.swishedShot", "Scoreboard.scoreOnePoint");
        Assert.Equal("CASH: $2 + 10", Text("cashAmount"));
        Do("wait 62");
        // A score of 117 would pay 11 dollars, but the cap keeps it at $10, so the stored cash is
        // 2 + 10 = 12.
        Assert.Equal("SCORE: 117", Text("gameOverScore"));
        Assert.Equal("CASH + $10", Text("gameOverCash"));
        Assert.Equal(12, PlayerPrefs.GetInt("CashAmount"));
    }

    [Fact]
    public void AccuracyReachesItsLeaderboardFromThirtyAttempts()
    {
        Load();
        // This game has 15 makes in 29 attempts, one short of the 30 the accuracy leaderboard
        // needs.
        PlayOut("Timed", Enumerable.Repeat(new[] { "Scoreboard.scoreOnePoint", "Scoreboard.shotMissed" }, 14).SelectMany(shot => shot).Append("Scoreboard.scoreOnePoint").ToArray());
        Assert.False(PlayGames.bestScores.ContainsKey("LEADERBOARD_ACCURACY_ID"));

        Do("Scoreboard.gameOverRetry", "tap");
        Repeat(15, "Scoreboard.scoreOnePoint", "Scoreboard.shotMissed");
        Assert.Equal("50.0%", Text("shotAccuracy"));
        Do("wait 62");
        // Accuracy is posted as the percentage times 1000, so 50.0% becomes 50000.
        Assert.Equal(50000, PlayGames.bestScores["LEADERBOARD_ACCURACY_ID"]);
        Assert.Contains("ACHIEVEMENT_GOOD_STROKE_ID", PlayGames.unlocked);
    }
}

public class SelectionRules : GameTest
{
    [Fact]
    public void RandomPicksAmongTheUnlockedOnly()
    {
        // A value of 1 under these keys lets an item be picked. The expected set holds the two
        // defaults plus these two items and nothing whose key was left at 0.
        PlayerPrefs.SetInt("santaClausIsLocked", 1);
        PlayerPrefs.SetInt("theNorthPoleIsLocked", 1);
        PlayerPrefs.SetString("selectedCharacter", "random");
        PlayerPrefs.SetString("selectedBackground", "random");
        string[] picked = new string[0];

        // Forty loads gather the union of every random pick.
        for (int i = 0; i < 40; i++)
        {
            Load();
            picked = picked.Union(Spawned()).ToArray();
        }

        Assert.Equal(new[] { "BallerBill(Clone)", "CityParkDay(Clone)", "SantaClaus(Clone)", "TheNorthPole(Clone)" }, picked.OrderBy(name => name));
    }

    [Fact]
    public void UnlockOnlyWhenTheStripStandsOnTheItemAndTheCashCoversIt()
    {
        PlayerPrefs.SetInt("CashAmount", 199);
        Load();
        Do("ObjectSpawn.toggleSelectMenu", "ObjectSpawn.theArenaSelected");
        // Selecting while the strip is still moving does nothing.
        Assert.Equal("", Text("selectionText"));

        //still sliding, near the item
        Do("wait 0.28");
        Assert.Equal("THE ARENA", Text("backgroundText"));
        // The label already reads THE ARENA at 0.28 s, but the strip has not stopped, so no unlock
        // happens and no cash is spent.
        Do("ObjectSpawn.theArenaSelected");
        Assert.Equal("", Text("selectionText"));
        Assert.Equal(199, PlayerPrefs.GetInt("CashAmount"));

        // Once the strip has stopped, the unlock costs 100, taking cash from 199 to 99.
        Do("wait 1", "ObjectSpawn.theArenaSelected");
        Assert.Equal("LOCATION UNLOCKED!", Text("selectionText"));
        Assert.Equal(99, PlayerPrefs.GetInt("CashAmount"));

        // With only 99 left the character stays locked, and its key stays at 0.
        Do("ObjectSpawn.reggieThrillerSelected", "wait 1", "ObjectSpawn.reggieThrillerSelected");
        Assert.Equal("NOT ENOUGH CASH", Text("selectionText"));
        Assert.Equal(0, PlayerPrefs.GetInt("reggieThrillerIsLocked"));
    }

    [Fact]
    public void LabelsFollowTheStrip()
    {
        Load();
        Do("ObjectSpawn.toggleSelectMenu");
        string[] characters = { "charRandom", "RANDOM CHARACTER", "ballerBill", "BALLER BILL", "jaySwish", "JAY SWISH", "lawTheRapper", "LAW THE RAPPER", "reggieThriller", "REGGIE THRILLER", "santaClaus", "SANTA CLAUS", "char6", "COMING SOON" };
        string[] locations = { "bgRandom", "RANDOM LOCATION", "cityParkDay", "CITY PARK DAY", "cityParkNight", "CITY PARK NIGHT", "theArena", "THE ARENA", "theNorthPole", "THE NORTH POLE", "bg5", "COMING SOON" };

        for (int i = 0; i < characters.Length; i += 2)
        {
            // Each name is paired with its label. The one-second wait lets the strip settle before
            // the label is read.
            Do("ObjectSpawn." + characters[i] + "Selected", "wait 1");
            Assert.Equal(characters[i + 1], Text("characterText"));
        }

        for (int i = 0; i < locations.Length; i += 2)
        {
            Do("ObjectSpawn." + locations[i] + "Selected", "wait 1");
            Assert.Equal(locations[i + 1], Text("backgroundText"));
        }
    }
}

public class GooglePlayRules : GameTest
{
    [Fact]
    public void HighScoresMadeSignedOutArePostedAtTheNextStartOnceSignedIn()
    {
        PlayGames.refuseSignIn = true;
        Load();
        Repeat(3, "Scoreboard.scoreOnePoint");
        Do("Scoreboard.shotMissed", "Scoreboard.resetStreak");
        PlayOut("Timed", Enumerable.Repeat("Scoreboard.scoreOnePoint", 30).ToArray());
        Do("Scoreboard.gameOverQuit");
        PlayOut("Race", "Scoreboard.scoreOnePoint");
        // While sign-in is refused, nothing is posted: not the streak of 3, the Timed and Race
        // scores, or the 30-for-30 accuracy.
        Assert.Empty(PlayGames.bestScores);

        PlayGames.refuseSignIn = false;
        // The next Load signs in and posts every pending best, then clears the pending streak. A
        // perfect 30 for 30 posts as 100000.
        Load();
        Assert.Equal(3, PlayGames.bestScores["LEADERBOARD_STREAK_ID"]);
        Assert.Equal(57, PlayGames.bestScores["LEADERBOARD_TIMED_ID"]);
        Assert.Equal(100000, PlayGames.bestScores["LEADERBOARD_ACCURACY_ID"]);
        Assert.Equal(1, PlayGames.bestScores["LEADERBOARD_RACE_ID"]);
        Assert.Equal(0, PlayerPrefs.GetInt("PendingHighStreak"));

        //posted once only
        PlayGames.bestScores.Clear();
        Load();
        Assert.Empty(PlayGames.bestScores);
    }
}
