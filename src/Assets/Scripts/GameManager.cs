/*
 * Keeps the game's mode and pause state and the UI objects that other code toggles. Awake reads
 * saved progress and settings from PlayerPrefs and picks Tutorial mode if the tutorial was never
 * finished. It then finds the tagged UI objects while they are all still active and hides the
 * game-over, replay, tutorial-exit and share panels. Start hides the timed and race buttons, and
 * outside the tutorial it also hides the tutorial texts. The flash methods blink a button's image
 * through a coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public enum gameMode
{
    Free,
    Timed,
    Race,
    Tutorial
}

public enum gameCondition
{
    Unpaused,
    Paused
}

[System.Serializable]
[DefaultExecutionOrder(1)] //Start runs after Scoreboard.Start has found what it hides
public class GameManager : MonoBehaviour
{
    public gameMode mode = gameMode.Free;
    public gameCondition condition = gameCondition.Unpaused;

    public bool tutorialComplete = false;
    public int helpToggle = 0;
    /// <summary>
    /// Kept as saved text, not as a bool; "false" when nothing was saved before.
    /// </summary>
    public string recordToggle;

    public bool footnoteToggle = false;
    public bool flashShareVideoButton = false;
    public bool gameOverActive = false;
    public int ballsActive = 0;

    [HideInInspector] public GameObject optionsButton;
    [HideInInspector] public GameObject clockButton;
    [HideInInspector] public GameObject timedButton;
    [HideInInspector] public GameObject raceButton;
    [HideInInspector] public GameObject streakLbButton;
    [HideInInspector] public GameObject shareVideoButton;
    [HideInInspector] public GameObject gameOverPanel;
    [HideInInspector] public GameObject tutorialExitButton;
    [HideInInspector] public GameObject replayPanel;
    [HideInInspector] public Animator socialButtons;
    [HideInInspector] public Animator UIButtons;
    [HideInInspector] public Image recordButton;
    [HideInInspector] public Image gameOverShareVideoImage;
    private GameObject earnCashButton;

    public Sprite gameOverShareVideoButtonOn;
    public Sprite recordButtonOn;
    public Sprite gameOverUploadComplete;

    // Awake runs before any Start reads these
    public virtual void Awake()
    {
        // GetInt gives 0 for a key never saved, so on a first run tutorialComplete is false and
        // mode switches to Tutorial.
        tutorialComplete = PlayerPrefs.GetInt("tutorialComplete") == 1;

        if (tutorialComplete == false)
            mode = gameMode.Tutorial;

        helpToggle = PlayerPrefs.GetInt("helpToggle");

        //replays stay off until the player turns them on
        if (PlayerPrefs.HasKey("recordToggle") == false)
            PlayerPrefs.SetString("recordToggle", "false");
        recordToggle = PlayerPrefs.GetString("recordToggle");

        optionsButton = GameObject.FindWithTag("optionsButton");
        clockButton = GameObject.FindWithTag("clockButton");
        timedButton = GameObject.FindWithTag("timedButton");
        raceButton = GameObject.FindWithTag("raceButton");
        streakLbButton = GameObject.FindWithTag("streakLbButton");
        shareVideoButton = GameObject.FindWithTag("shareVideoButton");
        gameOverPanel = GameObject.FindWithTag("gameOverPanel");
        tutorialExitButton = GameObject.FindWithTag("tutorialExitButton");
        replayPanel = GameObject.FindWithTag("replayPanel");
        earnCashButton = GameObject.FindWithTag("earnCashButton");
        // These four casts need both the tagged object and its component; if either is missing,
        // Awake throws NullReferenceException and the panels below stay visible.
        socialButtons = (Animator)GameObject.FindWithTag("socialButtons").GetComponent(typeof(Animator));
        UIButtons = (Animator)GameObject.FindWithTag("UIButtons").GetComponent(typeof(Animator));
        recordButton = (Image)GameObject.FindWithTag("recordButton").GetComponent(typeof(Image));
        gameOverShareVideoImage = (Image)GameObject.FindWithTag("gameOverShareVideoImage").GetComponent(typeof(Image));

        // These are hidden only after every lookup because FindWithTag skips inactive objects.
        // From here on, the fields are the only way back to these panels.
        gameOverPanel.SetActive(false);
        replayPanel.SetActive(false);
        tutorialExitButton.SetActive(false);
        shareVideoButton.SetActive(false);
    }

    //at rest the timed/race choice is closed and the tutorial's texts show only in the tutorial
    public virtual void Start()
    {
        timedButton.SetActive(false);
        raceButton.SetActive(false);

        if (mode != gameMode.Tutorial)
        {
            // Found while still active; once hidden, a later FindWithTag for these tags gives
            // null.
            GameObject.FindWithTag("tutorialText").SetActive(false);
            GameObject.FindWithTag("tutorialTextFlip").SetActive(false);
        }
    }

    //tutorial exit button: play begins in streak mode
    public virtual void exitTutorial()
    {
        // Saved before the reload so the fresh scene's Awake reads 1 and keeps mode at its
        // starting value; the reload also ends this scene's running coroutines.
        PlayerPrefs.SetInt("tutorialComplete", 1);
        SceneManager.LoadScene("basketballtime");
    }

    public virtual void flashExitTutorial()
    {
        StartCoroutine(flashButton(tutorialExitButton));
    }

    public virtual void flashShareVideo()
    {
        StartCoroutine(flashButton(shareVideoButton));
    }

    public virtual void flashEarnCash()
    {
        StartCoroutine(flashButton(earnCashButton));
    }

    //blink a button's image a few times and leave it lit
    public virtual IEnumerator flashButton(GameObject button)
    {
        Image buttonImage = (Image)button.GetComponent(typeof(Image));

        // Six toggles 0.25 seconds apart; starting lit, that is off, on, off, on, off, on, over
        // about 1.5 seconds.
        for (int i = 0; i < 6; i++)
        {
            //the share video button blinks only while flashShareVideoButton is set
            if (button == shareVideoButton && flashShareVideoButton == false)
                break;

            buttonImage.enabled = !buttonImage.enabled;
            // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the blinking holds.
            yield return new WaitForSeconds(0.25f);
        }

        // Reached after a full loop or a break, so the image ends enabled either way.
        buttonImage.enabled = true;
    }
}
