using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One short test for each job of ../shared/JOBS.md
public class JobTests : GameTest
{
    [Fact]
    public void SceneStart()
    {
        // A saved high streak and cash balance must reach every label that shows them; 1 is the
        // flag value a purchase stores (see Unlocks), so JaySwish gets its plain sprite while
        // LawtheRapper, with no flag, shows locked.
        PlayerPrefs.SetInt("HighStreak", 7);
        PlayerPrefs.SetInt("CashAmount", 42);
        PlayerPrefs.SetInt("jaySwishIsLocked", 1);
        PlayerPrefs.SetInt("theArenaIsLocked", 1);
        PlayerPrefs.SetString("selectedBackground", "thearena");
        Load();

        // No character is saved, so BallerBill is expected; the saved background gives TheArena,
        // and Spawned lists the character before the background.
        Assert.Equal(new[] { "BallerBill(Clone)", "TheArena(Clone)" }, Spawned());
        Assert.Equal("jaySwishSprite plain", Sprite("JaySwish"));
        Assert.Equal("locked", Sprite("LawtheRapper"));
        Assert.Equal("theArenaSprite highlighted", Sprite("TheArena"));
        Assert.Equal("BEST: 7", Text("HighScore"));
        Assert.Equal("CASH: $42", Text("cashAmount"));
        Assert.Equal("CASH: $42", Text("selectionCash"));
    }

    [Fact]
    public void Tutorial()
    {
        // With tutorialComplete unset, the scene opens the tutorial instead of streak play; three
        // makes complete it and unlock the rookie achievement.
        Load(tutorialComplete: false);
        Assert.StartsWith("WELCOME", Text("tutorialText"));
        Do("Scoreboard.scoreOnePoint");
        Assert.Equal("NICE SHOT! MAKE 2 MORE SHOTS\nTO COMPLETE THE TUTORIAL.", Text("tutorialText"));

        Do("Scoreboard.displayShotFeedback GOOD SHOT");
        Assert.Equal("GOOD SHOT", Text("tutorialTextFlip"));

        Do("Scoreboard.scoreOnePoint", "Scoreboard.scoreOnePoint");
        Assert.StartsWith("NICE SHOOTING!", Text("tutorialText"));
        Assert.True(Shown("tutorialExitButton"));
        Assert.Contains("ACHIEVEMENT_ROOKIE_ID", PlayGames.unlocked);

        // The make after exiting shows a score of 1, so the three tutorial makes are not carried
        // into free play.
        Do("GameManager.exitTutorial", "Scoreboard.scoreOnePoint");
        Assert.False(Shown("tutorialText"));
        Assert.False(Shown("tutorialTextFlip"));
        Assert.Equal(gameMode.Free, Manager.mode);
        Assert.Equal("1", Text("score"));
    }

    [Fact]
    public void StreakMode()
    {
        Load();
        // No high streak is saved, so five makes already set a new one; the cash label shows the
        // pending reward, $1 after five makes, next to the $0 balance.
        Repeat(5, "Scoreboard.scoreOnePoint");

        Assert.Equal("5", Text("score"));
        Assert.Equal("NEW HIGH STREAK!", Text("scoreText"));
        Assert.Equal("CASH: $0 + 1", Text("cashAmount"));
        Assert.Equal("hide_buttons", Manager.UIButtons.state);
        Assert.False(Shown("timedButton"));
        Assert.False(Shown("raceButton"));
        Assert.True(Shown("pauseButton"));
    }

    [Fact]
    public void StreakEnd()
    {
        Load();
        Repeat(10, "Scoreboard.scoreOnePoint");
        // A miss ends the streak and counts it, and resetStreak then saves its results; ten makes
        // earn a pending $2, which the one-second wait folds into the balance.
        Do("Scoreboard.shotMissed");
        Assert.Equal("reveal_buttons", Manager.UIButtons.state);
        Assert.Equal(1, PlayerPrefs.GetInt("totalStreaks"));

        Do("Scoreboard.resetStreak");
        Assert.Equal("BEST: 10", Text("HighScore"));
        Assert.Equal(10, PlayerPrefs.GetInt("HighStreak"));
        Assert.Equal(2, PlayerPrefs.GetInt("CashAmount"));
        Assert.Equal("CASH: $0 + 2", Text("cashAmount"));
        Do("wait 1");
        Assert.Equal("CASH: $2", Text("cashAmount"));
        Assert.Equal(10, PlayGames.bestScores["LEADERBOARD_STREAK_ID"]);
        Assert.Contains("ACHIEVEMENT_TEN_IN_A_ROW_ID", PlayGames.unlocked);
        Assert.Equal(10f, PlayerPrefs.GetFloat("totalMakes"));
        Assert.Equal("0", Text("score"));
    }

    [Fact]
    public void TimedMode()
    {
        Load();
        // The clock still reads 60.0 after a second because it only starts at the tap that begins
        // play.
        Do("Scoreboard.OnTimedModeClicked", "wait 1");
        Assert.Equal("SCORE", Text("scoreText"));
        Assert.Equal("60.0", Text("clock"));

        Do("tap", "wait 10");
        Assert.Equal("50.0", Text("clock"));
        // Two makes out of three shots: 2 / 3 = 66.7%.
        Do("Scoreboard.scoreOnePoint", "Scoreboard.scoreOnePoint", "Scoreboard.shotMissed");
        Assert.Equal("2", Text("score"));
        Assert.Equal("66.7%", Text("shotAccuracy"));
        // After 10 + 45 seconds, 5 remain and the clock should be red; the next 6 seconds pass
        // zero and open the game over panel.
        Do("wait 45");
        Assert.Equal(Color.red, GameObject.FindWithTag("clock").GetComponent<Text>().color);

        Do("wait 6");
        Assert.True(Shown("gameOverPanel"));
        Assert.Equal("SCORE: 2", Text("gameOverScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("TimedHighScore"));
        Assert.Equal(2, PlayGames.bestScores["LEADERBOARD_TIMED_ID"]);
    }

    [Fact]
    public void RaceMode()
    {
        Load();
        // Race play starts at 10.0 seconds, as the retry in GameOver shows, and the make after
        // noSwish adds a quarter second.
        Do("Scoreboard.OnRaceModeClicked", "tap", "Scoreboard.noSwish", "Scoreboard.scoreOnePoint");
        Assert.Equal("+0.25 SEC", Text("announcer"));

        //without the added quarter second the clock would have run out
        Do("wait 10");
        // 10.25 - 10 leaves about a quarter second, expected as 0.2; the 1.5 seconds after that
        // end the game with 1 as the race best.
        Assert.Equal("0.2", Text("clock"));
        Do("wait 1.5");
        Assert.True(Shown("gameOverPanel"));
        Assert.Equal("BEST: 1", Text("gameOverHighScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("RaceHighScore"));
        Assert.Equal(1, PlayGames.bestScores["LEADERBOARD_RACE_ID"]);
    }

    [Fact]
    public void GameOver()
    {
        Load();
        // PlayOut's 62 seconds outlast both clocks, so the race is over before the retry, which
        // keeps race mode but resets the clock and the score.
        PlayOut("Race", "Scoreboard.scoreOnePoint");
        Do("Scoreboard.gameOverRetry");
        Assert.False(Shown("gameOverPanel"));
        Assert.Equal(gameMode.Race, Manager.mode);
        Assert.Equal("10.0", Text("clock"));
        Assert.Equal("0", Text("score"));

        // Unlike the retry, gameOverQuit returns to free streak play.
        Do("tap", "Scoreboard.scoreOnePoint", "wait 62", "Scoreboard.gameOverQuit");
        Assert.Equal(gameMode.Free, Manager.mode);
        Assert.Equal("STREAK", Text("scoreText"));
    }

    [Fact]
    public void RewardedAd()
    {
        Load();
        PlayOut("Timed");
        Assert.True(Shown("earnCashButton"));

        Do("Scoreboard.showAd");
        Assert.Equal("CASH + $5 EARNED", Text("gameOverCash"));
        Assert.Equal(5, PlayerPrefs.GetInt("CashAmount"));
        Assert.False(Shown("earnCashButton"));
    }

    [Fact]
    public void PauseAndQuit()
    {
        Load();
        // Pausing sets the time scale to 0 and swaps the pause button to its resume sprite;
        // pausing again restores 1.
        Do("Scoreboard.scoreOnePoint", "Scoreboard.pauseGame");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("ResumeButtonSprite", Sprite("pauseButton"));
        Assert.True(Shown("pauseText"));
        Assert.True(Shown("quitStreakButton"));

        Do("Scoreboard.pauseGame");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("quitStreakButton"));

        // Quitting from the pause also puts the time scale back to 1, resets the score and hides
        // the pause button.
        Do("Scoreboard.pauseGame", "Scoreboard.QuitStreakMode");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("0", Text("score"));
        Assert.False(Shown("pauseButton"));

        //the choice is closed at load
        Assert.False(Shown("timedButton"));
        Assert.False(Shown("raceButton"));
        Do("Scoreboard.toggleClockTimes");
        Assert.True(Shown("timedButton"));
        Assert.True(Shown("raceButton"));

        // With the time scale at 0, Time.deltaTime is 0, so a second of frames leaves the paused
        // clock's text unchanged.
        Do("Scoreboard.OnTimedModeClicked", "tap", "Scoreboard.pauseGame");
        Assert.True(Shown("clockButton"));
        string clock = Text("clock");
        Do("wait 1");
        Assert.Equal(clock, Text("clock"));

        // toggleClockTimes during a paused timed game leaves it for free streak play.
        Do("Scoreboard.toggleClockTimes");
        Assert.Equal(gameMode.Free, Manager.mode);
        Assert.Equal("STREAK", Text("scoreText"));
    }

    [Fact]
    public void SelectionMenu()
    {
        PlayerPrefs.SetInt("jaySwishIsLocked", 1);
        Load();
        // Opening the menu sets the manager's condition to Paused and hides the score panels.
        Do("ObjectSpawn.toggleSelectMenu");
        Assert.True(Shown("selectionMenu"));
        Assert.False(Shown("scorePanels"));
        Assert.Equal(gameCondition.Paused, Manager.condition);

        // jaySwishIsLocked is 1 here, so picking JaySwish only selects and highlights it.
        Do("ObjectSpawn.jaySwishSelected", "wait 1");
        Assert.Equal("JAY SWISH", Text("characterText"));
        Assert.Equal("jaySwishSprite highlighted", Sprite("JaySwish"));

        //closing undoes the choice
        Do("ObjectSpawn.toggleSelectMenu");
        Assert.Equal("ballerBillSprite highlighted", Sprite("BallerBill"));
        Assert.Equal(gameCondition.Unpaused, Manager.condition);

        // Confirming saves the choice and respawns the scene's objects; no background is saved, so
        // CityParkDay comes with JaySwish.
        Do("ObjectSpawn.toggleSelectMenu", "ObjectSpawn.jaySwishSelected", "ObjectSpawn.confirmSelection");
        Assert.Equal("jayswish", PlayerPrefs.GetString("selectedCharacter"));
        Assert.Equal(new[] { "JaySwish(Clone)", "CityParkDay(Clone)" }, Spawned());
    }

    [Fact]
    public void Unlocks()
    {
        PlayerPrefs.SetInt("CashAmount", 100);
        Load();
        // With 100 cash and no flag, picking the same character again a second later buys it: the
        // flag becomes 1 and the balance drops to 0 on both cash labels.
        Do("ObjectSpawn.toggleSelectMenu", "ObjectSpawn.jaySwishSelected", "wait 1", "ObjectSpawn.jaySwishSelected");
        Assert.Equal("CHARACTER UNLOCKED!", Text("selectionText"));
        Assert.Equal(1, PlayerPrefs.GetInt("jaySwishIsLocked"));
        Assert.Equal(0, PlayerPrefs.GetInt("CashAmount"));
        Assert.Equal("CASH: $0", Text("selectionCash"));
        Assert.Equal("CASH: $0", Text("cashAmount"));

        // The same two picks of CityParkNight, with 0 cash left, are refused.
        Do("ObjectSpawn.cityParkNightSelected", "wait 1", "ObjectSpawn.cityParkNightSelected");
        Assert.Equal("NOT ENOUGH CASH", Text("selectionText"));
        Do("ObjectSpawn.char6Selected");
        Assert.Equal("COMING SOON!", Text("selectionText"));
    }

    [Fact]
    public void Replays()
    {
        Load();
        // Before any game the replay panel opens and closes on request; a timed game played while
        // recordToggle is unset records nothing.
        Do("Scoreboard.ShareReplay");
        Assert.True(Shown("replayPanel"));
        Do("Scoreboard.ShareReplayOff");
        Assert.False(Shown("replayPanel"));

        PlayOut("Timed");
        Assert.False(Everyplay.IsRecording());
        // Turning recording on stores the string true and closes the panel.
        Do("Scoreboard.ShareReplay", "Scoreboard.ShareReplayOn");
        Assert.Equal("true", PlayerPrefs.GetString("recordToggle"));
        Assert.False(Shown("replayPanel"));

        // The retried game records, and pausing the game pauses the recording as well.
        Do("Scoreboard.gameOverRetry", "tap", "Scoreboard.pauseGame");
        Assert.True(Everyplay.IsPaused());
        // The game's end stops the recording and takes a thumbnail; the sharing modal then prints
        // the metadata the game set: score 1, its high score and the mode.
        Do("Scoreboard.pauseGame", "Scoreboard.scoreOnePoint", "wait 62");
        Assert.False(Everyplay.IsRecording());
        Assert.True(Everyplay.thumbnailTaken);
        Assert.Contains("Share replay: score=1, high_score=1, mode=Timed Mode", Printed("Scoreboard.ShareReplay"));

        // Back in streak play, the first make starts a new recording, which clears the old
        // metadata; the end of the streak shows the share button and sets the mode to Streak Mode.
        Do("Scoreboard.gameOverQuit", "Scoreboard.scoreOnePoint");
        Assert.True(Everyplay.IsRecording());
        Do("Scoreboard.shotMissed", "Scoreboard.resetStreak");
        Assert.True(Shown("shareVideoButton"));
        Assert.Equal("Streak Mode", Everyplay.metadata["mode"]);
    }

    [Fact]
    public void GooglePlay()
    {
        Load();
        Assert.True(GameObject.FindWithTag("GooglePlay").GetComponent<GooglePlayFunctions>().signedIn);
        // Three makes and a streak end: best streak 3, the three-in-a-row achievement, and three
        // steps toward the veteran achievement, one per make.
        Repeat(3, "Scoreboard.scoreOnePoint");
        Do("Scoreboard.shotMissed", "Scoreboard.resetStreak");
        Assert.Equal(3, PlayGames.bestScores["LEADERBOARD_STREAK_ID"]);
        Assert.Contains("ACHIEVEMENT_THREE_IN_A_ROW_ID", PlayGames.unlocked);
        Assert.Equal(3, PlayGames.steps["ACHIEVEMENT_BASKETBALL_VETERAN_ID"]);

        // After a timed game with one make, showLeaderboard prints the timed board; after a race
        // with two makes it prints the race board, so it follows the last mode played. The race
        // also adds one speed racer step.
        PlayOut("Timed", "Scoreboard.scoreOnePoint");
        Assert.Contains("Leaderboard LEADERBOARD_TIMED_ID: best 1", Printed("Scoreboard.showLeaderboard"));
        Do("Scoreboard.gameOverQuit");
        PlayOut("Race", "Scoreboard.scoreOnePoint", "Scoreboard.scoreOnePoint");
        Assert.Contains("Leaderboard LEADERBOARD_RACE_ID: best 2", Printed("Scoreboard.showLeaderboard"));
        Assert.Equal(1, PlayGames.steps["ACHIEVEMENT_SPEED_RACER_ID"]);
    }

    [Fact]
    public void Stats()
    {
        Load();
        // One make, an airball and a miss are expected to give two attempts and one miss in the
        // career stats; the first game's lines carry a star, and the second game's MAKES: 0 line
        // has none.
        PlayOut("Timed", "Scoreboard.scoreOnePoint", "Scoreboard.airBalled", "Scoreboard.shotMissed");
        Do("Scoreboard.DisplayStats");
        Assert.Contains("TIMED STATS", Text("statsText"));
        Assert.Contains("MAKES: 1  *\n", Text("statsText"));
        Assert.Contains("AIRBALLS: 1  *\n", Text("statsText"));

        Do("Scoreboard.gameOverRetry", "tap", "wait 62", "Scoreboard.DisplayStats");
        Assert.Contains("MAKES: 0\n", Text("statsText"));
        Assert.Contains("CAREER GAMES: 2", Text("statsText"));

        // Career highs keep the first game's one make, not the second game's zero.
        Do("Scoreboard.DisplayCareerHighs");
        Assert.Contains("TIMED HIGHS", Text("statsText"));
        Assert.Contains("MAKES: 1\n", Text("statsText"));

        Do("Scoreboard.DisplayCareerStats");
        Assert.Contains("MAKES: 1\nMISSES: 1\nATTEMPTS: 2\n", Text("careerStatsText"));
        Assert.Contains("TIMED GAMES: 2", Text("careerStatsText"));
    }

    [Fact]
    public void ShotEvents()
    {
        Load();
        // A tagged ball stands in for a shot in play, so the test can check that switching to
        // timed mode removes every object tagged Basketball.
        GameObject ball = new GameObject("ball");
        ball.tag = "Basketball";
        Do("Scoreboard.displayShotAngle 45", "Scoreboard.trickShotMade", "Scoreboard.zombieBasketMade", "Scoreboard.giftBasketMade");
        // After these events, nothing but net and lucky bounce are expected to be unlocked, and
        // head shot and ho ho ho are expected to have one step each.
        Repeat(3, "Scoreboard.swishedShot", "Scoreboard.scoreOnePoint");
        // positiveScore prints its answer, so Printed captures the console: True while the streak
        // has makes, and False after resetStreak.
        Assert.Equal("True", Printed("Scoreboard.positiveScore").Trim());

        Do("Scoreboard.shotMissed");
        Assert.Contains("ACHIEVEMENT_LUCKY_BOUNCE_ID", PlayGames.unlocked);
        Assert.Contains("ACHIEVEMENT_NOTHING_BUT_NET_ID", PlayGames.unlocked);
        Assert.Equal(1, PlayGames.steps["ACHIEVEMENT_HEAD_SHOT_ID"]);
        Assert.Equal(1, PlayGames.steps["ACHIEVEMENT_HO_HO_HO_ID"]);

        Do("Scoreboard.resetStreak", "Scoreboard.OnTimedModeClicked");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Basketball"));
        Assert.Equal("False", Printed("Scoreboard.positiveScore").Trim());
    }
}
