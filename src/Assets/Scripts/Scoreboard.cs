/*
 * Tracks baskets, misses, streaks, cash and career statistics for the endless streak mode
 * (gameMode.Free), the 60-second Timed mode, the extend-the-clock Race mode and the tutorial, and
 * reports results to the googlePlay leaderboard and achievement wrapper. Start resolves every
 * scene object by tag and loads persisted totals from PlayerPrefs; Update runs the Timed and Race
 * clocks once a touch starts them. Other scripts call scoreOnePoint, shotMissed, swishedShot,
 * noSwish and airBalled as each shot resolves, and gameManager.mode decides how each call scores.
 * A Free streak ends through shotMissed followed by resetStreak. A Timed or Race game ends in
 * saveTimedHighScore or saveRaceHighScore, which compare the game against stored bests, pay cash,
 * persist totals and show the game-over panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

[System.Serializable]
public class Scoreboard : MonoBehaviour
{

    /// <summary>
    /// Collaborators and UI objects are all assigned in Start by tag lookup, so every other method
    /// here depends on Start having run first.
    /// </summary>
    private GameManager gameManager;
    private GooglePlayFunctions googlePlay;
    private EveryPlayFunctions everyPlay;
    private ObjectSpawn objectSpawn;
    private AudioControl audioSource;
    private Ads ads;

    //private variables
    private int score = 0;
    /// <summary>
    /// Counts consecutive makes in every mode and is zeroed by any miss. In Timed and Race,
    /// reaching 3 turns onFire on. Unlike score, it is not the value shown or reported.
    /// </summary>
    private int streak = 0;
    /// <summary>
    /// Made, missed and attempted shots are floats, so shotMade / (shotMade + shotMisses) is a
    /// floating-point division rather than an integer one that would truncate to 0 or 1.
    /// </summary>
    private float shotMade = 0;
    private float shotMisses = 0;
    private float shotAttempts = 0;
    private int fireBaskets = 0;
    private int swishShot = 0;
    /// <summary>
    /// A 0/1 flag read by scoreOnePoint in Timed and Race to pick the swish payout. It holds
    /// whatever the last swishedShot or noSwish call left, so one of them needs to run before
    /// scoreOnePoint for the same shot.
    /// </summary>
    private int shotWasSwish = 0;
    private int airBalls = 0;
    /// <summary>
    /// Consecutive misses, cleared by every make. In Free mode shotMissed blanks the announcer only
    /// while this is below 2.
    /// </summary>
    private int coldStreak = 0;
    /// <summary>
    /// Percentage from 0 to 100, recomputed after every make and miss in Timed and Race.
    /// </summary>
    private float shotAccuracy = 0;
    /// <summary>
    /// Set only at the end of a Timed game, as shotAttempts divided by the 60-second clockTime.
    /// </summary>
    private float shotsPerSecond;
    /// <summary>
    /// Seconds that Race makes have added back onto the clock during the current game.
    /// </summary>
    private float timeAdded = 0;

    /// <summary>
    /// Personal bests for the per-game stats. OnTimedModeClicked loads them from the Timed keys and
    /// OnRaceModeClicked from the highRace keys, so these fields hold whichever mode was started
    /// last.
    /// </summary>
    private float highShotsMade;
    private float highShotMisses;
    private float highShotAttempts;
    private int highFireBaskets;
    private int highSwishShots;
    private int highAirBalls;
    private float highShotsPerSecond;
    private float highTimeAdded;
    /// <summary>
    /// Display strings built by the save coroutines at game end and read by DisplayStats. A
    /// trailing "  *" marks a value that set a new personal best.
    /// </summary>
    private string newHighShotsMade;
    private string newHighShotMisses;
    private string newHighShotAttempts;
    private string newHighShotAccuracy;   
    private string newHighFireBaskets; 
    private string newHighSwishShots;
    private string newHighAirBalls;
    private string newHighShotsPerSecond;
    private string newHighTimeAdded;

    /// <summary>
    /// Per-game special-basket counts. clutchBasket is cleared by resetGame; the other three are
    /// sent to googlePlay as achievement increments and zeroed only when the player is signed in,
    /// so offline counts keep adding up until the next signed-in report.
    /// </summary>
    private int clutchBasket = 0;
    private int zombieBaskets = 0;
    private int giftBaskets = 0;
    private int noHelpBaskets = 0;

    /// <summary>
    /// Counts made since the last achievement report rather than over a whole career. They are
    /// zeroed after being sent to googlePlay while signed in; if the player is not signed in, they
    /// carry over.
    /// </summary>
    private int careerBaskets = 0;
    private int careerFireBaskets = 0;
    private int careerBuzzerBeaters = 0;

    /// <summary>
    /// Lifetime totals and averages persisted in PlayerPrefs under their own names. All are loaded
    /// in Start and written back at the end of a streak or game.
    /// </summary>
    private int careerGamesPlayed = 0;
    private int careerRacePlayed = 0;
    private float totalMakes = 0;
    private float totalMisses = 0;
    private float totalAttempts = 0;
    private int totalSwishes = 0;
    private int totalAirBalls = 0;
    private int totalFireBaskets = 0;
    private int totalBuzzerBeaters = 0;
    private float totalTimeAdded = 0;
    private int totalCashEarned = 0;
    private int totalStreaks = 0;
    /// <summary>
    /// Running averages, each updated as avg = (avg * (n - 1) + x) / n after the matching count n
    /// has been incremented. For example, an average of 10 over 2 games followed by a score of 16
    /// gives (10 * 2 + 16) / 3 = 12.
    /// </summary>
    private float avgTimedScore = 0;
    private float avgRaceScore = 0;
    private float avgStreak = 0;
    /// <summary>
    /// Stored as a fraction from 0 to 1 (makes divided by attempts); DisplayCareerStats multiplies
    /// it by 100 for display.
    /// </summary>
    private float avgAccuracy;
    private float avgRace;

    /// <summary>
    /// Stored bests, loaded from PlayerPrefs in Start and raised by resetStreak or the save
    /// coroutines.
    /// </summary>
    private int highStreak;
    private int timedHighScore;
    private float timedHighAccuracy;
    private int raceHighScore;
    private float raceHighAccuracy;

    private int pendingHighStreak;
    private int pendingTimedHighScore;
    private float pendingTimedHighAccuracy;
    private int pendingRaceHighScore;

    /// <summary>
    /// shotFeedback is the last tutorial message shown; shotAngle only stores what displayShotAngle
    /// receives.
    /// </summary>
    private string shotFeedback;
    private string shotAngle;

    /// <summary>
    /// Becomes true on the first qualifying touch in Timed or Race. The clock does not tick until
    /// then, and the save coroutines clear it again at game end.
    /// </summary>
    private bool gameStart = false;
    /// <summary>
    /// Seconds left on the running clock. Timed games start it at clockTime (60), Race games at 10,
    /// and Race makes push it back up.
    /// </summary>
    private float clock = 60;
    private int clockTime = 60;

    /// <summary>
    /// Set when the clock reaches 0. From then on, scoreOnePoint scores any ball still going in as
    /// a buzzer beater until the save coroutine clears the flag.
    /// </summary>
    [HideInInspector] public bool clockExpired = false;
    [HideInInspector] public bool afterTheBuzzer = false;
    
    /// <summary>
    /// The next whole second whose beep has not yet played. Stepping it down after each beep keeps
    /// every tick from repeating over later frames. Timed games start it at 10 and Race games at 3.
    /// </summary>
    private int countdown = 10;

    private GameObject pauseButton;
    private GameObject clockButton;
    private GameObject timedButton;
    private GameObject raceButton;
    private GameObject quitStreakButton;
    private GameObject earnCashButton;
    
    /// <summary>
    /// Gates the rewarded-ad button on the game-over panel. Timed and Race use different cycles,
    /// both traced at their checks, and they share this one counter.
    /// </summary>
    private int adCount;
    private GameObject[] basketballs;

    /// <summary>
    /// Set as soon as a save coroutine starts, so Update does not launch another one each frame
    /// while the clock sits at 0. While it is set, the quit paths refuse to reload the scene.
    /// gameOverRetry clears it.
    /// </summary>
    private bool savingHighScore = false;
    /// <summary>
    /// Whether the Timed and Race choice buttons are currently shown; toggleClockTimes flips it.
    /// </summary>
    public bool clockTimesOut = false;

    /// <summary>
    /// True while streak is at least 3 in Timed or Race, which raises the payout per make. Any miss
    /// clears it.
    /// </summary>
    [HideInInspector] public bool onFire = false;
    [HideInInspector] public bool gameOver = false;
    private bool gameReset = false;

    //cash
    private int cashAmount = 0;
    /// <summary>
    /// Starts true, so on the session's first Free-mode make only the UI buttons play their hide
    /// animation. Later streaks also hide the social buttons, which shotMissed revealed at the end
    /// of the previous streak.
    /// </summary>
    private bool ButtonsHidden = true;
    /// <summary>
    /// Ensures the tutorial-complete message, exit button and Rookie unlock happen once, even if
    /// more shots go in after the third.
    /// </summary>
    private bool tutorialExitIsActive = false;
    /// <summary>
    /// Limits the new-high-score beep to once per game; resetGame clears it.
    /// </summary>
    private bool beeped = false;
    /// <summary>
    /// Remembers which clock mode finished last: true after Timed, false after Race. It decides the
    /// mode gameOverRetry restarts, the leaderboard shown and the stats text built.
    /// </summary>
    private bool retryTimed = true;

    private Text scoreText;
    private Text scoreValueText;
    private Text highScoreText;
    private Text announcerText;
    private Text announcer2Text;
    private Text shotAccuracyText;
    private Text clockText;
    private Text cashAmountText;
    private Text gameOverScoreText;
    private Text gameOverHighScoreText;
    private Text gameOverCashText;
    private Text statsText;
    private Text careerStatsText;
    [HideInInspector] public Text tutorialText;
    [HideInInspector] public Text tutorialTextFlip;

    /// <summary>
    /// The image components are found in Start; the public sprites are assigned in the Inspector
    /// and swapped onto them as overrideSprite.
    /// </summary>
    private Image clockButtonImage;
    public Sprite StartTimerButton;
    public Sprite QuitTimerButton;
    private Image pauseButtonImage;
    public Sprite PauseButtonSprite;
    public Sprite ResumeButtonSprite;
    private GameObject pauseText;

    //Leaderboard strings
    private string streakLeaderboard = "LEADERBOARD_STREAK_ID";
    private string timedLeaderboard = "LEADERBOARD_TIMED_ID";
    private string accuracyLeaderboard = "LEADERBOARD_ACCURACY_ID";
    private string raceLeaderboard = "LEADERBOARD_RACE_ID";

    //Achievement strings
    private string Rookie = "ACHIEVEMENT_ROOKIE_ID";
    private string AtTheBuzzer = "ACHIEVEMENT_AT_THE_BUZZER_ID";
    private string DoubleClutch = "ACHIEVEMENT_DOUBLE_CLUTCH_ID";
    private string ClutchGene = "ACHIEVEMENT_CLUTCH_GENE_ID";
    private string Blazing = "ACHIEVEMENT_BLAZING_ID";
    private string NothingButNet = "ACHIEVEMENT_NOTHING_BUT_NET_ID";
    private string GoodStroke = "ACHIEVEMENT_GOOD_STROKE_ID";
    private string TimeMachine = "ACHIEVEMENT_TIME_MACHINE_ID";
    private string HighEndurance = "ACHIEVEMENT_HIGH_ENDURANCE_ID";
    private string SharpShooter = "ACHIEVEMENT_SHARP_SHOOTER_ID";
    private string OneHundred = "ACHIEVEMENT_ONE_HUNDRED_ID";
    private string LuckyBounce = "ACHIEVEMENT_LUCKY_BOUNCE_ID";
    private string TrickShotArtist = "ACHIEVEMENT_TRICK_SHOT_ARTIST_ID";
    private string BasketballVeteran = "ACHIEVEMENT_BASKETBALL_VETERAN_ID";
    private string ShootingLegend = "ACHIEVEMENT_SHOOTING_LEGEND_ID";
    private string BuyingPower = "ACHIEVEMENT_BUYING_POWER_ID";
    private string GetMoney = "ACHIEVEMENT_GET_MONEY_ID";
    private string Balling = "ACHIEVEMENT_BALLING_ID";
    private string GunSlinger = "ACHIEVEMENT_GUN_SLINGER_ID";
    private string SwishMaster = "ACHIEVEMENT_SWISH_MASTER_ID";
    private string StreakKing = "ACHIEVEMENT_STREAK_KING_ID";
    private string SpeedRacer = "ACHIEVEMENT_SPEED_RACER_ID";
    private string OldTimer = "ACHIEVEMENT_OLD_TIMER_ID";
    private string ThreeInARow = "ACHIEVEMENT_THREE_IN_A_ROW_ID";
    private string TenInARow = "ACHIEVEMENT_TEN_IN_A_ROW_ID";
    private string TwentyFiveInARow = "ACHIEVEMENT_TWENTY_FIVE_IN_A_ROW_ID";
    private string HeadShot = "ACHIEVEMENT_HEAD_SHOT_ID";
    private string HoHoHo = "ACHIEVEMENT_HO_HO_HO_ID";
    private string ShotMechanic = "ACHIEVEMENT_SHOT_MECHANIC_ID";
    private string FilthyRich = "ACHIEVEMENT_FILTHY_RICH_ID";

 

    // Use this for initialization
    public virtual void Start()
    {
        // Each lookup takes the active object carrying the tag and casts the named component.
        // Later code uses these references without null checks, so each tagged object has to exist
        // when the scene starts.
        gameManager = (GameManager)GameObject.FindWithTag("gameManager").GetComponent("GameManager");
        googlePlay = (GooglePlayFunctions)GameObject.FindWithTag("GooglePlay").GetComponent("GooglePlayFunctions");
        everyPlay = (EveryPlayFunctions)GameObject.FindWithTag("EveryPlay").GetComponent("EveryPlayFunctions");
        objectSpawn = (ObjectSpawn)GameObject.FindWithTag("objectSpawn").GetComponent("ObjectSpawn");
        ads = (Ads)GameObject.FindWithTag("ads").GetComponent("Ads");

        scoreText = (Text)GameObject.FindWithTag("scoreText").GetComponent(typeof(Text));
        scoreValueText = (Text)GameObject.FindWithTag("score").GetComponent(typeof(Text));
        clockText = (Text)GameObject.FindWithTag("clock").GetComponent(typeof(Text));
        highScoreText = (Text)GameObject.FindWithTag("HighScore").GetComponent(typeof(Text));
        announcerText = (Text)GameObject.FindWithTag("announcer").GetComponent(typeof(Text));
        announcer2Text = (Text)GameObject.FindWithTag("announcer2").GetComponent(typeof(Text));
        shotAccuracyText = (Text)GameObject.FindWithTag("shotAccuracy").GetComponent(typeof(Text));
        cashAmountText = (Text)GameObject.FindWithTag("cashAmount").GetComponent(typeof(Text));
        gameOverScoreText = (Text)GameObject.FindWithTag("gameOverScore").GetComponent(typeof(Text));
        gameOverHighScoreText = (Text)GameObject.FindWithTag("gameOverHighScore").GetComponent(typeof(Text));
        gameOverCashText = (Text)GameObject.FindWithTag("gameOverCash").GetComponent(typeof(Text));
        statsText = (Text)GameObject.FindWithTag("statsText").GetComponent(typeof(Text));
        careerStatsText = (Text)GameObject.FindWithTag("careerStatsText").GetComponent(typeof(Text));
        tutorialText = (Text)GameObject.FindWithTag("tutorialText").GetComponent(typeof(Text));
        tutorialTextFlip = (Text)GameObject.FindWithTag("tutorialTextFlip").GetComponent(typeof(Text));

        // Pause controls stay hidden until a Free streak's first make or the start of a Timed or
        // Race game. The quit-streak button appears only from the Free-mode pause menu.
        pauseButton = GameObject.FindWithTag("pauseButton");
        pauseButtonImage = (Image)GameObject.FindWithTag("pauseButton").GetComponent(typeof(Image));
        pauseButton.SetActive(false);
        pauseText = GameObject.FindWithTag("pauseText");
        pauseText.SetActive(false);

        clockButton = GameObject.FindWithTag("clockButton");
        clockButtonImage = (Image)GameObject.FindWithTag("clockButton").GetComponent(typeof(Image));
        timedButton = GameObject.FindWithTag("timedButton");
        raceButton = GameObject.FindWithTag("raceButton");
        quitStreakButton = GameObject.FindWithTag("quitStreakButton");
        quitStreakButton.SetActive(false);
        earnCashButton = GameObject.FindWithTag("earnCashButton");
       
        audioSource = (AudioControl)GameObject.FindWithTag("audioSources").GetComponent("AudioControl"); //custom audio control script  

        // PlayerPrefs returns 0 for a missing key, so on a first run every best, total and cash
        // value starts at 0.
        highStreak = PlayerPrefs.GetInt("HighStreak");
        highScoreText.text = "BEST: " + highStreak;

        //check if high streak is waiting to be posted following google play login
        if (googlePlay.signedIn == true && PlayerPrefs.GetInt("PendingHighStreak") > 0)
        {
            googlePlay.ReportHighScore(highStreak, streakLeaderboard);
            PlayerPrefs.SetInt("PendingHighStreak", 0);
        }

        timedHighScore = PlayerPrefs.GetInt("TimedHighScore");

        //check if high timed score is waiting to be posted following google play login
        if (googlePlay.signedIn == true && PlayerPrefs.GetInt("PendingTimedHighScore") > 0)
        {
            googlePlay.ReportHighScore(timedHighScore, timedLeaderboard);
            PlayerPrefs.SetInt("PendingTimedHighScore", 0);
        }

        timedHighAccuracy = PlayerPrefs.GetFloat("TimedHighAccuracy");

        //check if high timed accuracy is waiting to be posted following google play login
        if (googlePlay.signedIn == true && PlayerPrefs.GetFloat("PendingShotAccuracy") > 0)
        {
            // The leaderboard takes an integer score, so the percentage is scaled by 1000 to keep
            // three decimal places (72.456% becomes 72456). It is then scaled back so the field
            // stays a percentage.
            timedHighAccuracy *= 1000;
            googlePlay.ReportHighScore((int)timedHighAccuracy, accuracyLeaderboard);
            PlayerPrefs.SetInt("PendingShotAccuracy", 0);
            timedHighAccuracy /= 1000;
        }

        raceHighScore = PlayerPrefs.GetInt("RaceHighScore");

        //check if high race score is waiting to be posted following google play login
        if (googlePlay.signedIn == true && PlayerPrefs.GetInt("PendingRaceHighScore") > 0)
        {
            googlePlay.ReportHighScore(raceHighScore, raceLeaderboard);
            PlayerPrefs.SetInt("PendingRaceHighScore", 0);
        }

        raceHighAccuracy = PlayerPrefs.GetFloat("RaceHighAccuracy");

        // Cash is shown both in the HUD and on the object-spawn menu, and every change here
        // updates both.
        cashAmount = PlayerPrefs.GetInt("CashAmount");
        cashAmountText.text = "CASH: $" + cashAmount;
        objectSpawn.menuCashText.text = "CASH: $" + cashAmount;

        careerGamesPlayed = PlayerPrefs.GetInt("CareerGamesPlayed");
        careerRacePlayed = PlayerPrefs.GetInt("CareerRacePlayed");
        
        totalMakes = PlayerPrefs.GetFloat("totalMakes");
        totalMisses = PlayerPrefs.GetFloat("totalMisses");
        totalAttempts = PlayerPrefs.GetFloat("totalAttempts");
        totalSwishes = PlayerPrefs.GetInt("totalSwishes");
        totalAirBalls = PlayerPrefs.GetInt("totalAirBalls");
        totalFireBaskets = PlayerPrefs.GetInt("totalFireBaskets");
        totalBuzzerBeaters = PlayerPrefs.GetInt("totalBuzzerBeaters");
        totalTimeAdded = PlayerPrefs.GetFloat("totalTimeAdded");
        totalCashEarned = PlayerPrefs.GetInt("totalCashEarned");
        totalStreaks = PlayerPrefs.GetInt("totalStreaks");
        avgTimedScore = PlayerPrefs.GetFloat("avgTimedScore");
        avgRaceScore = PlayerPrefs.GetFloat("avgRaceScore");
        avgStreak = PlayerPrefs.GetFloat("avgStreak");
        avgAccuracy = PlayerPrefs.GetFloat("avgAccuracy");

        //tutorial
        scoreText.text = "STREAK";   
        scoreValueText.text = score.ToString();

        tutorialText.text = "WELCOME TO BASKETBALL TIME!\nTRY TAKING YOUR FIRST SHOT.";

        // Every start with the tutorial already complete sends the Rookie unlock again.
        if (gameManager.tutorialComplete == true)
        {
            googlePlay.UnlockAchievement(Rookie);
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {
        //Timed Mode
        if (gameManager.mode == gameMode.Timed)
        {
            // The clock starts on the first press that lands above the bottom eighth of the screen
            // while unpaused. On a screen 1920 pixels tall, for example, the press must be above y
            // = 240, which keeps taps on the bottom controls from starting the game.
            if (Input.GetMouseButtonDown(0) && gameStart == false)
            {
                if (Input.mousePosition.y > Screen.height / 8 && gameManager.condition == gameCondition.Unpaused)
                {
                    gameStart = true;
                    if (gameManager.recordToggle == "true")
                    {
                        everyPlay.StartRecording();
                    }
                }
            }

            // Updated every frame, even before the start touch, so the full starting time (such as
            // 60.0) is visible while waiting.
            clockText.text = clock.ToString("f1");

            // Time.deltaTime follows Time.timeScale, so pausing (timeScale 0) freezes the clock
            // without extra checks.
            if (clock > 0 && gameStart == true)
            {
                clock -= Time.deltaTime;

                // In Timed mode the digits turn red below 10 seconds and stay white from 10 to 11.
                // At most one beep branch runs per frame, and countdown points to the next second
                // due. For example, at 9.98 with countdown 10 the beep plays and countdown drops
                // to 9, and nothing more plays until the clock is at or below 9.
                if (clock <= 11)
                {
                    if (clock < 10)
                    {
                        clockText.color = Color.red;
                    }
                    else
                        clockText.color = Color.white;

                    //countdown audio sound     
                    if (clock <= 10 && countdown == 10)
                    {
                        audioSource.countdownSFX.Play();
                        countdown = 9;
                    }
                    else if (clock <= 9 && countdown == 9)
                    {
                        audioSource.countdownSFX.Play();
                        countdown = 8;
                    }
                    else if (clock <= 8 && countdown == 8)
                    {
                        audioSource.countdownSFX.Play();
                        countdown = 7;
                    }
                    else if (clock <= 7 && countdown == 7)
                    {
                        audioSource.countdownSFX.Play();
                        countdown = 6;
                    }
                    else if (clock <= 6 && countdown == 6)
                    {
                        audioSource.countdownSFX.Play();
                        countdown = 5;
                    }
                    else if (clock <= 5 && countdown == 5)
                    {
                        audioSource.countdownSFX.Play();
                        countdown = 4;
                    }
                    else if (clock <= 4 && countdown == 4)
                    {
                        audioSource.countdownSFX.Play();
                        countdown = 3;
                    }
                    else if (clock <= 3 && countdown == 3)
                    {
                        audioSource.countdownSFX.Play();
                        countdown = 2;
                    }
                    else if (clock <= 2 && countdown == 2)
                    {
                        audioSource.countdownSFX.Play();
                        countdown = 1;
                    }
                    else if (clock <= 1 && countdown == 1)
                    {
                        audioSource.countdownSFX.Play();
                        countdown = 0;
                    }
                }
            }
            else if (clock <= 0)
            {
                // This branch runs on every frame after time runs out. The clock is clamped, the
                // buzzer flags are raised, and time slows to half speed so balls still in flight
                // can land as buzzer beaters. The save coroutine starts only once because it sets
                // savingHighScore, and it later switches the mode to Free, which ends this branch.
                clock = 0;
                clockExpired = true;
                afterTheBuzzer = true;
                pauseButton.SetActive(false);
                Time.timeScale = 0.5f;
                if (savingHighScore == false)
                    StartCoroutine(saveTimedHighScore());
            }
        }
        //Race Mode
        else if (gameManager.mode == gameMode.Race)
        {
            // Race uses the same start rule as Timed, but only the last three seconds turn red and
            // beep, matching countdown starting at 3. Time added by makes can push the clock back
            // above these thresholds.
            if (Input.GetMouseButtonDown(0) && gameStart == false)
            {
                if (Input.mousePosition.y > Screen.height / 8 && gameManager.condition == gameCondition.Unpaused)
                {
                    gameStart = true;
                    if (gameManager.recordToggle == "true")
                    {
                        everyPlay.StartRecording();
                    }
                }
            }

            clockText.text = clock.ToString("f1");

            if (clock > 0 && gameStart == true)
            {
                clock -= Time.deltaTime;

                if (clock <= 11)
                {
                    if (clock < 3)
                    {
                        clockText.color = Color.red;
                    }
                    else
                        clockText.color = Color.white;

                    //countdown audio sound     
                    if (clock <= 3 && countdown == 3)
                    {
                        audioSource.countdownSFX.Play();
                        countdown = 2;
                    }
                    else if (clock <= 2 && countdown == 2)
                    {
                        audioSource.countdownSFX.Play();
                        countdown = 1;
                    }
                    else if (clock <= 1 && countdown == 1)
                    {
                        audioSource.countdownSFX.Play();
                        countdown = 0;
                    }
                }
            }
            else if (clock <= 0)
            {
                // Race expiry does the same as Timed expiry, but the coroutine it starts saves
                // Race results.
                clock = 0;
                clockExpired = true;
                afterTheBuzzer = true;
                pauseButton.SetActive(false);
                Time.timeScale = 0.5f;
                if (savingHighScore == false)
                    StartCoroutine(saveRaceHighScore());
            }
        }
        else if (gameOver == true)
        {
            // This branch is reached only when the mode is neither Timed nor Race, which is the
            // case after a save coroutine returns the mode to Free. It polls the ad wrapper and,
            // once per completed watch, credits $5 and clears the flag. adCount moves off the
            // value that offers the button, so the button is not offered again straight away.
            if (ads.adWatched == true)
            {
                StartCoroutine(addCash(5));
                cashAmount += 5;
                PlayerPrefs.SetInt("CashAmount", cashAmount);
                gameOverCashText.text = "CASH + $5 EARNED"; 
                adCount++;
                earnCashButton.SetActive(false);
                ads.adWatched = false;
            }
        }
    }

    //reset game functions
    public virtual void resetGame()
    {
        // Clears per-game counters and flags only. The clock, countdown and gameStart are set by
        // the callers, and the since-last-report career counters are left alone.
        score = 0;
        coldStreak = 0;
        shotMade = 0;
        shotMisses = 0;
        shotAttempts = 0;
        streak = 0;
        clutchBasket = 0;
        zombieBaskets = 0;
        giftBaskets = 0;
        noHelpBaskets = 0;
        fireBaskets = 0;
        swishShot = 0;
        shotWasSwish = 0;
        airBalls = 0;
        timeAdded = 0;
        shotAccuracy = 0;
        onFire = false;
        gameOver = false;
        afterTheBuzzer = false;
        beeped = false;
        gameManager.footnoteToggle = false;
        gameManager.gameOverPanel.SetActive(false);
    }

    /// <summary>
    /// Called for each made basket. Free mode extends the streak, Timed adds points, Race adds one
    /// point plus clock time, and Tutorial counts toward its three required makes. Timed and Race
    /// makes are ignored until gameStart is true.
    /// </summary>
    public virtual void scoreOnePoint()
    {
        //Streak Mode
        if (gameManager.mode == gameMode.Free)
        {
            // Recording is requested on every Free-mode make while the record toggle is on;
            // resetStreak stops it.
            if (gameManager.recordToggle == "true")
            {
                everyPlay.StartRecording();
            }

            score++;

            // score equals highStreak + 1 only on the make that passes the stored best, so the
            // label and beep fire once per streak. The beep is skipped when the old best was 0, so
            // it does not sound on the very first make.
            if (score == highStreak + 1)
            {
                scoreText.text = "NEW HIGH STREAK!";

                if (score != 1)
                    audioSource.beepSFX.Play();
            }
            else
                announcerText.text = string.Empty;

            streak++;
            coldStreak = 0;

            careerBaskets++;

            totalMakes += 1;

            if (gameManager.helpToggle == 0)
                noHelpBaskets++;

            scoreValueText.text = score.ToString();

            // Every fifth make previews the cash resetStreak will pay: a streak at 15 shows "+ 3".
            if (score == 0)
                cashAmountText.text = "CASH: $" + cashAmount; 
            else if (score % 5 == 0)
                cashAmountText.text = "CASH: $" + cashAmount + " + " + (score / 5);

            // The first make of a streak hides the menus and the mode buttons that shotMissed
            // revealed at the end of the last streak.
            if (score == 1 && ButtonsHidden == false)
            {
                gameManager.socialButtons.Play("hide_buttons");
                gameManager.UIButtons.Play("hide_buttons");
                raceButton.SetActive(false);
                timedButton.SetActive(false);
                clockTimesOut = false;
            }
            else if (score == 1)
            {
                gameManager.UIButtons.Play("hide_buttons");
                raceButton.SetActive(false);
                timedButton.SetActive(false);
                clockTimesOut = false;
            }

            ButtonsHidden = false;

            // The pause button appears only once a streak is underway.
            if (score == 1)
                pauseButton.SetActive(true);
        }
        //Timed Mode
        else if (gameManager.mode == gameMode.Timed && gameStart == true)
        {
            //score at the buzzer
            if (clockExpired == true)
            {
                // A basket scored after expiry is a buzzer beater, worth +4 for a swish or +3
                // otherwise, regardless of fire. A second one in the same game unlocks
                // DoubleClutch, because clutchBasket is only cleared by resetGame.
                if (shotWasSwish == 1)
                {
                    score += 4;
                    announcerText.text = "AT THE BUZZER! +4";
                    announcer2Text.text = "SWISH!";
                }
                else
                {
                    score += 3;
                    announcerText.text = "AT THE BUZZER! +3";
                    announcer2Text.text = string.Empty;
                }

                careerBuzzerBeaters++;
                clutchBasket++;
                totalBuzzerBeaters++;
                googlePlay.UnlockAchievement(AtTheBuzzer);

                if (clutchBasket > 1)
                    googlePlay.UnlockAchievement(DoubleClutch);

                if (onFire == true)
                {
                    fireBaskets++;
                    careerFireBaskets++;
                    totalFireBaskets++;
                }
            }
            //regular scoring
            else
            {
                //when on fire, score 2 points on regular shot, 3 points on swish
                if (onFire == true)
                {
                    // On fire, a make is worth 2 and a swish 3; the fire announcer text is set
                    // further down once the streak has been updated.
                    if (shotWasSwish == 1)
                        score += 3;
                    else
                        score += 2;

                    fireBaskets++;
                    careerFireBaskets++;
                    totalFireBaskets++;
                }
                else
                {
                    if (shotWasSwish == 1)
                    {
                        score += 2;
                        announcerText.text = "SWISH! +2";
                        announcer2Text.text = string.Empty;
                    }
                    else
                    {
                        score += 1;
                        announcerText.text = string.Empty;
                        announcer2Text.text = string.Empty;
                    }
                }
            }

            // streak is raised after the points are added, so the make that reaches 3 is still
            // scored at the normal rate. With four plain makes the payouts are 1, 1, 1, 2; the
            // fire sound plays on the third, and the fire text waits for the fourth.
            streak++;

            if (streak >= 3)
            {
                onFire = true;

                if (streak == 3)
                    audioSource.fireSFX.Play();

                if (clockExpired == false && streak > 3)
                {
                    if (shotWasSwish == 1)
                    {
                        announcerText.text = "ON FIRE! +3";
                        announcer2Text.text = "SWISH!";
                    }
                    else
                    {
                        announcerText.text = "ON FIRE! +2";
                        announcer2Text.text = string.Empty;
                    }
                }
            }
            else
                onFire = false;

            shotMade += 1;
            shotAttempts += 1;
            coldStreak = 0;

            careerBaskets++;

            totalMakes += 1;

            if (gameManager.helpToggle == 0)
                noHelpBaskets++;

            // There has been at least one make by this point, so the divisor is never zero. For
            // example, 7 makes and 3 misses give 70.0%.
            shotAccuracy = (shotMade / (shotMade + shotMisses))*100;

            scoreValueText.text = score.ToString();

            shotAccuracyText.text = shotAccuracy.ToString("F1") + "%";

            // Previews the end-of-game payout of score / 10, capped at 10. The text only refreshes
            // when the last digit is 0, 1 or 2 between 10 and 99; for example 31 shows "+ 3",
            // while 35 keeps the previous preview.
            if (score >= 10 && score % 10 <= 2 && score < 100)
                cashAmountText.text = "CASH: $" + cashAmount + " + " + (score / 10);
            else if (score >= 100)
                cashAmountText.text = "CASH: $" + cashAmount + " + " + 10;

            // Changes the label as soon as the running score passes the stored best. The beep
            // plays once per game and never when the best is still 0.
            if (score > timedHighScore)
            {
                scoreText.text = "NEW HIGH SCORE!";

                if (timedHighScore > 0 && beeped == false)
                {
                    audioSource.beepSFX.Play();
                    beeped = true;
                }
            }
        }
        //Race Mode
        else if (gameManager.mode == gameMode.Race && gameStart == true)
        {
            //score at the buzzer
            if (clockExpired == true)
            {
                // A Race buzzer beater adds points (+3 swish, +2 otherwise) but no time, since the
                // clock has already run out.
                if (shotWasSwish == 1)
                {
                    score += 3;
                    announcerText.text = "AT THE BUZZER! +3";
                    announcer2Text.text = "SWISH!";
                }
                else
                {
                    score += 2;
                    announcerText.text = "AT THE BUZZER! +2";
                    announcer2Text.text = string.Empty;
                }

                careerBuzzerBeaters++;
                clutchBasket++;
                totalBuzzerBeaters++;
                googlePlay.UnlockAchievement(AtTheBuzzer);

                if (clutchBasket > 1)
                    googlePlay.UnlockAchievement(DoubleClutch);

                if (onFire == true)
                {
                    fireBaskets++;
                    careerFireBaskets++;
                    totalFireBaskets++;
                }
            }
            //regular scoring
            else
            {
                // Every regular Race make is worth 1 point; what varies is the clock time added. A
                // plain make adds 0.25 s, a swish 1 s, a make on fire 0.5 s and a swish on fire
                // 1.5 s. timeAdded mirrors each amount for the end-of-game stats.
                if (onFire == true)
                {
                    if (shotWasSwish == 1)
                    {
                        score += 1;
                        clock += 1.5f;
                        timeAdded += 1.5f;
                    }
                    else
                    {
                        score += 1;
                        clock += 0.5f;
                        timeAdded += 0.5f;
                    }

                    fireBaskets++;
                    careerFireBaskets++;
                    totalFireBaskets++;
                }
                else
                {
                    if (shotWasSwish == 1)
                    {
                        score += 1;
                        clock += 1;
                        timeAdded += 1;
                        announcerText.text = "SWISH! +1 SEC";
                        announcer2Text.text = string.Empty;
                    }
                    else
                    {
                        score += 1;
                        clock += 0.25f;
                        timeAdded += 0.25f;
                        announcerText.text = "+0.25 SEC";
                        announcer2Text.text = string.Empty;
                    }
                }
            }

            // Fire works as in Timed: the third straight make plays the sound and the fourth
            // starts the fire announcer text.
            streak++;

            if (streak >= 3)
            {
                onFire = true;

                if (streak == 3)
                    audioSource.fireSFX.Play();

                if (clockExpired == false && streak > 3)
                {
                    if (shotWasSwish == 1)
                    {
                        announcerText.text = "ON FIRE! +2 SEC";
                        announcer2Text.text = "SWISH!";
                    }
                    else
                    {
                        announcerText.text = "ON FIRE! +0.5 SEC";
                        announcer2Text.text = string.Empty;
                    }
                }
            }
            else
                onFire = false;

            shotMade += 1;
            shotAttempts += 1;
            coldStreak = 0;

            careerBaskets++;

            totalMakes += 1;

            if (gameManager.helpToggle == 0)
                noHelpBaskets++;

            // Uses the same accuracy formula as Timed; at least one make has been counted, so the
            // divisor is positive.
            shotAccuracy = (shotMade / (shotMade + shotMisses)) * 100;

            scoreValueText.text = score.ToString();

            shotAccuracyText.text = shotAccuracy.ToString("F1") + "%";

            // Previews the Race payout with the same score / 10, capped-at-10 rule as Timed.
            if (score >= 10 && score % 10 <= 2 && score < 100)
                cashAmountText.text = "CASH: $" + cashAmount + " + " + (score / 10);
            else if (score >= 100)
                cashAmountText.text = "CASH: $" + cashAmount + " + " + 10;

            // Uses the same once-per-game new-best signal as Timed, but compared against the Race
            // best.
            if (score > raceHighScore)
            {
                scoreText.text = "NEW HIGH SCORE!";

                if (raceHighScore > 0 && beeped == false)
                {
                    audioSource.beepSFX.Play();
                    beeped = true;
                }
            }
        }
        //Tutorial
        else if (gameManager.mode == gameMode.Tutorial && gameManager.tutorialComplete == false)
        {
            // The tutorial needs three makes. The third shows the exit button and unlocks Rookie,
            // and tutorialExitIsActive keeps later makes from repeating that.
            score++;

            if (score == 2)
                tutorialText.text = "NICE SHOT! MAKE 1 MORE SHOT\nTO COMPLETE THE TUTORIAL.";
            else if (score == 1)
                tutorialText.text = "NICE SHOT! MAKE 2 MORE SHOTS\nTO COMPLETE THE TUTORIAL.";
            else if (tutorialExitIsActive == false)
            {
                tutorialText.text = "NICE SHOOTING!\nYOU HAVE COMPLETED THE TUTORIAL.\nTOUCH EXIT TO BEGIN PLAYING.";
                gameManager.tutorialExitButton.SetActive(true);
                gameManager.flashExitTutorial();
                googlePlay.UnlockAchievement(Rookie);
                tutorialExitIsActive = true;
            }
        }
    }

    /// <summary>
    /// Called for each miss in any mode. It always breaks the streak and fire state, and adds to
    /// the game and lifetime miss counts.
    /// </summary>
    public virtual void shotMissed()
    {
        shotMisses += 1;
        coldStreak++;

        totalMisses += 1;

        shotAttempts += 1;
        streak = 0;
        onFire = false;

        // Accuracy is recomputed on misses too. After the buzzer the announcer is left alone, so a
        // buzzer-beater message stays on screen.
        if (gameManager.mode == gameMode.Timed || gameManager.mode == gameMode.Race)
        {
            shotAccuracy = (shotMade / (shotMade + shotMisses)) * 100;
            shotAccuracyText.text = shotAccuracy.ToString("F1") + "%";

            if (clockExpired == false)
            {
                announcerText.text = string.Empty;
                announcer2Text.text = string.Empty;
            }
        }
        else if (gameManager.mode == gameMode.Free)
        {
            // onFire was already cleared above, so this test does not pass in Free mode.
            if (onFire == true)
                announcerText.text = string.Empty;

            if (coldStreak < 2)
                announcerText.text = string.Empty;

            // This reads score before resetStreak zeroes it, so shotMissed has to run before
            // resetStreak when a streak ends or the streak statistics here are skipped. A miss
            // with no streak running only updates misses.
            if (score > 0)
            {
                if (gameManager.recordToggle == "true")
                {
                    gameManager.shareVideoButton.SetActive(true);
                    gameManager.flashShareVideoButton = true;
                    gameManager.flashShareVideo();
                }
                else
                    gameManager.shareVideoButton.SetActive(false);

                gameManager.UIButtons.Play("reveal_buttons");
                gameManager.socialButtons.Play("reveal_buttons");

                totalStreaks++;
                PlayerPrefs.SetInt("totalStreaks", totalStreaks);

                // Example: an average of 4 over 2 earlier streaks followed by a streak of 7 gives
                // (4 * 2 + 7) / 3 = 5.
                avgStreak = (avgStreak * (totalStreaks - 1) + score) / totalStreaks;
                PlayerPrefs.SetFloat("avgStreak", avgStreak);

                googlePlay.IncrementAchievement(StreakKing, 1);

                // Streak-length achievements are checked whenever a streak ends. NothingButNet
                // uses swishShot, which in Free mode counts swishes since the last noSwish call.
                if (score >= 3)
                    googlePlay.UnlockAchievement(ThreeInARow);
                if (score >= 10)
                    googlePlay.UnlockAchievement(TenInARow);
                if (score >= 25)
                    googlePlay.UnlockAchievement(TwentyFiveInARow);
                if (swishShot >= 3)
                    googlePlay.UnlockAchievement(NothingButNet);
            }

            //progressive achievements
            if (googlePlay.signedIn == true)
            {
                // Increments are only sent, and the counters only zeroed, while signed in, so
                // baskets made offline are carried into the next signed-in report.
                googlePlay.IncrementAchievement(BasketballVeteran, careerBaskets);
                googlePlay.IncrementAchievement(ShootingLegend, careerBaskets);
                googlePlay.IncrementAchievement(HeadShot, zombieBaskets);
                googlePlay.IncrementAchievement(HoHoHo, giftBaskets);
                googlePlay.IncrementAchievement(ShotMechanic, noHelpBaskets);

                careerBaskets = 0;
                zombieBaskets = 0;
                giftBaskets = 0;
                noHelpBaskets = 0;
            }

            // Hiding pause after a miss leaves the revealed menu buttons as the way to start
            // another mode or share.
            pauseButton.SetActive(false); 
        }
    }

    public virtual void resetStreak()
    {
        // Called when a streak ends, after shotMissed. It saves a new best, pays cash, reports the
        // streak, stops recording, then zeroes the streak and writes lifetime totals.
        if (score > highStreak)
        {
            highStreak = score;
            scoreText.text = "STREAK";
            highScoreText.text = "BEST: " + highStreak;
            PlayerPrefs.SetInt("HighStreak", highStreak);

            // A best set while signed out is stored as pending so Start can report it after a
            // later sign-in. Signed in, the pending flag is cleared because the report below
            // covers it.
            if (googlePlay.signedIn == false)
            {
                PlayerPrefs.SetInt("PendingHighStreak", score);
            }
            else
                PlayerPrefs.SetInt("PendingHighStreak", 0);
        }

        // One dollar per five makes, using integer division: a streak of 14 pays 2. addCash runs
        // up to its first yield inside StartCoroutine and captures the old cashAmount, so the
        // increment must come after the call for the animation to count up from the old total.
        if (score >= 5)
        {
            StartCoroutine(addCash(score / 5));
            cashAmount += (score / 5);
            PlayerPrefs.SetInt("CashAmount", cashAmount);
            googlePlay.IncrementAchievement(GetMoney, score / 5);
            googlePlay.IncrementAchievement(Balling, score / 5);

            totalCashEarned += (score / 5);
            PlayerPrefs.SetInt("totalCashEarned", totalCashEarned);

            if (cashAmount >= 10000)
                googlePlay.UnlockAchievement(FilthyRich);
        }

        // Every positive streak is reported to the streak leaderboard, not only new bests.
        if (score > 0)
        {
            googlePlay.ReportHighScore(score, streakLeaderboard);
            
            if (score >= 100)
                googlePlay.UnlockAchievement(OneHundred);
        }

        // Metadata is attached after recording stops, using the streak just ended and the possibly
        // raised best.
        if (everyPlay.IsRecording())
        {
            //stop recording
            everyPlay.StopRecording();

            //set metadata
            everyPlay.SetMetadata("score", score);
            everyPlay.SetMetadata("high_score", highStreak);
            everyPlay.SetMetadata("mode", "Streak Mode"); 
        }

        //reset score
        score = 0;
        // Zeroing score here is what makes the next make count as the start of a new streak in
        // scoreOnePoint.
        streak = 0;
        scoreValueText.text = score.ToString();

        PlayerPrefs.SetFloat("totalMakes", totalMakes);
        PlayerPrefs.SetFloat("totalMisses", totalMisses);
        PlayerPrefs.SetInt("totalSwishes", totalSwishes);

        // Attempts are rebuilt from the two persisted sums rather than counted separately, and
        // accuracy is stored as a fraction.
        totalAttempts = totalMakes + totalMisses;
        PlayerPrefs.SetFloat("totalAttempts", totalAttempts);
        avgAccuracy = totalMakes / totalAttempts;
        PlayerPrefs.SetFloat("avgAccuracy", avgAccuracy);
    }

    /// <summary>
    /// Ends a Timed game. Update starts it once the clock reaches 0, and it waits until no balls
    /// remain so late buzzer beaters count. It then compares the game with stored bests, pays cash,
    /// sends achievements, and after one second shows the game-over panel and updates lifetime
    /// statistics.
    /// </summary>
    public virtual IEnumerator saveTimedHighScore()
    {
        // The thumbnail is taken at the buzzer, before the wait for balls to finish.
        audioSource.buzzerSFX.Play();

        if (everyPlay.IsRecording())
            everyPlay.TakeThumbnail();

        // StartCoroutine runs this code up to the first yield in the same frame, so the flag is
        // set before Update's next check and the coroutine cannot start twice.
        savingHighScore = true;

        //make sure all basketballs are destroyed before revealing UI
        while (gameManager.ballsActive != 0)
            yield return null;


        //score
        googlePlay.ReportHighScore(score, timedLeaderboard);

        //$shot accuracy
        if (shotAccuracy > timedHighAccuracy && shotMade + shotMisses >= 30)
        {
            // Accuracy only counts as a best with at least 30 shots. A strictly higher value marks
            // the stat with an asterisk and turns on the game-over footnote.
            timedHighAccuracy = shotAccuracy;
            PlayerPrefs.SetFloat("TimedHighAccuracy", shotAccuracy);
            newHighShotAccuracy = shotAccuracy.ToString("F1") + "%  *";
            gameManager.footnoteToggle = true;
        }
        else
            newHighShotAccuracy = shotAccuracy.ToString("F1") + "%";

        //check for at least 30 attempts before uploading accuracy leaderboard
        if (shotMade + shotMisses >= 30)
        {
            // This check uses >=, so it passes both for a best just recorded above and for a tie.
            // That is where the pending flag for a signed-out player is written.
            if (shotAccuracy >= timedHighAccuracy)
            {
                timedHighAccuracy = shotAccuracy;
                PlayerPrefs.SetFloat("TimedHighAccuracy", shotAccuracy);

                if (googlePlay.signedIn == false)
                    PlayerPrefs.SetFloat("PendingShotAccuracy", shotAccuracy);
                else
                    PlayerPrefs.SetFloat("PendingShotAccuracy", 0);
            }

            // Uses the same ×1000 scaling as the pending upload in Start. 50000 means 50% and
            // 75000 means 75%, the two accuracy achievement thresholds.
            shotAccuracy *= 1000;
            googlePlay.ReportHighScore((int)shotAccuracy, accuracyLeaderboard);

            if (shotAccuracy >= 50000)
                googlePlay.UnlockAchievement(GoodStroke);
            if (shotAccuracy >= 75000)
                googlePlay.UnlockAchievement(SharpShooter);

            shotAccuracy /= 1000;
        }

        //score
        if (score > timedHighScore)
        {
            // A new Timed best is saved and, when signed out, marked pending for Start. The score
            // itself was already reported above whatever its value.
            timedHighScore = score;
            PlayerPrefs.SetInt("TimedHighScore", timedHighScore);

            if (googlePlay.signedIn == false)
                PlayerPrefs.SetInt("PendingTimedHighScore", score);
            else
                PlayerPrefs.SetInt("PendingTimedHighScore", 0);
        }

        //$shots made
        if (shotMade > highShotsMade)
        {
            // Each per-game stat is compared with the Timed bests loaded by OnTimedModeClicked. A
            // new best is persisted, marked with "  *" and turns on the footnote; otherwise the
            // plain value is shown.
            highShotsMade = shotMade;
            PlayerPrefs.SetFloat("highShotsMade", shotMade);
            newHighShotsMade = shotMade + "  *";
            gameManager.footnoteToggle = true;
        }

        else
            newHighShotsMade = shotMade.ToString();

        //$shots missed
        if (shotMisses > highShotMisses)
        {
            highShotMisses = shotMisses;
            PlayerPrefs.SetFloat("highShotMisses", shotMisses);
            newHighShotMisses = shotMisses + "  *";
            gameManager.footnoteToggle = true;
        }
        else
            newHighShotMisses = shotMisses.ToString();

        //$shot attempts
        if (shotAttempts > highShotAttempts)
        {
            highShotAttempts = shotAttempts;
            PlayerPrefs.SetFloat("highShotAttempts", highShotAttempts);
            newHighShotAttempts = shotAttempts + "  *";
            gameManager.footnoteToggle = true;
        }
        else
            newHighShotAttempts = shotAttempts.ToString();


        //$fire baskets
        if (fireBaskets > highFireBaskets)
        {
            highFireBaskets = fireBaskets;
            PlayerPrefs.SetInt("highFireBaskets", fireBaskets);
            newHighFireBaskets = fireBaskets + "  *";
            gameManager.footnoteToggle = true;
        }
        else
            newHighFireBaskets = fireBaskets.ToString();
       
        //$swish shots
        if (swishShot > highSwishShots)
        {
            highSwishShots = swishShot;
            PlayerPrefs.SetInt("highSwishShots", swishShot);
            newHighSwishShots = swishShot + "  *";
            gameManager.footnoteToggle = true;
        }

        else
            newHighSwishShots = swishShot.ToString();

        //$airballs
        if (airBalls > highAirBalls)
        {
            highAirBalls = airBalls;
            PlayerPrefs.SetInt("highAirBalls", airBalls);
            newHighAirBalls = airBalls + "  *";
            gameManager.footnoteToggle = true;
        }

        else
            newHighAirBalls = airBalls.ToString();

        //$shots per second
        shotsPerSecond = shotAttempts / clockTime;

        // The divisor is always the 60-second clockTime: 45 attempts give 0.750. GunSlinger below
        // therefore needs more than 60 attempts in one game.
        if (shotsPerSecond > highShotsPerSecond)
        {
            highShotsPerSecond = shotsPerSecond;
            PlayerPrefs.SetFloat("highShotsPerSecond", highShotsPerSecond);
            newHighShotsPerSecond = shotsPerSecond.ToString("F3") + "  *";
            gameManager.footnoteToggle = true;
        }

        else
            newHighShotsPerSecond = shotsPerSecond.ToString("F3");

        //CASH BONUS
        if (score >= 10)
        {
            //earn cash                          
            if (score < 100)
            {
                // Cash is score / 10, capped at 10: 57 pays 5 and 130 pays 10. Games under 10
                // points pay nothing. The field is raised after StartCoroutine for the same reason
                // as in resetStreak.
                StartCoroutine(addCash(score /10));
                cashAmount += score / 10;
                totalCashEarned += score / 10;
                PlayerPrefs.SetInt("totalCashEarned", totalCashEarned);
            }
            else if (score >= 100)
            {
                StartCoroutine(addCash(10));
                cashAmount += 10;
                totalCashEarned += 10;
                PlayerPrefs.SetInt("totalCashEarned", totalCashEarned);
            }
            
            PlayerPrefs.SetInt("CashAmount", cashAmount);

            // Mathf.Min keeps the achievement increments equal to the cash actually paid.
            googlePlay.IncrementAchievement(GetMoney, Mathf.Min(score / 10, 10));
            googlePlay.IncrementAchievement(Balling, Mathf.Min(score / 10, 10));

            if (cashAmount >= 10000)
                googlePlay.UnlockAchievement(FilthyRich);              
        }

        //ACHIEVEMENTS

        if (shotsPerSecond > 1)
        {
            // A single game with more than one attempt per second unlocks GunSlinger.
            googlePlay.UnlockAchievement(GunSlinger);
        }

        if (swishShot >= 5)
        {
            googlePlay.UnlockAchievement(SwishMaster);
        }

        if (score >= 100)
        {
            googlePlay.UnlockAchievement(OneHundred);
        }

        //progressive achievements
        if (googlePlay.signedIn == true)
        {
            // Fire baskets and buzzer beaters are reported here and not from Free mode. As
            // elsewhere, counters are zeroed only after a signed-in report.
            googlePlay.IncrementAchievement(Blazing, careerFireBaskets);
            googlePlay.IncrementAchievement(ClutchGene, careerBuzzerBeaters);

            googlePlay.IncrementAchievement(BasketballVeteran, careerBaskets);
            googlePlay.IncrementAchievement(ShootingLegend, careerBaskets);
            googlePlay.IncrementAchievement(HeadShot, zombieBaskets);
            googlePlay.IncrementAchievement(HoHoHo, giftBaskets);
            googlePlay.IncrementAchievement(ShotMechanic, noHelpBaskets);

            careerFireBaskets = 0;
            careerBuzzerBeaters = 0;
            careerBaskets = 0;
            zombieBaskets = 0;
            giftBaskets = 0;
            noHelpBaskets = 0;
        }

        // Restores normal speed and returns the mode to Free. That ends Update's Timed branch and
        // enables its ad-reward polling. retryTimed = true makes retry, leaderboard and stats
        // refer to Timed.
        Time.timeScale = 1f;
        gameOver = true;
        gameManager.mode = gameMode.Free;
        gameStart = false;
        clockExpired = false;
        retryTimed = true;

        // Time.timeScale was just reset to 1, so this wait lasts one real second.
        yield return new WaitForSeconds(1f);

        // The recording is stopped after the pause so the final baskets are captured, and the
        // final score and best are attached.
        if (everyPlay.IsRecording())
        {
            //stop recording
            everyPlay.StopRecording();

            //set metadata
            everyPlay.SetMetadata("score", score);
            everyPlay.SetMetadata("high_score", timedHighScore);
            everyPlay.SetMetadata("mode", "Timed Mode");
        }

        gameManager.gameOverPanel.SetActive(true);

        gameManager.gameOverActive = true;

        if (gameManager.recordToggle == "true")
            gameManager.gameOverShareVideoImage.overrideSprite = gameManager.gameOverShareVideoButtonOn;

        // Timed offers the ad button only when ads are ready and adCount is 0. A watch in Update
        // moves adCount to 1, then the next two Timed games move it to 2 and then 3, which wraps
        // to 0. So the button returns on the third Timed game after a watch.
        if (ads.adsReady() && adCount == 0)
            earnCashButton.SetActive(true);
        else
            earnCashButton.SetActive(false);

        // adCount at 0 is left unchanged, so the button keeps being offered until an ad is
        // actually watched.
        if (adCount > 0)
        {
            adCount++;

            if (adCount >= 3)
                adCount = 0;
        }

        gameOverScoreText.text = "SCORE: " + score;
        gameOverHighScoreText.text = "BEST: " + timedHighScore;

        // The shown payout repeats the cash rule above, so games under 10 points display "CASH +
        // $0".
        if (score < 100)
            gameOverCashText.text = "CASH + $" + (score / 10);
        else if (score >= 100)
            gameOverCashText.text = "CASH + $" + 10;

        gameManager.flashEarnCash();

        // careerGamesPlayed counts Timed games only; Race has its own counter.
        careerGamesPlayed++;
        PlayerPrefs.SetInt("CareerGamesPlayed", careerGamesPlayed);

        googlePlay.IncrementAchievement(OldTimer, 1);

        // Uses the same running-average update as the streak average, with n being the game count
        // just incremented.
        avgTimedScore = (avgTimedScore * (careerGamesPlayed - 1) + score) / careerGamesPlayed;
        PlayerPrefs.SetFloat("avgTimedScore", avgTimedScore);

        PlayerPrefs.SetFloat("totalMakes", totalMakes);
        PlayerPrefs.SetFloat("totalMisses", totalMisses);
        // Attempts are rebuilt from the two persisted sums, as in resetStreak.
        totalAttempts = totalMakes + totalMisses;
        PlayerPrefs.SetFloat("totalAttempts", totalAttempts);

        PlayerPrefs.SetInt("totalSwishes", totalSwishes);
        PlayerPrefs.SetInt("totalAirBalls", totalAirBalls);
        PlayerPrefs.SetInt("totalFireBaskets", totalFireBaskets);
        PlayerPrefs.SetInt("totalBuzzerBeaters", totalBuzzerBeaters);

        // Stored as a fraction from 0 to 1, like the streak-mode version.
        avgAccuracy = totalMakes / totalAttempts;
        PlayerPrefs.SetFloat("avgAccuracy", avgAccuracy);
    }

    /// <summary>
    /// Ends a Race game in the same sequence as saveTimedHighScore. The differences: accuracy needs
    /// no minimum attempts and goes to no leaderboard, bests use the highRace keys, time added is
    /// tracked, and Race keeps its own game count and ad cycle.
    /// </summary>
    public virtual IEnumerator saveRaceHighScore()
    {
        // Plays the buzzer and takes the thumbnail at the moment the clock runs out, before
        // waiting for balls.
        audioSource.buzzerSFX.Play();

        if (everyPlay.IsRecording())
            everyPlay.TakeThumbnail();

        // Set before the first yield, so Update cannot start a second save while balls are still
        // landing.
        savingHighScore = true;

        //make sure all basketballs are destroyed before revealing UI
        while (gameManager.ballsActive != 0)
            yield return null;

        //score
        googlePlay.ReportHighScore(score, raceLeaderboard);

        //$shot accuracy
        if (shotAccuracy > raceHighAccuracy)
        {
            // Any strictly higher accuracy counts as a Race best, with no minimum number of shots.
            raceHighAccuracy = shotAccuracy;
            PlayerPrefs.SetFloat("RaceHighAccuracy", shotAccuracy);
            newHighShotAccuracy = shotAccuracy.ToString("F1") + "%  *";
            gameManager.footnoteToggle = true;
        }
        else
            newHighShotAccuracy = shotAccuracy.ToString("F1") + "%";

        //score
        if (score > raceHighScore)
        {
            // A new Race best is saved and marked pending when signed out, for Start to report
            // later.
            raceHighScore = score;
            PlayerPrefs.SetInt("RaceHighScore", raceHighScore);

            if (googlePlay.signedIn == false)
                PlayerPrefs.SetInt("PendingRaceHighScore", score);
            else
                PlayerPrefs.SetInt("PendingRaceHighScore", 0);
        }

        //$shots made
        if (shotMade > highShotsMade)
        {
            // These fields hold the Race bests loaded by OnRaceModeClicked, and new values are
            // written under the highRace keys so Timed bests are not overwritten.
            highShotsMade = shotMade;
            PlayerPrefs.SetFloat("highRaceShotsMade", shotMade);
            newHighShotsMade = shotMade + "  *";
            gameManager.footnoteToggle = true;
        }

        else
            newHighShotsMade = shotMade.ToString();

        //$shots missed
        if (shotMisses > highShotMisses)
        {
            highShotMisses = shotMisses;
            PlayerPrefs.SetFloat("highRaceShotMisses", shotMisses);
            newHighShotMisses = shotMisses + "  *";
            gameManager.footnoteToggle = true;
        }
        else
            newHighShotMisses = shotMisses.ToString();

        //$shot attempts
        if (shotAttempts > highShotAttempts)
        {
            highShotAttempts = shotAttempts;
            PlayerPrefs.SetFloat("highRaceShotAttempts", highShotAttempts);
            newHighShotAttempts = shotAttempts + "  *";
            gameManager.footnoteToggle = true;
        }
        else
            newHighShotAttempts = shotAttempts.ToString();


        //$fire baskets
        if (fireBaskets > highFireBaskets)
        {
            highFireBaskets = fireBaskets;
            PlayerPrefs.SetInt("highRaceFireBaskets", fireBaskets);
            newHighFireBaskets = fireBaskets + "  *";
            gameManager.footnoteToggle = true;
        }
        else
            newHighFireBaskets = fireBaskets.ToString();


        //$swish shots
        if (swishShot > highSwishShots)
        {
            highSwishShots = swishShot;
            PlayerPrefs.SetInt("highRaceSwishShots", swishShot);
            newHighSwishShots = swishShot + "  *";
            gameManager.footnoteToggle = true;
        }

        else
            newHighSwishShots = swishShot.ToString();

        //$airballs
        if (airBalls > highAirBalls)
        {
            highAirBalls = airBalls;
            PlayerPrefs.SetInt("highRaceAirBalls", airBalls);
            newHighAirBalls = airBalls + "  *";
            gameManager.footnoteToggle = true;
        }

        else
            newHighAirBalls = airBalls.ToString();

        //$time added
        if (timeAdded > highTimeAdded)
        {
            // A Race game that adds more clock time than any earlier one sets a new best. The
            // displayed value gets " SEC" plus an asterisk.
            highTimeAdded = timeAdded;
            PlayerPrefs.SetFloat("highTimeAdded", highTimeAdded);
            newHighTimeAdded = timeAdded + " SEC *";
            gameManager.footnoteToggle = true;
        }

        else
            newHighTimeAdded = timeAdded + " SEC";

        // Adding at least 10 seconds unlocks TimeMachine, and at least 30 also unlocks
        // HighEndurance.
        if (timeAdded >= 10)
        {
            googlePlay.UnlockAchievement(TimeMachine);

            if (timeAdded >= 30)
                googlePlay.UnlockAchievement(HighEndurance);
        }
        //adding to totalTimeAdded after highTimeAdded is set
        totalTimeAdded += timeAdded; 

        //earn cash
        if (score >= 10)
        {
            //earn cash                          
            if (score < 100)
            {
                // Race pays the same score / 10, capped-at-10 cash as Timed, and increments the
                // field after StartCoroutine for the same reason.
                StartCoroutine(addCash(score / 10));
                cashAmount += score / 10;
            }
            else if (score >= 100)
            {
                StartCoroutine(addCash(10));
                cashAmount += 10;               
            }

            PlayerPrefs.SetInt("CashAmount", cashAmount);

            googlePlay.IncrementAchievement(GetMoney, Mathf.Min(score / 10, 10));
            googlePlay.IncrementAchievement(Balling, Mathf.Min(score / 10, 10));

            // Lifetime cash earned uses the same capped amount that was paid out.
            totalCashEarned += Mathf.Min(score / 10, 10);
            PlayerPrefs.SetInt("totalCashEarned", totalCashEarned);

            if (cashAmount >= 10000)
                googlePlay.UnlockAchievement(FilthyRich);
        }

        //ACHIEVEMENTS
        if (swishShot >= 5)
        {
            googlePlay.UnlockAchievement(SwishMaster);
        }

        if (score >= 100)
        {
            googlePlay.UnlockAchievement(OneHundred);
        }

        //progressive achievements
        if (googlePlay.signedIn == true)
        {
            // Same signed-in-only report and reset of the since-last-report counters as the Timed
            // save.
            googlePlay.IncrementAchievement(Blazing, careerFireBaskets);
            googlePlay.IncrementAchievement(ClutchGene, careerBuzzerBeaters);

            googlePlay.IncrementAchievement(BasketballVeteran, careerBaskets);
            googlePlay.IncrementAchievement(ShootingLegend, careerBaskets);
            googlePlay.IncrementAchievement(HeadShot, zombieBaskets);
            googlePlay.IncrementAchievement(HoHoHo, giftBaskets);
            googlePlay.IncrementAchievement(ShotMechanic, noHelpBaskets);

            careerFireBaskets = 0;
            careerBuzzerBeaters = 0;
            careerBaskets = 0;
            zombieBaskets = 0;
            giftBaskets = 0;
            noHelpBaskets = 0;
        }

        // Same wind-down as Timed, except that retryTimed = false points retry, leaderboard and
        // stats at Race.
        Time.timeScale = 1f;
        gameOver = true;
        gameManager.mode = gameMode.Free;
        gameStart = false;
        clockExpired = false;
        // From here on, showLeaderboard, DisplayStats and DisplayCareerHighs take their Race
        // branches.
        retryTimed = false;

        yield return new WaitForSeconds(1f);

        if (everyPlay.IsRecording())
        {
            //stop recording
            everyPlay.StopRecording();

            //set metadata
            everyPlay.SetMetadata("score", score);
            everyPlay.SetMetadata("high_score", raceHighScore);
            everyPlay.SetMetadata("mode", "Race Mode");
        }

        gameManager.gameOverPanel.SetActive(true);

        gameManager.gameOverActive = true;

        if (gameManager.recordToggle == "true")
            gameManager.gameOverShareVideoImage.overrideSprite = gameManager.gameOverShareVideoButtonOn;

        // Race offers the ad button only when adCount is 4. From 0, four Race games raise it to 4,
        // and the fifth offers the button, which keeps being offered until an ad is watched. A
        // watch moves adCount to 5, and the next Race game moves it to 6, which wraps to 0.
        if (ads.adsReady() && adCount == 4)
            earnCashButton.SetActive(true);
        else
            earnCashButton.SetActive(false);

        // At 4 the counter is frozen, so the button keeps being offered until a watch moves it on.
        if (adCount != 4)
        {
            adCount++;

            if (adCount >= 5)
                adCount = 0;
        }

        gameOverScoreText.text = "SCORE: " + score;
        gameOverHighScoreText.text = "BEST: " + raceHighScore;

        if (score < 100)
            gameOverCashText.text = "CASH + $" + (score / 10);
        else if (score >= 100)
            gameOverCashText.text = "CASH + $" + 10;

        gameManager.flashEarnCash();

        // careerRacePlayed counts Race games only and is the n in the Race running average.
        careerRacePlayed++;
        PlayerPrefs.SetInt("CareerRacePlayed", careerRacePlayed);

        googlePlay.IncrementAchievement(SpeedRacer, 1);

        // Example: an average of 20 over 4 Race games followed by a score of 30 gives (20 * 4 +
        // 30) / 5 = 22.
        avgRaceScore = (avgRaceScore * (careerRacePlayed - 1) + score) / careerRacePlayed;
        PlayerPrefs.SetFloat("avgRaceScore", avgRaceScore);

        PlayerPrefs.SetFloat("totalMakes", totalMakes);
        PlayerPrefs.SetFloat("totalMisses", totalMisses);
        totalAttempts = totalMakes + totalMisses;
        PlayerPrefs.SetFloat("totalAttempts", totalAttempts);

        PlayerPrefs.SetInt("totalSwishes", totalSwishes);
        PlayerPrefs.SetInt("totalAirBalls", totalAirBalls);
        PlayerPrefs.SetInt("totalFireBaskets", totalFireBaskets);
        PlayerPrefs.SetInt("totalBuzzerBeaters", totalBuzzerBeaters);
        PlayerPrefs.SetFloat("totalTimeAdded", totalTimeAdded);


        avgAccuracy = totalMakes / totalAttempts;
        PlayerPrefs.SetFloat("avgAccuracy", avgAccuracy);
    }

    /// <summary>
    /// Reloading the scene resets all in-memory state; only what was written to PlayerPrefs
    /// survives.
    /// </summary>
    public virtual void gameOverQuit()
    {
        audioSource.buttonClickSFX.Play();
        audioSource.stopTimedMusic();
        SceneManager.LoadScene("basketballtime");
    }

    /// <summary>
    /// Restarts whichever clock mode just ended, chosen by retryTimed, without reloading the scene.
    /// Unlike the mode buttons, it does not reload bests from PlayerPrefs, because the save
    /// coroutine has already updated those fields.
    /// </summary>
    public virtual void gameOverRetry()
    {
        // gameStart is already false from the save coroutine, so the new clock waits for the
        // player's first touch.
        if (retryTimed)
        {
            audioSource.whistleSFX.Play();
            gameManager.mode = gameMode.Timed;

            // Clearing this lets Update start a save coroutine again when the new clock runs out,
            // and lets the quit paths reload the scene.
            savingHighScore = false;
            
            announcerText.text = string.Empty; //initialize game            
            announcer2Text.text = string.Empty; //initialize game
            shotAccuracyText.text = string.Empty; //initialize game

            // The Timed clock is restored to clockTime and the countdown beeps to 10, matching
            // OnTimedModeClicked.
            clock = clockTime; //initialize game 

            countdown = 10; //initialize countdown audio

            //initialize game for new game
            clockText.color = Color.white;
            // resetGame hides the game-over panel and clears all per-game counters. The stats
            // strings from the last game remain until the next save replaces them.
            resetGame();
            scoreText.text = "SCORE";
            scoreValueText.text = score.ToString();
            highScoreText.text = "BEST: " + timedHighScore;
            cashAmountText.text = "CASH: $" + cashAmount;
            pauseButton.SetActive(true);

            //swap button image
            clockButtonImage.overrideSprite = QuitTimerButton;

            //change button locations and deactivate
            gameManager.optionsButton.SetActive(false);
            gameManager.streakLbButton.SetActive(false);
            gameManager.shareVideoButton.SetActive(false);
            objectSpawn.selectButton.SetActive(false);
            
            //find and destroy balls
            destroyBasketballs();
            gameManager.ballsActive = 0;
                        
            // Picks up the record toggle from PlayerPrefs, which ShareReplayOn may have switched
            // on during the game-over screen.
            if (PlayerPrefs.GetString("recordToggle") == "true")
                gameManager.recordToggle = "true";

            // The game-over panel is moved to a y of -1200 and hidden.
            int gameOverPos = -1200;
            Vector3 pos = gameManager.gameOverPanel.transform.position;
            pos.y = gameOverPos;
            gameManager.gameOverPanel.transform.position = pos;
            gameManager.gameOverPanel.SetActive(false);
            gameManager.gameOverActive = false;
              
        }
        else if (retryTimed == false)
        {
            // The Race retry mirrors the Timed one, with a 10-second clock, countdown beeps from 3
            // and the Race best in the header.
            audioSource.whistleSFX.Play();
            gameManager.mode = gameMode.Race;

            savingHighScore = false;
            
            announcerText.text = string.Empty; //initialize game            
            announcer2Text.text = string.Empty; //initialize game
            shotAccuracyText.text = string.Empty; //initialize game

            // Race always restarts at 10 seconds, whatever time was added in the previous game.
            clock = 10; //initialize game 

            countdown = 3; //initialize countdown audio

            //initialize game for new game
            clockText.color = Color.white;
            resetGame();
            scoreText.text = "SCORE";
            scoreValueText.text = score.ToString();
            highScoreText.text = "BEST: " + raceHighScore;
            cashAmountText.text = "CASH: $" + cashAmount;
            pauseButton.SetActive(true);

            //swap button image
            clockButtonImage.overrideSprite = QuitTimerButton;

            //change button locations and deactivate
            gameManager.optionsButton.SetActive(false);
            gameManager.streakLbButton.SetActive(false);
            gameManager.shareVideoButton.SetActive(false);
            objectSpawn.selectButton.SetActive(false);

            //find and destroy balls
            destroyBasketballs();
            gameManager.ballsActive = 0;

            if (PlayerPrefs.GetString("recordToggle") == "true")
                gameManager.recordToggle = "true";

            int gameOverPos = -1200;
            Vector3 pos = gameManager.gameOverPanel.transform.position;
            pos.y = gameOverPos;
            gameManager.gameOverPanel.transform.position = pos;
            gameManager.gameOverPanel.SetActive(false);
            gameManager.gameOverActive = false;

        }
    }

    /// <summary>
    /// Destroys every object tagged "Basketball". Destroy takes effect at the end of the frame, so
    /// the callers also set gameManager.ballsActive to 0 themselves instead of waiting for the
    /// balls to report.
    /// </summary>
    public virtual void destroyBasketballs()
    {
        basketballs = GameObject.FindGameObjectsWithTag("Basketball");

        for (int i = 0; i < basketballs.Length; i++)
        {
            Destroy(basketballs[i]);
        }
    }

    //display shot feedback
    public virtual void displayShotFeedback(object feedback)
    {
        // Feedback is shown only in tutorial mode, on both the normal and the flipped text. During
        // an unfinished tutorial it stops after the third make, so the completion message stays.
        if (gameManager.mode == gameMode.Tutorial)
        {
            if (gameManager.tutorialComplete == true)
            {
                shotFeedback = (string)feedback;

                //set feedback in tutorial text
                tutorialText.text = shotFeedback;
                tutorialTextFlip.text = shotFeedback;
            }
            else
            {
                if (score < 3)
                {
                    shotFeedback = (string)feedback;

                    //set feedback in tutorial text
                    tutorialText.text = shotFeedback;
                    tutorialTextFlip.text = shotFeedback;
                }
            }
        }
    }

    //store shot angle
    public virtual void displayShotAngle(object angle)
    {
        // The argument is cast to string, so callers must pass a string or null.
        shotAngle = (string)angle;
    }

    /// <summary>
    /// Shows or hides the Timed and Race buttons. When pressed during a Timed or Race game that is
    /// not being saved, it quits by restoring normal speed and the unpaused state and reloading the
    /// scene.
    /// </summary>
    public virtual void toggleClockTimes()
    {
        audioSource.buttonClickSFX.Play();

        if (clockTimesOut == false)
        {
            raceButton.SetActive(true);
            timedButton.SetActive(true);
            clockTimesOut = true;
        }
        else
        {
            raceButton.SetActive(false);
            timedButton.SetActive(false);
            clockTimesOut = false;
        }

        if (gameManager.mode != gameMode.Free)
        {
            if (savingHighScore == false)
            {
                audioSource.buttonClickSFX.Play();
                audioSource.stopTimedMusic();
                //stop recording
                if (everyPlay.IsRecording())
                    everyPlay.StopRecording();
                Time.timeScale = 1f;
                gameManager.condition = gameCondition.Unpaused;

                SceneManager.LoadScene("basketballtime");
            }
        }
    }

    /// <summary>
    /// Starts a Timed game when another mode is active, or quits back to a fresh scene when Timed
    /// is already running and no save is in progress. The start path resets the board, clears balls
    /// and loads the Timed bests that saveTimedHighScore compares against.
    /// </summary>
    public virtual void OnTimedModeClicked()
    {
        if (gameManager.mode != gameMode.Timed)
        {
            audioSource.whistleSFX.Play();
            audioSource.playTimedMusic();
            //set game mode
            gameManager.mode = gameMode.Timed;

            score = 0; //initialize game      
            scoreText.text = "SCORE";
            scoreValueText.text = score.ToString();
            announcerText.text = string.Empty; //initialize game            
            announcer2Text.text = string.Empty; //initialize game
            shotAccuracyText.text = string.Empty; //initialize game

            // clockTime is 60, and countdown 10 lines up with the first beep at 10 seconds left.
            clock = clockTime; //initialize game 

            countdown = 10; //initialize countdown audio

            //initialize game for new game
            clockText.color = Color.white;
            resetGame();          
            highScoreText.text = "BEST: " + timedHighScore;
            cashAmountText.text = "CASH: $" + cashAmount;

            //swap button image
            clockButtonImage.overrideSprite = QuitTimerButton;

            //change button locations and deactivate
            gameManager.optionsButton.SetActive(false);
            gameManager.streakLbButton.SetActive(false);
            gameManager.shareVideoButton.SetActive(false);
            objectSpawn.selectButton.SetActive(false);
           
            //find and destroy balls
            destroyBasketballs();
            //set balls active back to 0
            gameManager.ballsActive = 0;

            pauseButton.SetActive(true);

            //hide clock and timed buttons
            clockButton.SetActive(false);
            timedButton.SetActive(false);
            raceButton.SetActive(false);

            // Loaded here rather than in Start because Race stores the same stats under different
            // keys into the same fields.
            highShotsMade = PlayerPrefs.GetFloat("highShotsMade");
            highShotMisses = PlayerPrefs.GetFloat("highShotMisses");
            highShotAttempts = PlayerPrefs.GetFloat("highShotAttempts");
            highFireBaskets = PlayerPrefs.GetInt("highFireBaskets");
            highSwishShots = PlayerPrefs.GetInt("highSwishShots");
            highAirBalls = PlayerPrefs.GetInt("highAirBalls");
            highShotsPerSecond = PlayerPrefs.GetFloat("highShotsPerSecond");
        }
        else
        {
            if (savingHighScore == false)
            {                
                audioSource.buttonClickSFX.Play();
                audioSource.stopTimedMusic();
                //stop recording
                if (everyPlay.IsRecording())
                    everyPlay.StopRecording();
                Time.timeScale = 1f;
                gameManager.condition = gameCondition.Unpaused;

                SceneManager.LoadScene("basketballtime");
            }
        }
    }

    /// <summary>
    /// Race counterpart of OnTimedModeClicked: a 10-second clock, beeps for the last three seconds,
    /// and bests loaded from the highRace keys. Pressing it again during a Race game quits by
    /// reloading the scene.
    /// </summary>
    public virtual void OnRaceModeClicked()
    {
        if (gameManager.mode != gameMode.Race)
        {
            audioSource.whistleSFX.Play();
            audioSource.playTimedMusic();
            //set game mode
            gameManager.mode = gameMode.Race;

            score = 0; //initialize game      
            scoreText.text = "SCORE";
            scoreValueText.text = score.ToString();
            announcerText.text = string.Empty; //initialize game            
            announcer2Text.text = string.Empty; //initialize game
            shotAccuracyText.text = string.Empty; //initialize game

            clock = 10; //initialize game 

            countdown = 3; //initialize countdown audio

            //initialize game for new game
            clockText.color = Color.white;
            resetGame();
            highScoreText.text = "BEST: " + raceHighScore;
            cashAmountText.text = "CASH: $" + cashAmount;

            //swap button image
            clockButtonImage.overrideSprite = QuitTimerButton;

            //change button locations and deactivate
            gameManager.optionsButton.SetActive(false);
            gameManager.streakLbButton.SetActive(false);
            gameManager.shareVideoButton.SetActive(false);
            objectSpawn.selectButton.SetActive(false);

            //find and destroy balls
            destroyBasketballs();
            //set balls active back to 0
            gameManager.ballsActive = 0;

            pauseButton.SetActive(true);

            //hide clock and timed buttons
            clockButton.SetActive(false);
            timedButton.SetActive(false);
            raceButton.SetActive(false);

            // Overwrites the shared best fields with Race values so saveRaceHighScore compares
            // against Race history.
            highShotsMade = PlayerPrefs.GetFloat("highRaceShotsMade");
            highShotMisses = PlayerPrefs.GetFloat("highRaceShotMisses");
            highShotAttempts = PlayerPrefs.GetFloat("highRaceShotAttempts");
            highFireBaskets = PlayerPrefs.GetInt("highRaceFireBaskets");
            highSwishShots = PlayerPrefs.GetInt("highRaceSwishShots");
            highAirBalls = PlayerPrefs.GetInt("highRaceAirBalls");
            highTimeAdded = PlayerPrefs.GetFloat("highTimeAdded");
        }
        else
        {
            if (savingHighScore == false)
            {
                audioSource.buttonClickSFX.Play();
                audioSource.stopTimedMusic();
                //stop recording
                if (everyPlay.IsRecording())
                    everyPlay.StopRecording();
                Time.timeScale = 1f;
                gameManager.condition = gameCondition.Unpaused;

                SceneManager.LoadScene("basketballtime");
            }
        }
    }

    //cash functions
    public virtual bool unlockItem(int cost)
    {
        // Spending is allowed when cash equals the cost, leaving 0. Otherwise nothing changes and
        // false is returned, so the caller decides what happens on a failed purchase.
        if (cashAmount >= cost)
        {
            cashAmount -= cost;
            cashAmountText.text = "CASH: $" + cashAmount;
            objectSpawn.menuCashText.text = "CASH: $" + cashAmount;
            PlayerPrefs.SetInt("CashAmount", cashAmount);
            audioSource.manyCoinsSFX.Play();
            googlePlay.UnlockAchievement(BuyingPower);

            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Animates a payout one coin every 0.2 s from the balance at the moment of the call. With 10
    /// cash and amount 3 it shows "$10 + 3", "$11 + 2", "$12 + 1", then the final cashAmount (13,
    /// raised by the caller meanwhile). An amount of 0 skips straight to the final text. The waits
    /// use scaled time, so pausing stalls the animation.
    /// </summary>
    public virtual IEnumerator addCash(int amount)
    {
        int coins = amount;
        int tempCash = cashAmount;

        for (int i = 0; i < coins; i++)
        {
            cashAmountText.text = "CASH: $" + tempCash + " + " + amount;
            tempCash++;
            amount--;
            yield return new WaitForSeconds(0.2f);
            audioSource.coinSFX.Play();
        }

        cashAmountText.text = "CASH: $" + cashAmount;
        objectSpawn.menuCashText.text = "CASH: $" + cashAmount;
    }

    /// <summary>
    /// In Free mode swishShot counts swishes since the last noSwish, for NothingButNet. In Timed
    /// and Race it is a per-game total, and shotWasSwish marks the current shot for scoreOnePoint.
    /// </summary>
    public virtual void swishedShot()
    {
        if (gameManager.mode == gameMode.Free)
        {
            swishShot++;
            totalSwishes++;
        }
        else if (gameManager.mode == gameMode.Timed || gameManager.mode == gameMode.Race)
        {
            swishShot++;
            totalSwishes++;
            shotWasSwish = 1;
        }
    }

    /// <summary>
    /// In Free mode this breaks the run of swishes. In Timed and Race it clears only the
    /// current-shot flag, so the game's swish total is kept.
    /// </summary>
    public virtual void noSwish()
    {
        if (gameManager.mode == gameMode.Free)
            swishShot = 0;
        else if (gameManager.mode == gameMode.Timed || gameManager.mode == gameMode.Race)
            shotWasSwish = 0;
    }

    /// <summary>
    /// Free-mode airballs are persisted immediately because there is no end-of-game save. Timed and
    /// Race counts are written by the save coroutines.
    /// </summary>
    public virtual void airBalled()
    {
        if (gameManager.mode == gameMode.Timed || gameManager.mode == gameMode.Race)
        {
            airBalls++;
            totalAirBalls++;
        }

        if (gameManager.mode == gameMode.Free)
        {
            totalAirBalls++;
            PlayerPrefs.SetInt("totalAirBalls", totalAirBalls);
        }
    }

    /// <summary>
    /// Trick-shot achievements are awarded only in Free mode.
    /// </summary>
    public virtual void trickShotMade()
    {
        if (gameManager.mode == gameMode.Free)
        {
            googlePlay.UnlockAchievement(LuckyBounce);
            googlePlay.IncrementAchievement(TrickShotArtist, 1);
        }
    }

    /// <summary>
    /// Counts are kept in every mode except Tutorial and sent as achievement increments at the next
    /// signed-in report.
    /// </summary>
    public virtual void zombieBasketMade()
    {
        if (gameManager.mode == gameMode.Free || gameManager.mode == gameMode.Timed || gameManager.mode == gameMode.Race)
            zombieBaskets++;
    }

    public virtual void giftBasketMade()
    {
        if (gameManager.mode == gameMode.Free || gameManager.mode == gameMode.Timed || gameManager.mode == gameMode.Race)
            giftBaskets++;
    }

    /// <summary>
    /// True only while a Free-mode streak of at least one make is running.
    /// </summary>
    public virtual bool positiveScore()
    {
        if (score > 0 && gameManager.mode == gameMode.Free)
            return true;
        else
            return false;
    }

    /// <summary>
    /// The reward, when there is one, is granted later by Update polling ads.adWatched.
    /// </summary>
    public virtual void showAd()
    {
        ads.ShowAd();
    }

    /// <summary>
    /// Toggles pause. Time.timeScale 0 freezes the clock, ball physics and any coroutine waiting on
    /// WaitForSeconds. While paused, Free mode offers the quit-streak button and Timed or Race
    /// offer the clock button, which quits through toggleClockTimes.
    /// </summary>
    public virtual void pauseGame()
    {
        audioSource.buttonClickSFX.Play();

        if (gameManager.condition == gameCondition.Unpaused)
        {
            if (everyPlay.IsRecording())
            {
                //pause recording
                everyPlay.PauseRecording();
            }

            Time.timeScale = 0f;
            gameManager.condition = gameCondition.Paused;
            pauseButtonImage.overrideSprite = ResumeButtonSprite;
            pauseText.SetActive(true);

            if (gameManager.mode == gameMode.Free)
                quitStreakButton.SetActive(true);
            else if (gameManager.mode == gameMode.Timed || gameManager.mode == gameMode.Race)
                clockButton.SetActive(true);
        }
        else
        {
            Time.timeScale = 1f;
            gameManager.condition = gameCondition.Unpaused;
            pauseButtonImage.overrideSprite = PauseButtonSprite;
            pauseText.SetActive(false);

            if (gameManager.mode == gameMode.Free)
                quitStreakButton.SetActive(false);
            else if (gameManager.mode == gameMode.Timed || gameManager.mode == gameMode.Race)
                clockButton.SetActive(false);

            //resume recording only if recording has been paused
            if (everyPlay.IsPaused())
            {
                //resume recording
                everyPlay.ResumeRecording();
            }
        }
    }

    /// <summary>
    /// Time.timeScale is global and survives a scene load, so it is reset to 1 before reloading;
    /// otherwise the fresh scene would start frozen if quit from the pause menu.
    /// </summary>
    public virtual void QuitStreakMode()
    {
        audioSource.buttonClickSFX.Play();

        if (everyPlay.IsRecording())
            everyPlay.StopRecording();
        Time.timeScale = 1f;
        gameManager.condition = gameCondition.Unpaused;

        SceneManager.LoadScene("basketballtime");
    }

    //Shared Replay Functions
    public virtual void ShareReplay()
    {       
        // recordToggle is a string, compared with "true" and "false". When recording is off but
        // supported, the panel offering to enable it is shown instead of sharing.
        audioSource.buttonClickSFX.Play();

        if (gameManager.recordToggle == "true")
        {
            everyPlay.ShareVideo();
        }
        else if (everyPlay.IsRecordingSupported() && PlayerPrefs.GetString("recordToggle") == "false")
            gameManager.replayPanel.SetActive(true);
    }

    /// <summary>
    /// Enabling replays only writes the PlayerPrefs toggle and swaps the sprites.
    /// gameManager.recordToggle picks the value up when gameOverRetry next reads PlayerPrefs.
    /// </summary>
    public virtual void ShareReplayOn()
    {
        audioSource.buttonClickSFX.Play();

        gameManager.recordButton.overrideSprite = gameManager.recordButtonOn;              
        gameManager.gameOverShareVideoImage.overrideSprite = gameManager.gameOverUploadComplete;       
        PlayerPrefs.SetString("recordToggle", "true");
        gameManager.replayPanel.SetActive(false);
    }

    /// <summary>
    /// Closes the offer panel and leaves the stored toggle unchanged.
    /// </summary>
    public virtual void ShareReplayOff()
    {
        audioSource.buttonClickSFX.Play();
        gameManager.replayPanel.SetActive(false);
    }

    //Google Play functions
    public virtual void showLeaderboard()
    {
        // Opens the leaderboard for the clock mode that finished last.
        if (retryTimed)
            googlePlay.ShowTimedLeaderboard();
        else
            googlePlay.ShowRaceLeaderboard();
    }

    /// <summary>
    /// Shows the last finished game's values, with asterisks on new bests. Before any game has
    /// ended the strings are null, which C# concatenation renders as empty.
    /// </summary>
    public virtual void DisplayStats()
    {
        if (retryTimed)
        {
            statsText.text =
            "TIMED STATS" + "\n" +
            "\n" +
            "MAKES: " + newHighShotsMade + "\n" +
            "MISSES: " + newHighShotMisses + "\n" +
            "ATTEMPTS: " + newHighShotAttempts + "\n" +
            "ACCURACY: " + newHighShotAccuracy + "\n" +
            "FIRE BASKETS: " + newHighFireBaskets + "\n" +
            "SWISHES: " + newHighSwishShots + "\n" +
            "AIRBALLS: " + newHighAirBalls + "\n" +
            "SHOTS PER SECOND: " + newHighShotsPerSecond + "\n" +
            "CAREER GAMES: " + careerGamesPlayed;
        }
        else
        {
            statsText.text =
            "RACE STATS" + "\n" +
            "\n" +
            "MAKES: " + newHighShotsMade + "\n" +
            "MISSES: " + newHighShotMisses + "\n" +
            "ATTEMPTS: " + newHighShotAttempts + "\n" +
            "ACCURACY: " + newHighShotAccuracy + "\n" +
            "FIRE BASKETS: " + newHighFireBaskets + "\n" +
            "SWISHES: " + newHighSwishShots + "\n" +
            "AIRBALLS: " + newHighAirBalls + "\n" +
            "TIME ADDED: " + newHighTimeAdded + "\n" +
            "CAREER GAMES: " + careerRacePlayed;
        }
    }

    /// <summary>
    /// The best fields hold whichever mode's values were last loaded or updated. The retryTimed
    /// branch only changes the heading, accuracy source, last stat and game count, so the shared
    /// fields can belong to the other mode if a mode button has since been pressed.
    /// </summary>
    public virtual void DisplayCareerHighs()
    {
        if (retryTimed)
        {
            statsText.text =
            "TIMED HIGHS" + "\n" +
            "\n" +
            "MAKES: " + highShotsMade + "\n" +
            "MISSES: " + highShotMisses + "\n" +
            "ATTEMPTS: " + highShotAttempts + "\n" +
            "ACCURACY: " + timedHighAccuracy.ToString("F1") + "%" + "\n" +
            "FIRE BASKETS: " + highFireBaskets + "\n" +
            "SWISHES: " + highSwishShots + "\n" +
            "AIRBALLS: " + highAirBalls + "\n" +
            "SHOTS PER SECOND: " + highShotsPerSecond.ToString("F3") + "\n" +
            "CAREER GAMES: " + careerGamesPlayed;
        }
        else
        {
            statsText.text =
            "RACE HIGHS" + "\n" +
            "\n" +
            "MAKES: " + highShotsMade + "\n" +
            "MISSES: " + highShotMisses + "\n" +
            "ATTEMPTS: " + highShotAttempts + "\n" +
            "ACCURACY: " + raceHighAccuracy.ToString("F1") + "%" + "\n" +
            "FIRE BASKETS: " + highFireBaskets + "\n" +
            "SWISHES: " + highSwishShots + "\n" +
            "AIRBALLS: " + highAirBalls + "\n" +
            "TIME ADDED: " + highTimeAdded.ToString() + " SEC" + "\n" +
            "CAREER GAMES: " + careerRacePlayed;
        }
    }

    /// <summary>
    /// avgAccuracy is a fraction, so it is multiplied by 100 and shown with three decimals. The
    /// lifetime totals appear as last loaded or written back by resetStreak and the save
    /// coroutines.
    /// </summary>
    public virtual void DisplayCareerStats()
    {
        careerStatsText.text =
        "CAREER STATS" + "\n" +
        "\n" +
        "MAKES: " + totalMakes + "\n" +
        "MISSES: " + totalMisses + "\n" +
        "ATTEMPTS: " + totalAttempts + "\n" +
        "SWISHES: " + totalSwishes + "\n" +
        "AIRBALLS: " + totalAirBalls + "\n" +
        "FIRE BASKETS: " + totalFireBaskets + "\n" +
        "BUZZER BEATERS: " + totalBuzzerBeaters + "\n" +
        "TIME ADDED: " + totalTimeAdded + " SEC" + "\n" +
        "CASH EARNED: $" + totalCashEarned + "\n" +
        "\n" +
        "STREAKS: " + totalStreaks + "\n" +
        "RACE GAMES: " + careerRacePlayed + "\n" +
        "TIMED GAMES: " + careerGamesPlayed +  "\n" +
        "\n" +
        "AVG STREAK: " + avgStreak.ToString("F1") + "\n" +
        "AVG RACE SCORE: " + avgRaceScore.ToString("F1") + "\n" +
        "AVG TIMED SCORE: " + avgTimedScore.ToString("F1") + "\n" +
        "AVG ACCURACY: " + (avgAccuracy * 100).ToString("F3") + "%";
    }
}
