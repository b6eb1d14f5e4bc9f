/*
 * Drives the game from the console. Main loads the scene and runs its first frame, then passes
 * each trimmed input line to Run until input ends, printing any exception's message and carrying
 * on. Run turns a line into a one-frame mouse press, a run of frames, a listing of the active
 * objects, or a reflective call that Call follows with one frame.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

// The example host: loads the scene "basketballtime", runs its first frame, then one typed command a line:
// Component.method [argument], tap, wait SECONDS, show.
public static class Program
{
    public static void Main()
    {
        Load();
        string line;

        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line.Trim());
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    //every Awake, then every Start
    public static void Load()
    {
        BasketballTimeScene.Register();
        SceneManager.LoadScene("basketballtime");
        FrameRunner.RunFrame();
    }

    public static void Run(string command)
    {
        // Splits at the first space only: "wait 1.5" gives "wait" and "1.5", and "Type.method a b"
        // keeps "a b" as one argument.
        string[] words = command.Split(' ', 2);
        string[] names = words[0].Split('.');

        // Whole-line matches are tried first; "wait" with no number falls through to the
        // unknown-command message.
        if (command == "tap")
            FrameRunner.PressMouseButton(new Vector3(0, Screen.height / 2, 0));
        else if (words[0] == "wait" && words.Length == 2)
            FrameRunner.RunSeconds(float.Parse(words[1], CultureInfo.InvariantCulture));
        else if (command == "show")
            Show();
        else if (names.Length == 2)
            Call(names, words.Length == 2 ? words[1] : null);
        else if (command != "")
            Console.WriteLine("unknown command: " + command);
    }

    //a button's OnClick or the basketball's message, then one frame
    private static void Call(string[] names, string argument)
    {
        // Takes the first active component whose simple type name equals the first word, in scene
        // order; components on inactive objects are never found.
        Object component = Array.Find(Object.FindObjectsOfType(typeof(Component)), found => found.GetType().Name == names[0]);
        // GetMethod by name alone sees only public methods and throws if the name is overloaded;
        // Main prints that message.
        MethodInfo method = component == null ? null : component.GetType().GetMethod(names[1]);

        if (method == null)
        {
            Console.WriteLine("unknown component or method: " + names[0] + "." + names[1]);
            return;
        }

        ParameterInfo[] parameters = method.GetParameters();
        object[] arguments = null;

        if (parameters.Length == 1)
        {
            // An object parameter receives the text as a string; any other type is converted, so
            // "3" becomes the int 3 for an int parameter.
            Type type = parameters[0].ParameterType == typeof(object) ? typeof(string) : parameters[0].ParameterType;
            arguments = new[] { Convert.ChangeType(argument, type, CultureInfo.InvariantCulture) };
        }

        // DoNotWrapExceptions lets Main print the called method's own exception message rather
        // than a TargetInvocationException.
        object result = method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);

        // Void methods return null, so only real results such as a bool are printed.
        if (result != null)
            Console.WriteLine(result);

        FrameRunner.RunFrame();
    }

    //each active object: its tag (untagged: its name), then its text or its image's sprite
    private static void Show()
    {
        foreach (GameObject shown in Object.FindObjectsOfType(typeof(GameObject)))
        {
            Text text = shown.GetComponent<Text>();
            Image image = shown.GetComponent<Image>();
            string line = shown.tag == "Untagged" ? shown.name : shown.tag;

            if (text != null)
                line += ": " + text.text.Replace("\n", " / ");
            else if (image != null && image.overrideSprite != null)
                line += ": " + image.overrideSprite.name;

            Console.WriteLine(line);
        }
    }
}
