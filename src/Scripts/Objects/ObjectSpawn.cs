/*
 * Builds the match from saved choices and runs the paused menu for picking and buying characters
 * and backgrounds. Awake reads PlayerPrefs to mark owned items, highlights the saved picks,
 * scrolls both content strips to them and instantiates one player prefab and one background
 * prefab; Start then hides the menu. While the menu is open, the button handlers move a tentative
 * pick, try purchases through scoreboard.unlockItem and slide the strips with selectLerp, while
 * Update labels whichever slot sits at the centre. confirmSelection saves the tentative picks and
 * reloads the scene; closing through toggleSelectMenu reverts to the committed picks instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityScript.Lang;
using System.Collections;

/// <summary>
/// Keeps two layers of choice per strip: the committed one (savedChar/savedBG,
/// currentChar/currentBG, their sprites and positions), set once in Awake, and the tentative one
/// (newChar/newBG, selectedChar/selectedBG) that the buttons change. Closing the menu copies
/// committed over tentative; confirming writes tentative to PlayerPrefs and reloads.
/// </summary>
[System.Serializable]
public class ObjectSpawn : MonoBehaviour
{
    /// <summary>
    /// Shared by every button handler: each click overwrites them and passes them to selectLerp by
    /// value, so a slide already running keeps its own copy when a later click changes these
    /// fields.
    /// </summary>
    public Vector3 start; // the start and end positions for lerp animation
    public Vector3 end;

    #region MISCELLANEOUS
    // Local game objects @ Basketball Time
    private GameManager gameManager;
    /// <summary>
    /// Used for the purchase check unlockItem(100) and to clear clockTimesOut whenever the menu
    /// closes.
    /// </summary>
    private Scoreboard scoreboard;
    /// <summary>
    /// Fetched in Start rather than Awake; plays the idle state when the menu closes and the score
    /// panels come back.
    /// </summary>
    private Animator scorePanel;
    /// <summary>
    /// Every public handler plays buttonClickSFX first, before any branch, so a click sounds even
    /// when nothing else changes.
    /// </summary>
    private AudioControl audioSource;

    // Buttons & GUI: Basketball Time & Selection Menu
    [HideInInspector] public GameObject selectButton;
    /// <summary>
    /// Must be active when the scene loads, because Awake finds it with FindWithTag, which only
    /// returns active objects; Start deactivates it afterwards.
    /// </summary>
    [HideInInspector] public GameObject selectionMenu;
    /// <summary>
    /// Hidden while the menu is open and shown again when it closes, always the opposite of
    /// selectionMenu.
    /// </summary>
    [HideInInspector] public GameObject scorePanels;
    [HideInInspector] public Text menuCashText;   // The total number of cash that the player has collected across all runs
    /// <summary>
    /// Feedback line for the menu: cleared on opening and on most clicks, and set to the unlocked,
    /// not-enough-cash or coming-soon messages by the handlers.
    /// </summary>
    private Text menuText; // Displays whether or not an item has been unlocked
    #endregion

    #region SELECTION MENU STRINGS
    private GameObject characterContent; // character selection content box
    private GameObject bgContent; // background selection content box
    /// <summary>
    /// x of a strip when slot 0, the random button, is centred; slot n sits at startPosition - n *
    /// contentSpacing, e.g. slot 2 at 1280 - 1030 = 250.
    /// </summary>
    private int startPosition = 1280;
    /// <summary>
    /// Distance between slot centres; half of it, 515 / 2 = 257 with integer division, is the
    /// margin that Update and the lock checks use on each side of a slot centre.
    /// </summary>
    private int contentSpacing = 515;
    /// <summary>
    /// Overwritten at the end of Awake from the strips' x; toggleSelectMenu snaps the strips back
    /// to these on opening, so scrolling left over from an unconfirmed visit is undone.
    /// </summary>
    private int currentCharPosition = 1280;  //saved positions based on the last selected character/background
    private int currentBGPosition = 1280;
    private Text characterText; // displays character name text always on screen
    private Text backgroundText; // displays backgground name text always on screen
    #endregion     

    #region CHARACTER & BACKGROUND SELECTION
    // Background GameObject and Prefabs
    private GameObject background;
    /// <summary>
    /// Indexed by the background *Spawn fields below; the entry at cityParkDaySpawn is always in
    /// the random pool, the others only once owned.
    /// </summary>
    public GameObject[] bgSelect;

    // Character Gameobject and rigidbody2D Prefabs
    private Rigidbody2D player;
    /// <summary>
    /// Indexed by the character *Spawn fields; the entry at ballerBillSpawn is always in
    /// playerRandom, the others only once owned.
    /// </summary>
    public Rigidbody2D[] playerSelect;

    // Array: Player Character and Background Prefabs
    private Array playerRandom = new Array();
    /// <summary>
    /// UnityScript Array pools of the prefabs this player may get from a random pick; filled and
    /// read only in Awake, so an item bought later joins its pool only after the scene reloads.
    /// </summary>
    private Array bgRandom = new Array();

    // Player/Background Selection: Saved & New Options
    private string savedChar;
    /// <summary>
    /// savedChar/savedBG hold the committed strings; newChar/newBG the tentative ones that
    /// confirmSelection writes back. They must use the same strings Awake compares, such as
    /// "jayswish", or the next load takes the default branch.
    /// </summary>
    private string savedBG;
    private string newChar;
    private string newBG;

    //Selection Menu Logic
    private Image selectedChar;
    /// <summary>
    /// selectedChar/selectedCharSprite point to the button highlighted now and its two-sprite
    /// array; each handler resets the old one to [0] before highlighting the new one with [1], so a
    /// single button per strip stays highlighted.
    /// </summary>
    private Sprite[] selectedCharSprite;
    private Image selectedBG;
    private Sprite[] selectedBGSprite;
    /// <summary>
    /// Snapshot of the committed buttons and sprite arrays, taken at the end of Awake and read only
    /// when the menu closes, to move the highlight back.
    /// </summary>
    private Image currentChar;
    private Sprite[] currentCharSprite;
    private Image currentBG;
    private Sprite[] currentBGSprite;

    // Player Character and Background spawn order
    private int ballerBillSpawn = 0;
    /// <summary>
    /// Indices into playerSelect and bgSelect; the item at index i appears in strip slot i + 1
    /// because slot 0 is the random button, e.g. jaySwishSpawn 1 sits at startPosition - 2 *
    /// contentSpacing = 250.
    /// </summary>
    private int jaySwishSpawn = 1;
    private int lawTheRapperSpawn = 2;
    private int reggieThrillerSpawn = 3;
    private int santaClausSpawn = 4;
    private int cityParkDaySpawn = 0;
    private int cityParkNightSpawn = 1;
    private int theArenaSpawn = 2;
    private int theNorthPoleSpawn = 3;
    #endregion

    #region CHARACTER
    /// <summary>
    /// Each button has an Image and a sprite array in which [0] is the normal look and [1] the
    /// highlighted look; the random button has no lock flag and is always selectable.
    /// </summary>
    private Image charRandomButton;
    public Sprite[] charRandomSprite;

    private Image ballerBillButton;
    public Sprite[] ballerBillSprite;

    private Image jaySwishButton;
    public Sprite[] jaySwishSprite;
    /// <summary>
    /// Each lock flag starts true; Awake clears it from PlayerPrefs and a purchase clears it at run
    /// time. While it is true, no overrideSprite is set for that button, so the Image shows its own
    /// sprite.
    /// </summary>
    private bool jaySwishIsLocked = true;

    private Image lawTheRapperButton;
    public Sprite[] lawTheRapperSprite;
    private bool lawTheRapperIsLocked = true;

    private Image reggieThrillerButton;
    public Sprite[] reggieThrillerSprite;
    private bool reggieThrillerIsLocked = true;

    private Image santaClausButton;
    public Sprite[] santaClausSprite;
    private bool santaClausIsLocked = true;
    #endregion

    #region BACKGROUND
    /// <summary>
    /// The background strip mirrors the character strip: random in slot 0, the free location in
    /// slot 1, three buyable locations in slots 2 to 4 and a placeholder in slot 5.
    /// </summary>
    private Image bgRandomButton;
    public Sprite[] bgRandomSprite;

    private Image cityParkDayButton;
    public Sprite[] cityParkDaySprite;

    private Image cityParkNightButton;
    public Sprite[] cityParkNightSprite;
    private bool cityParkNightIsLocked = true;

    private Image theArenaButton;
    public Sprite[] theArenaSprite;
    private bool theArenaIsLocked = true;

    private Image theNorthPoleButton;
    public Sprite[] theNorthPoleSprite;
    private bool theNorthPoleIsLocked = true;
    #endregion

    #region VOIDS
    /// <summary>
    /// Runs before Start; fetches every scene object by tag (a missing tag leaves FindWithTag
    /// returning null and the following call fails), then builds the lock state, restores the saved
    /// picks and spawns player and background, in that order, since the random spawn reads the
    /// pools built just before.
    /// </summary>
    public virtual void Awake()
    {
        // Components are looked up by type name string and cast, so the tagged objects must carry
        // components of exactly those types.
        gameManager = (GameManager)GameObject.FindWithTag("gameManager").GetComponent("GameManager");
        scoreboard = (Scoreboard)GameObject.FindWithTag("Scoreboard").GetComponent("Scoreboard");
        audioSource = (AudioControl)GameObject.FindWithTag("audioSources").GetComponent("AudioControl");
        selectButton = GameObject.FindWithTag("selectButton");
        selectionMenu = GameObject.FindWithTag("selectionMenu");
        scorePanels = GameObject.FindWithTag("scorePanels");
        menuCashText = GameObject.FindWithTag("selectionCash").GetComponent<Text>();
        menuText = GameObject.FindWithTag("selectionText").GetComponent<Text>();
        characterContent = GameObject.FindWithTag("characterContent");
        bgContent = GameObject.FindWithTag("bgContent");
        characterText = GameObject.FindWithTag("characterText").GetComponent<Text>();
        backgroundText = GameObject.FindWithTag("backgroundText").GetComponent<Text>();

        // Character Buttons
        charRandomButton = GameObject.FindWithTag("charRandom").GetComponent<Image>();
        ballerBillButton = GameObject.FindWithTag("BallerBill").GetComponent<Image>();
        jaySwishButton = GameObject.FindWithTag("JaySwish").GetComponent<Image>();
        lawTheRapperButton = GameObject.FindWithTag("LawtheRapper").GetComponent<Image>();
        reggieThrillerButton = GameObject.FindWithTag("ReggieThriller").GetComponent<Image>();
        santaClausButton = GameObject.FindWithTag("SantaClaus").GetComponent<Image>();

        //Background Buttons
        bgRandomButton = GameObject.FindWithTag("bgRandom").GetComponent<Image>();
        cityParkDayButton = GameObject.FindWithTag("CityParkDay").GetComponent<Image>();
        cityParkNightButton = GameObject.FindWithTag("CityParkNight").GetComponent<Image>();
        theArenaButton = GameObject.FindWithTag("TheArena").GetComponent<Image>();
        theNorthPoleButton = GameObject.FindWithTag("TheNorthPole").GetComponent<Image>();

        // Seeds the pool with the free character before the unlock checks add others, so
        // playerRandom is never empty and Random.Range below always has at least one index.
        playerRandom.Add(playerSelect[ballerBillSpawn]); // add Ballerbill to the playerRandom list by default

        #region CHARACTER UNLOCKS
        // A PlayerPrefs key never written reads 0, so a first launch leaves the item locked; a
        // nonzero value, written as 1 by the purchase code, marks the item as owned.
        if (PlayerPrefs.GetInt("jaySwishIsLocked") != 0) // 0 = false, 1 = true
        {
            // Swaps in the normal sprite [0], clears the lock flag and adds the prefab to the
            // random pool, so all three states agree from the start.
            jaySwishButton.overrideSprite = jaySwishSprite[0];
            jaySwishIsLocked = false;
            playerRandom.Add(playerSelect[jaySwishSpawn]);
        }

        // Same three steps for the item in slot 3.
        if (PlayerPrefs.GetInt("lawTheRapperIsLocked") != 0) // 0 = false, 1 = true
        {
            lawTheRapperButton.overrideSprite = lawTheRapperSprite[0];
            lawTheRapperIsLocked = false;
            playerRandom.Add(playerSelect[lawTheRapperSpawn]);
        }

        // Same three steps for the item in slot 4.
        if (PlayerPrefs.GetInt("reggieThrillerIsLocked") != 0) // 0 = false, 1 = true
        {
            reggieThrillerButton.overrideSprite = reggieThrillerSprite[0];
            reggieThrillerIsLocked = false;
            playerRandom.Add(playerSelect[reggieThrillerSpawn]);
        }

        // Same three steps for the item in slot 5.
        if (PlayerPrefs.GetInt("santaClausIsLocked") != 0) // 0 = false, 1 = true
        {
            santaClausButton.overrideSprite = santaClausSprite[0];
            santaClausIsLocked = false;
            playerRandom.Add(playerSelect[santaClausSpawn]);
        }
        #endregion

        #region BACKGROUND UNLOCKS
        // Free location seeded first for the same reason as the character pool: bgRandom always
        // holds at least one entry.
        bgRandom.Add(bgSelect[cityParkDaySpawn]); // add the park background to the bgRandom list by default

        // Background unlocks follow the character pattern; pool order only decides which index
        // Random.Range maps to, each entry being equally likely.
        if (PlayerPrefs.GetInt("cityParkNightIsLocked") != 0) // 0 = false, 1 = true
        {
            cityParkNightButton.overrideSprite = cityParkNightSprite[0];
            cityParkNightIsLocked = false;
            bgRandom.Add(bgSelect[cityParkNightSpawn]);
        }

        if (PlayerPrefs.GetInt("theArenaIsLocked") != 0) // 0 = false, 1 = true
        {
            theArenaButton.overrideSprite = theArenaSprite[0];
            theArenaIsLocked = false;
            bgRandom.Add(bgSelect[theArenaSpawn]);
        }

        if (PlayerPrefs.GetInt("theNorthPoleIsLocked") != 0) // 0 = false, 1 = true
        {
            theNorthPoleButton.overrideSprite = theNorthPoleSprite[0];
            theNorthPoleIsLocked = false;
            bgRandom.Add(bgSelect[theNorthPoleSpawn]);
        }
        #endregion

        #region SELECT PLAYER CHARACTER
        // An unset key or any string not listed here takes the final else and gets the default
        // character in slot 1.
        if (PlayerPrefs.GetString("selectedCharacter") == "random")
        {
            // Each branch does the same four things: highlight the saved button with sprite [1],
            // place the strip straight at that slot without animation, record savedChar and spawn
            // the prefab.
            selectedChar = charRandomButton;
            selectedCharSprite = charRandomSprite;
            selectedChar.overrideSprite = selectedCharSprite[1];
            characterContent.transform.localPosition = new Vector3(startPosition, characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
            savedChar = "random"; // record the saved player character
            // Random.Range with int bounds excludes the maximum, so any index 0 to length - 1 of
            // the pool can come up; with only the free character owned it always spawns that one.
            // savedChar stays "random", so the next load rolls again.
            player = (Rigidbody2D)Instantiate((Object)playerRandom[Random.Range(0, playerRandom.length)], new Vector3(3.85f, 0, 0), Quaternion.Euler(0, 0, 0)); // choose a random player character from the playerRandom list
        }
        else if (PlayerPrefs.GetString("selectedCharacter") == "ballerbill")
        {
            selectedChar = ballerBillButton;
            selectedCharSprite = ballerBillSprite;
            selectedChar.overrideSprite = selectedCharSprite[1];
            // Slot 1: 1280 - 515 = 765.
            characterContent.transform.localPosition = new Vector3((startPosition - contentSpacing), characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
            savedChar = "ballerbill";
            player = (Rigidbody2D)Instantiate(playerSelect[ballerBillSpawn], new Vector3(3.85f, 0, 0), Quaternion.Euler(0, 0, 0));
        }
        else if (PlayerPrefs.GetString("selectedCharacter") == "jayswish")
        {
            selectedChar = jaySwishButton;
            selectedCharSprite = jaySwishSprite;
            selectedChar.overrideSprite = selectedCharSprite[1];
            // Slot 2: 1280 - 1030 = 250.
            characterContent.transform.localPosition = new Vector3((startPosition - (contentSpacing * 2)), characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
            savedChar = "jayswish";
            player = (Rigidbody2D)Instantiate(playerSelect[jaySwishSpawn], new Vector3(3.85f, 0, 0), Quaternion.Euler(0, 0, 0));
        }
        else if (PlayerPrefs.GetString("selectedCharacter") == "lawtherapper")
        {
            selectedChar = lawTheRapperButton;
            selectedCharSprite = lawTheRapperSprite;
            selectedChar.overrideSprite = selectedCharSprite[1];
            // Slot 3: 1280 - 1545 = -265.
            characterContent.transform.localPosition = new Vector3((startPosition - (contentSpacing * 3)), characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
            savedChar = "lawtherapper";
            player = (Rigidbody2D)Instantiate(playerSelect[lawTheRapperSpawn], new Vector3(3.85f, 0, 0), Quaternion.Euler(0, 0, 0));
        }
        else if (PlayerPrefs.GetString("selectedCharacter") == "reggiethriller")
        {
            selectedChar = reggieThrillerButton;
            selectedCharSprite = reggieThrillerSprite;
            selectedChar.overrideSprite = selectedCharSprite[1];
            // Slot 4: 1280 - 2060 = -780.
            characterContent.transform.localPosition = new Vector3((startPosition - (contentSpacing * 4)), characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
            savedChar = "reggiethriller";
            player = (Rigidbody2D)Instantiate(playerSelect[reggieThrillerSpawn], new Vector3(3.85f, 0, 0), Quaternion.Euler(0, 0, 0));
        }
        else if (PlayerPrefs.GetString("selectedCharacter") == "santaclaus")
        {
            selectedChar = santaClausButton;
            selectedCharSprite = santaClausSprite;
            selectedChar.overrideSprite = selectedCharSprite[1];
            // Slot 5: 1280 - 2575 = -1295.
            characterContent.transform.localPosition = new Vector3((startPosition - (contentSpacing * 5)), characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
            savedChar = "santaclaus";
            player = (Rigidbody2D)Instantiate(playerSelect[santaClausSpawn], new Vector3(3.85f, 0, 0), Quaternion.Euler(0, 0, 0));
        }
        else
        {
            // Fallback matching the ballerbill branch, so savedChar becomes "ballerbill" and a
            // later confirmSelection stores a name Awake recognises.
            selectedChar = ballerBillButton;
            selectedCharSprite = ballerBillSprite;
            selectedChar.overrideSprite = selectedCharSprite[1];
            characterContent.transform.localPosition = new Vector3((startPosition - contentSpacing), characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
            savedChar = "ballerbill";
            player = (Rigidbody2D)Instantiate(playerSelect[ballerBillSpawn], new Vector3(3.85f, 0, 0), Quaternion.Euler(0, 0, 0));
        }
        #endregion

        #region SELECT BACKGROUND
        // Same scheme as the character block: unset or unknown strings fall back to the free
        // location in slot 1.
        if (PlayerPrefs.GetString("selectedBackground") == "random")
        {
            selectedBG = bgRandomButton;
            selectedBGSprite = bgRandomSprite;
            selectedBG.overrideSprite = selectedBGSprite[1];
            bgContent.transform.localPosition = new Vector3(startPosition, bgContent.transform.localPosition.y, bgContent.transform.localPosition.z);
            savedBG = "random"; // record the saved background option
            // Picks uniformly among the locations owned at load time; savedBG stays "random", so
            // each reload rolls again.
            background = (GameObject)Instantiate((Object)bgRandom[Random.Range(0, bgRandom.length)], new Vector3(0.15f, 2.6f, 0), Quaternion.Euler(0, 0, 0)); // choose a random background option from the bgRandom list
        }
        else if (PlayerPrefs.GetString("selectedBackground") == "cityparkday")
        {
            selectedBG = cityParkDayButton;
            selectedBGSprite = cityParkDaySprite;
            selectedBG.overrideSprite = selectedBGSprite[1];
            bgContent.transform.localPosition= new Vector3((startPosition - contentSpacing), bgContent.transform.localPosition.y, bgContent.transform.localPosition.z);
            savedBG = "cityparkday";
            background = (GameObject)Instantiate(bgSelect[cityParkDaySpawn], new Vector3(0.15f, 2.6f, 0), Quaternion.Euler(0, 0, 0));
        }
        else if (PlayerPrefs.GetString("selectedBackground") == "cityparknight")
        {
            selectedBG = cityParkNightButton;
            selectedBGSprite = cityParkNightSprite;
            selectedBG.overrideSprite = selectedBGSprite[1];
            bgContent.transform.localPosition = new Vector3((startPosition - (contentSpacing * 2)), bgContent.transform.localPosition.y, bgContent.transform.localPosition.z);
            savedBG = "cityparknight";
            background = (GameObject)Instantiate(bgSelect[cityParkNightSpawn], new Vector3(0.15f, 2.6f, 0), Quaternion.Euler(0, 0, 0));
        }
        else if (PlayerPrefs.GetString("selectedBackground") == "thearena")
        {
            selectedBG = theArenaButton;
            selectedBGSprite = theArenaSprite;
            selectedBG.overrideSprite = selectedBGSprite[1];
            bgContent.transform.localPosition = new Vector3((startPosition - (contentSpacing * 3)), bgContent.transform.localPosition.y, bgContent.transform.localPosition.z);
            savedBG = "thearena";
            background = (GameObject)Instantiate(bgSelect[theArenaSpawn], new Vector3(0.15f, 2.6f, 0), Quaternion.Euler(0, 0, 0));
        }
        else if (PlayerPrefs.GetString("selectedBackground") == "thenorthpole")
        {
            selectedBG = theNorthPoleButton;
            selectedBGSprite = theNorthPoleSprite;
            selectedBG.overrideSprite = selectedBGSprite[1];
            bgContent.transform.localPosition = new Vector3((startPosition - (contentSpacing * 4)), bgContent.transform.localPosition.y, bgContent.transform.localPosition.z);
            savedBG = "thenorthpole";
            background = (GameObject)Instantiate(bgSelect[theNorthPoleSpawn], new Vector3(0.15f, 2.6f, 0), Quaternion.Euler(0, 0, 0));
        }
        else
        {
            selectedBG = cityParkDayButton;
            selectedBGSprite = cityParkDaySprite;
            selectedBG.overrideSprite = selectedBGSprite[1];
            bgContent.transform.localPosition = new Vector3((startPosition - contentSpacing), bgContent.transform.localPosition.y, bgContent.transform.localPosition.z);
            savedBG = "cityparkday";
            background = (GameObject)Instantiate(bgSelect[cityParkDaySpawn], new Vector3(0.15f, 2.6f, 0), Quaternion.Euler(0, 0, 0));
        }
        #endregion

        // Copies the restored picks into the committed snapshot; this must follow both selection
        // blocks, since toggleSelectMenu restores from these when the menu closes.
        currentChar = selectedChar;
        currentCharSprite = selectedCharSprite;
        currentBG = selectedBG;
        currentBGSprite = selectedBGSprite;

        // Cast to int to fit the int fields; the strips were just placed at whole-number x such as
        // 765, so nothing is lost.
        currentCharPosition = (int)characterContent.transform.localPosition.x;
        currentBGPosition = (int)bgContent.transform.localPosition.x;

        // Tentative starts equal to committed, so confirming without touching any button writes
        // the same strings back.
        newChar = savedChar;
        newBG = savedBG;
    }

    /// <summary>
    /// Runs after every Awake in the scene, so the menu has already been found by tag before it is
    /// deactivated here.
    /// </summary>
    public virtual void Start()
    {
        // Same tag Awake used for scorePanels, this time to get its Animator for the closing
        // animation.
        scorePanel = (Animator)GameObject.FindWithTag("scorePanels").GetComponent("Animator");
        selectionMenu.SetActive(false);
    }

    /// <summary>
    /// Labels the slot nearest each strip's centre every frame, also while paused, since Update
    /// still runs when Time.timeScale is 0. Each branch is a band reaching half a spacing either
    /// side of a slot centre, tested from slot 0 down.
    /// </summary>
    public virtual void Update()
    {
        // This is used to to determine when to tell the player what character they have selected
        if (characterContent.transform.localPosition.x > (startPosition - (contentSpacing / 2)))
        {
            // x > 1280 - 257 = 1023: slot 0, centred at 1280.
            characterText.text = "RANDOM CHARACTER";
        }
        else if (characterContent.transform.localPosition.x > (startPosition - contentSpacing - (contentSpacing / 2)))
        {
            // 508 < x <= 1023, around slot 1 at 765.
            characterText.text = "BALLER BILL";
        }
        else if (characterContent.transform.localPosition.x > (startPosition - (contentSpacing * 2) - (contentSpacing / 2)))
        {
            // -7 < x <= 508, around slot 2 at 250.
            characterText.text = "JAY SWISH";
        }
        else if (characterContent.transform.localPosition.x > (startPosition - (contentSpacing * 3) - (contentSpacing / 2)))
        {
            // -522 < x <= -7, around slot 3 at -265.
            characterText.text = "LAW THE RAPPER";
        }
        else if (characterContent.transform.localPosition.x > (startPosition - (contentSpacing * 4) - (contentSpacing / 2)))
        {
            // -1037 < x <= -522, around slot 4 at -780.
            characterText.text = "REGGIE THRILLER";
        }
        else if (characterContent.transform.localPosition.x > (startPosition - (contentSpacing * 5) - (contentSpacing / 2)))
        {
            // -1552 < x <= -1037, around slot 5 at -1295.
            characterText.text = "SANTA CLAUS";
        }
        else if (characterContent.transform.localPosition.x > (startPosition - (contentSpacing * 6) - (contentSpacing / 2)))
        {
            // Placeholder slot 6 at -1810, band down to -2067; at or below that no branch matches
            // and the previous text stays.
            characterText.text = "COMING SOON";
        }

        // This is used to to determine when to tell the player what location they have selected
        if (bgContent.transform.localPosition.x > (startPosition - (contentSpacing / 2)))
        {
            // Background bands use the same thresholds: above 1023 slot 0, then 508, -7, -522 and
            // -1037 for slots 1 to 4.
            backgroundText.text = "RANDOM LOCATION";
        }
        else if (bgContent.transform.localPosition.x > (startPosition - contentSpacing - (contentSpacing / 2)))
        {
            backgroundText.text = "CITY PARK DAY";
        }
        else if (bgContent.transform.localPosition.x > (startPosition - (contentSpacing * 2) - (contentSpacing / 2)))
        {
            backgroundText.text = "CITY PARK NIGHT";
        }
        else if (bgContent.transform.localPosition.x > (startPosition - (contentSpacing * 3) - (contentSpacing / 2)))
        {
            backgroundText.text = "THE ARENA";
        }
        else if (bgContent.transform.localPosition.x > (startPosition - (contentSpacing * 4) - (contentSpacing / 2)))
        {
            backgroundText.text = "THE NORTH POLE";
        }
        else if (bgContent.transform.localPosition.x > (startPosition - (contentSpacing * 5) - (contentSpacing / 2)))
        {
            // Placeholder slot 5; at or below -1552 no branch matches and backgroundText keeps its
            // last value.
            backgroundText.text = "COMING SOON";
        }
    }

    /// <summary>
    /// Opens only when gameManager.condition is Unpaused; any other condition takes the closing
    /// path, which also resumes time.
    /// </summary>
    public virtual void toggleSelectMenu() // Open and close the selection menu
    {
        audioSource.buttonClickSFX.Play();

        if (gameManager.condition == gameCondition.Unpaused)
        {
            selectionMenu.SetActive(true);
            scorePanels.SetActive(false); // hide the scoreboard
            // Snaps both strips back to the committed slots, undoing any scroll from an earlier
            // visit that was closed without confirming.
            characterContent.transform.localPosition = new Vector3(currentCharPosition, characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
            bgContent.transform.localPosition = new Vector3(currentBGPosition, bgContent.transform.localPosition.y, bgContent.transform.localPosition.z);
            // Freezes time-based game updates; the strip slides still move because selectLerp
            // steps once per frame instead of using delta time.
            Time.timeScale = 0;
            gameManager.condition = gameCondition.Paused;
            gameManager.optionsButton.SetActive(false);
            gameManager.clockButton.SetActive(false);
            gameManager.timedButton.SetActive(false);
            gameManager.raceButton.SetActive(false);
            gameManager.streakLbButton.SetActive(false);
            gameManager.shareVideoButton.SetActive(false);
            selectButton.SetActive(false);
            menuText.text = string.Empty;
        }
        else
        {
            selectedChar.overrideSprite = selectedCharSprite[0];  // Set both the selected character and selected background button sprites to the blank sprite
            selectedBG.overrideSprite = selectedBGSprite[0];
            // Moves the highlight back to the committed buttons and resets newChar/newBG, so picks
            // made without confirming are dropped; items bought meanwhile stay owned, since their
            // flags and PlayerPrefs were already written.
            selectedChar = currentChar;
            selectedCharSprite = currentCharSprite;
            selectedBG = currentBG;
            selectedBGSprite = currentBGSprite;
            selectedChar.overrideSprite = selectedCharSprite[1];  // Set both the selected character and selected background button sprites to the highlighted sprite
            selectedBG.overrideSprite = selectedBGSprite[1];
            newChar = savedChar;
            newBG = savedBG;

            // Resumes time and returns the game to Unpaused, reversing the opening branch.
            Time.timeScale = 1;
            gameManager.condition = gameCondition.Unpaused;
            gameManager.optionsButton.SetActive(true);
            gameManager.clockButton.SetActive(true);
            gameManager.streakLbButton.SetActive(true);
            selectButton.SetActive(true);
            scoreboard.clockTimesOut = false;

            if (gameManager.recordToggle == "true") // if this player meets the requirements to share a video of the run
            {
                gameManager.shareVideoButton.SetActive(true); // show the record/video button again
            }

            selectionMenu.SetActive(false);
            scorePanels.SetActive(true);
            // Runs after scorePanels is active again, so the animator is on an active object when
            // told to play its idle state.
            scorePanel.Play("score_panel_idle");
        }
    }

    #region CHARACTER/BACKGROUND BUTTONS
    /// <summary>
    /// Always selectable, so there is no lock check: moves the highlight, sets newChar and slides
    /// the strip to slot 0.
    /// </summary>
    public virtual void charRandomSelected()
    {
        audioSource.buttonClickSFX.Play();
        // The old button must be reset before selectedChar is reassigned; in the reverse order the
        // old button would keep its highlight.
        selectedChar.overrideSprite = selectedCharSprite[0];
        charRandomButton.overrideSprite = charRandomSprite[1];
        selectedChar = charRandomButton;
        selectedCharSprite = charRandomSprite;
        newChar = "random";
        menuText.text = string.Empty; 

        // Only x changes; y and z are kept. start is the strip's present position, so a slide
        // begins wherever the strip is, even in the middle of an earlier slide.
        end = new Vector3(startPosition, characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
        start = characterContent.transform.localPosition;
        StartCoroutine(selectLerp(characterContent.transform, start, end, 5f));
    }

    /// <summary>
    /// The free character: selectable without a lock check; target is slot 1 at x 765.
    /// </summary>
    public virtual void ballerBillSelected()
    {
        audioSource.buttonClickSFX.Play();
        selectedChar.overrideSprite = selectedCharSprite[0];
        ballerBillButton.overrideSprite = ballerBillSprite[1];
        selectedChar = ballerBillButton;
        selectedCharSprite = ballerBillSprite;
        newChar = "ballerbill";
        menuText.text = string.Empty;

        end = new Vector3(startPosition - contentSpacing, characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
        start = characterContent.transform.localPosition;
        StartCoroutine(selectLerp(characterContent.transform, start, end, 5f));
    }

    /// <summary>
    /// An owned item is highlighted at once. A locked one takes two clicks: the first only slides
    /// to slot 2, and a click made once the strip rests exactly at 250 tries to buy it for 100
    /// through scoreboard.unlockItem.
    /// </summary>
    public virtual void jaySwishSelected()
    {
        audioSource.buttonClickSFX.Play();

        if (!jaySwishIsLocked)
        {
            selectedChar.overrideSprite = selectedCharSprite[0];
            jaySwishButton.overrideSprite = jaySwishSprite[1];
            selectedChar = jaySwishButton;
            selectedCharSprite = jaySwishSprite;
            newChar = "jayswish";
            menuText.text = string.Empty;
        }

        else
        {
            // Is the strip inside slot 2's band, -7 < x < 508? If not, the click only scrolls.
            if (characterContent.transform.localPosition.x > (startPosition - (contentSpacing * 2) - (contentSpacing / 2)) && characterContent.transform.localPosition.x < (startPosition - contentSpacing - (contentSpacing / 2)))
            {
                // Exact float equality holds only after selectLerp has finished, because its last
                // step lands on the end point exactly; a click during the slide clears the message
                // instead of buying.
                if (characterContent.transform.localPosition.x == startPosition - (contentSpacing * 2))
                {
                    // On true the item becomes the tentative pick and is marked owned in the flag
                    // and in PlayerPrefs; on false only the message changes and the selection
                    // stays as it was.
                    if (scoreboard.unlockItem(100))
                    {
                        selectedChar.overrideSprite = selectedCharSprite[0];
                        jaySwishButton.overrideSprite = jaySwishSprite[1];
                        selectedChar = jaySwishButton;
                        selectedCharSprite = jaySwishSprite;
                        newChar = "jayswish";
                        jaySwishIsLocked = false;
                        // Stored at once rather than at confirmSelection, so the purchase survives
                        // closing the menu; playerRandom is not updated here, so the item reaches
                        // the random pool on the next load.
                        PlayerPrefs.SetInt("jaySwishIsLocked", 1);
                        menuText.text = "CHARACTER UNLOCKED!";
                    }
                    else
                    {
                        menuText.text = "NOT ENOUGH CASH";
                    }
                }
                else
                {
                    menuText.text = string.Empty;
                }
            }
            else
            {
                menuText.text = string.Empty;
            }
        }

        // The strip slides to slot 2 on every click, locked or not, which is what lets a second
        // click find it resting at 250.
        end = new Vector3(startPosition - (contentSpacing * 2), characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
        start = characterContent.transform.localPosition;
        StartCoroutine(selectLerp(characterContent.transform, start, end, 5f));
    }

    /// <summary>
    /// Same flow as jaySwishSelected for slot 3: band -522 &lt; x &lt; -7, purchase only with the
    /// strip exactly at -265.
    /// </summary>
    public virtual void lawTheRapperSelected()
    {
        audioSource.buttonClickSFX.Play();

        if (!lawTheRapperIsLocked)
        {
            selectedChar.overrideSprite = selectedCharSprite[0];
            lawTheRapperButton.overrideSprite = lawTheRapperSprite[1];
            selectedChar = lawTheRapperButton;
            selectedCharSprite = lawTheRapperSprite;
            newChar = "lawtherapper";
            menuText.text = string.Empty;
        }

        else
        {
            if (characterContent.transform.localPosition.x > (startPosition - (contentSpacing * 3) - (contentSpacing / 2)) && characterContent.transform.localPosition.x < (startPosition - (contentSpacing * 2) - (contentSpacing / 2)))
            {
                if (characterContent.transform.localPosition.x == (startPosition - (contentSpacing * 3)))
                {
                    if (scoreboard.unlockItem(100))
                    {
                        selectedChar.overrideSprite = selectedCharSprite[0];
                        lawTheRapperButton.overrideSprite = lawTheRapperSprite[1];
                        selectedChar = lawTheRapperButton;
                        selectedCharSprite = lawTheRapperSprite;
                        newChar = "lawtherapper";
                        lawTheRapperIsLocked = false;
                        PlayerPrefs.SetInt("lawTheRapperIsLocked", 1);
                        menuText.text = "CHARACTER UNLOCKED!";
                    }
                    else
                    {
                        menuText.text = "NOT ENOUGH CASH";
                    }
                }
                else
                {
                    menuText.text = string.Empty;
                }
            }
            else
            {
                    menuText.text = string.Empty;
            }
        }

        end = new Vector3(startPosition - (contentSpacing * 3), characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
        start = characterContent.transform.localPosition;
        StartCoroutine(selectLerp(characterContent.transform, start, end, 5f));
    }

    /// <summary>
    /// Same flow for slot 4: band -1037 &lt; x &lt; -522, purchase only with the strip exactly at
    /// -780.
    /// </summary>
    public virtual void reggieThrillerSelected()
    {
        audioSource.buttonClickSFX.Play();

        if (!reggieThrillerIsLocked)
        {
            selectedChar.overrideSprite = selectedCharSprite[0];
            reggieThrillerButton.overrideSprite = reggieThrillerSprite[1];
            selectedChar = reggieThrillerButton;
            selectedCharSprite = reggieThrillerSprite;
            newChar = "reggiethriller";
            menuText.text = string.Empty;
        }

        else
        {
            if (characterContent.transform.localPosition.x > (startPosition - (contentSpacing * 4) - (contentSpacing / 2)) && characterContent.transform.localPosition.x < (startPosition - (contentSpacing * 3) - (contentSpacing / 2)))
            {
                if (characterContent.transform.localPosition.x == startPosition - (contentSpacing * 4))
                {
                    if (scoreboard.unlockItem(100))
                    {
                        selectedChar.overrideSprite = selectedCharSprite[0];
                        reggieThrillerButton.overrideSprite = reggieThrillerSprite[1];
                        selectedChar = reggieThrillerButton;
                        selectedCharSprite = reggieThrillerSprite;
                        newChar = "reggiethriller";
                        reggieThrillerIsLocked = false;
                        PlayerPrefs.SetInt("reggieThrillerIsLocked", 1);
                        menuText.text = "CHARACTER UNLOCKED!";
                    }
                    else
                    {
                        menuText.text = "NOT ENOUGH CASH";
                    }
                }
                else
                {
                    menuText.text = string.Empty;
                }
            }
            else
            {
                menuText.text = string.Empty;
            }
        }

        end = new Vector3(startPosition - (contentSpacing * 4), characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
        start = characterContent.transform.localPosition;
        StartCoroutine(selectLerp(characterContent.transform, start, end, 5f));
    }

    /// <summary>
    /// Same flow for slot 5: band -1552 &lt; x &lt; -1037, purchase only with the strip exactly at
    /// -1295.
    /// </summary>
    public virtual void santaClausSelected()
    {
        audioSource.buttonClickSFX.Play();

        if (!santaClausIsLocked)
        {
            selectedChar.overrideSprite = selectedCharSprite[0];
            santaClausButton.overrideSprite = santaClausSprite[1];
            selectedChar = santaClausButton;
            selectedCharSprite = santaClausSprite;
            newChar = "santaclaus";
            menuText.text = string.Empty;
        }

        else
        {
            if (characterContent.transform.localPosition.x > (startPosition - (contentSpacing * 5) - (contentSpacing / 2)) && characterContent.transform.localPosition.x < (startPosition - (contentSpacing * 4) - (contentSpacing / 2)))
            {
                if (characterContent.transform.localPosition.x == (startPosition - (contentSpacing * 5)))
                {
                    if (scoreboard.unlockItem(100))
                    {
                        selectedChar.overrideSprite = selectedCharSprite[0];
                        santaClausButton.overrideSprite = santaClausSprite[1];
                        selectedChar = santaClausButton;
                        selectedCharSprite = santaClausSprite;
                        newChar = "santaclaus";
                        santaClausIsLocked = false;
                        PlayerPrefs.SetInt("santaClausIsLocked", 1);
                        menuText.text = "CHARACTER UNLOCKED!";
                    }
                    else
                    {
                        menuText.text = "NOT ENOUGH CASH";
                    }
                }
                else
                {
                    menuText.text = string.Empty;
                }
            }
            else
            {
                menuText.text = string.Empty;
            }
        }

        end = new Vector3(startPosition - (contentSpacing * 5), characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
        start = characterContent.transform.localPosition;
        StartCoroutine(selectLerp(characterContent.transform, start, end, 5f));
    }




    /// <summary>
    /// Slot 6 at 1280 - 3090 = -1810: shows a message and scrolls but leaves the highlight and
    /// newChar as they were, so confirming keeps the earlier pick.
    /// </summary>
    public virtual void char6Selected()
    {
        audioSource.buttonClickSFX.Play();
        menuText.text = "COMING SOON!";
        // future placeholder character button

        end = new Vector3(startPosition - ( 6* contentSpacing), characterContent.transform.localPosition.y, characterContent.transform.localPosition.z);
        start = characterContent.transform.localPosition;
        StartCoroutine(selectLerp(characterContent.transform, start, end, 5f));
    }

    /// <summary>
    /// Background counterpart of charRandomSelected, sliding bgContent to slot 0; it touches only
    /// selectedBG and newBG, so the character pick is unaffected.
    /// </summary>
    public virtual void bgRandomSelected()
    {
        audioSource.buttonClickSFX.Play();
        selectedBG.overrideSprite = selectedBGSprite[0];
        bgRandomButton.overrideSprite = bgRandomSprite[1];
        selectedBG = bgRandomButton;
        selectedBGSprite = bgRandomSprite;
        newBG = "random";
        menuText.text = string.Empty;

        end = new Vector3(startPosition, bgContent.transform.localPosition.y, bgContent.transform.localPosition.z);
        start = bgContent.transform.localPosition;
        StartCoroutine(selectLerp(bgContent.transform, start, end, 5f));
    }

    /// <summary>
    /// The free location in slot 1 at 765; no lock check.
    /// </summary>
    public virtual void cityParkDaySelected()
    {
        audioSource.buttonClickSFX.Play();
        selectedBG.overrideSprite = selectedBGSprite[0];
        cityParkDayButton.overrideSprite = cityParkDaySprite[1];
        selectedBG = cityParkDayButton;
        selectedBGSprite = cityParkDaySprite;
        newBG = "cityparkday";
        menuText.text = string.Empty; 

        end = new Vector3(startPosition - contentSpacing, bgContent.transform.localPosition.y, bgContent.transform.localPosition.z);
        start = bgContent.transform.localPosition;
        StartCoroutine(selectLerp(bgContent.transform, start, end, 5f));
    }

    /// <summary>
    /// Locked flow for the background strip, slot 2: band -7 &lt; x &lt; 508, purchase only with
    /// bgContent exactly at 250, and the success message names a location.
    /// </summary>
    public virtual void cityParkNightSelected()
    {
        audioSource.buttonClickSFX.Play();
        
        if (!cityParkNightIsLocked)
        {
            selectedBG.overrideSprite = selectedBGSprite[0];
            cityParkNightButton.overrideSprite = cityParkNightSprite[1];
            selectedBG = cityParkNightButton;
            selectedBGSprite = cityParkNightSprite;
            newBG = "cityparknight";
            menuText.text = string.Empty;
        }

        else
        {
            if (bgContent.transform.localPosition.x > (startPosition - (contentSpacing * 2) - (contentSpacing / 2)) && bgContent.transform.localPosition.x < (startPosition - (contentSpacing*1) - (contentSpacing / 2)))
            {
                if (bgContent.transform.localPosition.x == (startPosition - (contentSpacing * 2)))
                {
                    if(scoreboard.unlockItem(100))
                    {
                        selectedBG.overrideSprite = selectedBGSprite[0];
                        cityParkNightButton.overrideSprite = cityParkNightSprite[1];
                        selectedBG = cityParkNightButton;
                        selectedBGSprite = cityParkNightSprite;
                        newBG = "cityparknight";
                        cityParkNightIsLocked = false;
                        PlayerPrefs.SetInt("cityParkNightIsLocked", 1);
                        menuText.text = "LOCATION UNLOCKED!";
                    }
                    else
                    {
                        menuText.text = "NOT ENOUGH CASH";
                    }
                }
                else
                {
                    menuText.text = string.Empty;
                }
            }
            else
            {
                menuText.text = string.Empty;
            }
        }

        end = new Vector3(startPosition - (contentSpacing * 2), bgContent.transform.localPosition.y, bgContent.transform.localPosition.z);
        start = bgContent.transform.localPosition;
        StartCoroutine(selectLerp(bgContent.transform, start, end, 5f));
    }

    /// <summary>
    /// Same flow for background slot 3: band -522 &lt; x &lt; -7, purchase only at -265.
    /// </summary>
    public virtual void theArenaSelected()
    {
        audioSource.buttonClickSFX.Play();
        if (!theArenaIsLocked)
        {
            selectedBG.overrideSprite = selectedBGSprite[0];
            theArenaButton.overrideSprite = theArenaSprite[1];
            selectedBG = theArenaButton;
            selectedBGSprite = theArenaSprite;
            newBG = "thearena";
            menuText.text = string.Empty;
        }

        else
        {
            if (bgContent.transform.localPosition.x > (startPosition - (contentSpacing * 3) - (contentSpacing / 2)) && bgContent.transform.localPosition.x < (startPosition - (contentSpacing * 2) - (contentSpacing / 2)))
            {
                if (bgContent.transform.localPosition.x == (startPosition - (contentSpacing * 3)))
                {
                    if (scoreboard.unlockItem(100))
                    {
                        selectedBG.overrideSprite = selectedBGSprite[0];
                        theArenaButton.overrideSprite = theArenaSprite[1];
                        selectedBG = theArenaButton;
                        selectedBGSprite = theArenaSprite;
                        newBG = "thearena";
                        theArenaIsLocked = false;
                        PlayerPrefs.SetInt("theArenaIsLocked", 1);
                        menuText.text = "LOCATION UNLOCKED!";
                    }
                    else
                    {
                        menuText.text = "NOT ENOUGH CASH";
                    }
                }
                else
                {
                    menuText.text = string.Empty;
                }
            }
            else
            {
                menuText.text = string.Empty;
            }
        }

        end = new Vector3(startPosition - (contentSpacing * 3), bgContent.transform.localPosition.y, bgContent.transform.localPosition.z);
        start = bgContent.transform.localPosition;
        StartCoroutine(selectLerp(bgContent.transform, start, end, 5f));
    }

    /// <summary>
    /// Same flow for background slot 4: band -1037 &lt; x &lt; -522, purchase only at -780.
    /// </summary>
    public virtual void theNorthPoleSelected()
    {
        audioSource.buttonClickSFX.Play();

        if (!theNorthPoleIsLocked)
        {
            selectedBG.overrideSprite = selectedBGSprite[0];
            theNorthPoleButton.overrideSprite = theNorthPoleSprite[1];
            selectedBG = theNorthPoleButton;
            selectedBGSprite = theNorthPoleSprite;
            newBG = "thenorthpole";
            menuText.text = string.Empty;
        }

        else
        {
            if (bgContent.transform.localPosition.x > (startPosition - (contentSpacing * 4) - (contentSpacing / 2)) && bgContent.transform.localPosition.x < (startPosition - (contentSpacing * 3) - (contentSpacing / 2)))
            {
                if (bgContent.transform.localPosition.x == (startPosition - (contentSpacing * 4)))
                {
                    if (scoreboard.unlockItem(100))
                    {
                        selectedBG.overrideSprite = selectedBGSprite[0];
                        theNorthPoleButton.overrideSprite = theNorthPoleSprite[1];
                        selectedBG = theNorthPoleButton;
                        selectedBGSprite = theNorthPoleSprite;
                        newBG = "thenorthpole";
                        theNorthPoleIsLocked = false;
                        PlayerPrefs.SetInt("theNorthPoleIsLocked", 1);
                        menuText.text = "LOCATION UNLOCKED!";
                    }
                    else
                    {
                        menuText.text = "NOT ENOUGH CASH";
                    }
                }
                else
                {
                    menuText.text = string.Empty;
                }
            }
            else
            {
                menuText.text = string.Empty;
            }
        }

        end = new Vector3(startPosition - (contentSpacing * 4), bgContent.transform.localPosition.y, bgContent.transform.localPosition.z);
        start = bgContent.transform.localPosition;
        StartCoroutine(selectLerp(bgContent.transform, start, end, 5f));
    }

    /// <summary>
    /// Background slot 5 at -1295: message and scroll only, newBG and highlight unchanged.
    /// </summary>
    public virtual void bg5Selected()
    {
        audioSource.buttonClickSFX.Play();
        menuText.text = "COMING SOON!";
        // future placeholder background button

        end = new Vector3(startPosition - (contentSpacing * 5), bgContent.transform.localPosition.y, bgContent.transform.localPosition.z);
        start = bgContent.transform.localPosition;
        StartCoroutine(selectLerp(bgContent.transform, start, end, 5f));
    }
    #endregion


    /// <summary>
    /// Writes the tentative picks and reloads the scene, whose Awake then rebuilds the locks,
    /// strips, player and background from PlayerPrefs; nothing is spawned or destroyed here.
    /// </summary>
    public virtual void confirmSelection()
    {
         audioSource.buttonClickSFX.Play();
        // Time.timeScale is global and survives a scene load, so it is reset before loading or the
        // new scene would start frozen.
        Time.timeScale = 1;
        PlayerPrefs.SetString("selectedCharacter", newChar);  //Remember the chosen character selection for the next session
        PlayerPrefs.SetString("selectedBackground", newBG); //Remember the chosen background selection for the next session
        SceneManager.LoadScene("basketballtime");
    }

    /// <summary>
    /// Frame-stepped slide: t rises by 0.25 / seconds each frame, so the length is counted in
    /// frames; seconds = 5 gives 0.05 per frame and 20 or 21 frames, whatever the frame rate or
    /// timeScale.
    /// </summary>
    public virtual IEnumerator selectLerp(Transform content, Vector3 startpos, Vector3 endpos, float seconds)
    {
        var t = 0f;

        // The check comes before the increment, so the last pass pushes t past 1; SmoothStep
        // clamps it to 1 and the content lands exactly on endpos, which the lock checks rely on.
        while (t <= 1.0f)
        {
            t += 0.25f / seconds;
            // SmoothStep eases in and out: t = 0.25 gives 0.15625 and t = 0.5 gives 0.5, so the
            // strip moves slowly at both ends.
            content.localPosition = Vector3.Lerp(startpos, endpos, Mathf.SmoothStep(0f, 1f, t));
            // Waits one frame; yield return null resumes even when Time.timeScale is 0, which
            // keeps the strips moving while the menu holds the game paused.
            yield return null;
        }
    }
    #endregion
}
