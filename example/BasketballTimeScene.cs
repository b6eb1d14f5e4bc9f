/*
 * Builds the scene "basketballtime" from plain objects. Register makes the character and location
 * prefabs on its first call and files Build under the scene name, so SceneManager.LoadScene can
 * call it on a fresh object list. If that first call comes before any scene is loaded, the prefabs
 * join no scene. Build makes one object per tag and gives each the Text, Image or Animator that
 * scripts read from it. It then adds the seven scripts, hands ObjectSpawn the prefabs, and lets
 * Fill give four of the scripts blank sprites and audio sources.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// The scene "basketballtime" as Unity's editor would hold it: the tagged objects that the scripts look up,
// the seven components, and blank placeholders in the inspector's fields. Engine scenes are not written.
public static class BasketballTimeScene
{
    /// <summary>
    /// Typed Rigidbody2D rather than GameObject because Build assigns these to
    /// ObjectSpawn.playerSelect.
    /// </summary>
    private static Rigidbody2D[] characterPrefabs;
    private static GameObject[] locationPrefabs;

    //the prefabs are made once, before any scene is loaded, so that they belong to none
    public static void Register()
    {
        // A later call keeps the first prefabs and only files the builder again.
        if (characterPrefabs == null)
        {
            characterPrefabs = Array.ConvertAll(new[] { "BallerBill", "JaySwish", "LawTheRapper", "ReggieThriller", "SantaClaus" }, name => new GameObject(name).AddComponent<Rigidbody2D>());
            locationPrefabs = Array.ConvertAll(new[] { "CityParkDay", "CityParkNight", "TheArena", "TheNorthPole" }, name => new GameObject(name));
        }

        // Assigning by key replaces any earlier builder for this name instead of throwing on a
        // duplicate.
        SceneManager.sceneBuilders["basketballtime"] = Build;
    }

    public static void Build()
    {
        foreach (string tag in new[] { "scoreText", "score", "clock", "HighScore", "announcer", "announcer2", "shotAccuracy", "cashAmount", "gameOverScore", "gameOverHighScore", "gameOverCash", "statsText", "careerStatsText", "tutorialText", "tutorialTextFlip", "selectionCash", "selectionText", "characterText", "backgroundText" })
            Tagged(tag).AddComponent<Text>();

        foreach (string tag in new[] { "pauseButton", "clockButton", "earnCashButton", "shareVideoButton", "tutorialExitButton", "recordButton", "gameOverShareVideoImage", "charRandom", "BallerBill", "bgRandom", "CityParkDay" })
            Tagged(tag).AddComponent<Image>();

        // One sprite object named "locked" is shared by all seven images in the next loop, so Show
        // prints "locked" for each of them.
        Sprite locked = new Sprite { name = "locked" };
        foreach (string tag in new[] { "JaySwish", "LawtheRapper", "ReggieThriller", "SantaClaus", "CityParkNight", "TheArena", "TheNorthPole" })
            Tagged(tag).AddComponent<Image>().overrideSprite = locked;

        foreach (string tag in new[] { "scorePanels", "socialButtons", "UIButtons" })
            Tagged(tag).AddComponent<Animator>();

        foreach (string tag in new[] { "pauseText", "timedButton", "raceButton", "quitStreakButton", "selectButton", "selectionMenu", "characterContent", "bgContent", "optionsButton", "streakLbButton", "gameOverPanel", "replayPanel" })
            Tagged(tag);

        // Build runs no Awake; the next frame does, so Fill's values are in place before any
        // script reads them.
        Fill(Tagged("gameManager").AddComponent<GameManager>());
        Fill(Tagged("Scoreboard").AddComponent<Scoreboard>());
        // The prefab arrays are set before Fill, which leaves fields of other types untouched.
        ObjectSpawn objectSpawn = Tagged("objectSpawn").AddComponent<ObjectSpawn>();
        objectSpawn.playerSelect = characterPrefabs;
        objectSpawn.bgSelect = locationPrefabs;
        Fill(objectSpawn);
        Fill(Tagged("audioSources").AddComponent<AudioControl>());
        // These three get no Fill; their shown fields include no Sprite or AudioSource.
        Tagged("GooglePlay").AddComponent<GooglePlayFunctions>();
        Tagged("EveryPlay").AddComponent<EveryPlayFunctions>();
        Tagged("ads").AddComponent<Ads>();
    }

    private static GameObject Tagged(string tag)
    {
        // Name and tag are the same text, so Show prints the same word whichever one it reads.
        GameObject tagged = new GameObject(tag);
        tagged.tag = tag;
        return tagged;
    }

    //the inspector's Sprite, Sprite[] ([0] plain, [1] highlighted) and AudioSource fields, blank
    private static void Fill(MonoBehaviour component)
    {
        // GetFields() with no flags lists only public fields. For example, a Sprite field named
        // recordButtonOn gets a sprite named "recordButtonOn", a Sprite[] field x gets "x plain"
        // and "x highlighted", and each AudioSource field gets its own new AudioSource on the
        // component's object.
        foreach (FieldInfo field in component.GetType().GetFields())
        {
            if (field.FieldType == typeof(Sprite))
                field.SetValue(component, new Sprite { name = field.Name });
            else if (field.FieldType == typeof(Sprite[]))
                field.SetValue(component, new[] { new Sprite { name = field.Name + " plain" }, new Sprite { name = field.Name + " highlighted" } });
            else if (field.FieldType == typeof(AudioSource))
                field.SetValue(component, component.gameObject.AddComponent<AudioSource>());
        }
    }
}
