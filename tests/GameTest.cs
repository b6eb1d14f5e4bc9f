using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

//the engine stand-in's state is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from empty PlayerPrefs and fresh services, loads the example's scene and drives it with the example's commands
public abstract class GameTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this resets the static state earlier tests
    /// left behind: prefs, scores, unlocks and a refused sign-in.
    /// </summary>
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        // A test that ends paused leaves the time scale at 0, which would freeze the clocks of the
        // next test.
        Time.timeScale = 1;
        PlayGamesPlatform.Instance = new PlayGamesPlatform();
        // StartRecording returns early while recording, so without this the next recording would
        // keep the last one's metadata.
        Everyplay.recording = false;
        Everyplay.paused = false;
    }

    protected static PlayGamesPlatform PlayGames
    {
        get { return PlayGamesPlatform.Instance; }
    }

    protected static GameManager Manager
    {
        // Looked up on each use, so it follows the scene of the latest Load.
        get { return GameObject.FindWithTag("gameManager").GetComponent<GameManager>(); }
    }

    //a returning player has completed the tutorial
    protected static void Load(bool tutorialComplete = true)
    {
        if (tutorialComplete)
            PlayerPrefs.SetInt("tutorialComplete", 1);
        Program.Load();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    protected static void Repeat(int times, params string[] commands)
    {
        for (int i = 0; i < times; i++)
            Do(commands);
    }

    //a timed or race game started by a tap, then played out to the game over panel
    protected static void PlayOut(string mode, params string[] commands)
    {
        // 62 seconds outlasts the timed clock's 60 and the race clock's 10 plus the time that
        // makes add.
        Do("Scoreboard.On" + mode + "ModeClicked", "tap");
        Do(commands);
        Do("wait 62");
    }

    protected static string Printed(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);

        try
        {
            Do(commands);
        }
        finally
        {
            // Restored even when a command throws, so later tests still print to the console.
            Console.SetOut(console);
        }

        return printed.ToString();
    }

    protected static string Text(string tag)
    {
        return GameObject.FindWithTag(tag).GetComponent<Text>().text;
    }

    protected static string Sprite(string tag)
    {
        return GameObject.FindWithTag(tag).GetComponent<Image>().overrideSprite.name;
    }

    protected static bool Shown(string tag)
    {
        return GameObject.FindWithTag(tag) != null;
    }

    protected static string[] Spawned()
    {
        // Only instantiated objects end in "(Clone)". The tests compare this array in order.
        return Object.FindObjectsOfType(typeof(GameObject)).Select(found => found.name).Where(name => name.EndsWith("(Clone)")).ToArray();
    }
}
