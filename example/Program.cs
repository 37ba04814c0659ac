using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// The start: plays the engine's part for the app. It loads "Logo", then runs one command a line
/// from standard input, each for at least one frame, until the input ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// click METHOD [ARG], target NAME STATUS, mouse down X Y, mouse move X Y, mouse up,
    /// wait SECONDS, show.
    /// </summary>
    public static void Run(string line)
    {
        // Splitting on spaces with empty entries dropped means doubled spaces are harmless, but no
        // argument can itself contain a space.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line is not a command and runs no frame.
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "click":
                    Click(words[1], words.Skip(2).ToArray());
                    break;
                case "target":
                    // Enum.Parse is case-sensitive here, so the status must be spelled as the enum
                    // member, for example "target Base TRACKED".
                    Target(words[1]).SetStatus(Enum.Parse<TrackableBehaviour.Status>(words[2]));
                    break;
                case "mouse" when words[1] == "up":
                    Input.SetMouseButton(false);
                    break;
                case "mouse" when words[1] == "down" || words[1] == "move":
                    Input.mousePosition = new Vector3(Number(words[2]), Number(words[3]), 0);
                    // A move keeps the button as it was, and only "down" presses it. The press is
                    // dated to the next frame, which the RunFrame below is, so a "mouse down" line
                    // is seen as GetMouseButtonDown in exactly that frame.
                    Input.SetMouseButton(words[1] == "down" || Input.GetMouseButton(0));
                    break;
                case "wait":
                    // Returns so that no extra frame follows: "wait 0.1" runs round(0.1 / 0.02) =
                    // 5 frames in all, and "wait 0" still runs one.
                    PlayerLoop.Run(Number(words[1]));
                    return;
                case "show":
                    Show();
                    break;
                default:
                    throw new FormatException("unknown command");
            }
        }
        catch (Exception e)
        {
            // Methods run by reflection wrap what they throw in TargetInvocationException, so the
            // inner message is the useful one; a missing word surfaces as an index-out-of-range
            // message.
            Console.WriteLine("error in \"" + line + "\": " + (e.InnerException ?? e).Message);
            return;
        }
        PlayerLoop.RunFrame();
    }

    // What a UI button's OnClick does: the public method on the active script that has it.
    private static void Click(string method, string[] args)
    {
        // Scripts are tried in the order their objects were made, and only active ones, so the
        // first script with a public method of that name wins.
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            MethodInfo info = script.GetType().GetMethod(method);
            if (info == null) continue;
            // Each parameter takes the word at its position, converted with the invariant culture;
            // surplus words are ignored, and too few throws, which Run reports.
            info.Invoke(script, info.GetParameters()
                .Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
            return;
        }
        throw new ArgumentException("no active script has " + method);
    }

    private static TrackableBehaviour Target(string name)
    {
        // Inactive targets are not searched, and the first target of that name is used.
        return UnityEngine.Object.FindObjectsOfType<TrackableBehaviour>().FirstOrDefault(t => t.gameObject.name == name)
            ?? throw new ArgumentException("no image target " + name);
    }

    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    private static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        foreach (GameObject shown in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            // A UI Text takes precedence over a TextMesh on the same object.
            string text = shown.GetComponent<Text>()?.text ?? shown.GetComponent<TextMesh>()?.text;
            Console.WriteLine("  " + shown.name + " " + shown.transform.position + (text == null ? "" : " \"" + text + "\""));
        }
        // Inactive objects are searched too, so the flags print even while the animated object is
        // hidden; a flag never set prints False.
        Animator cylinder = UnityEngine.Object.FindObjectsOfType<Animator>(true).FirstOrDefault();
        if (cylinder != null)
        {
            Console.WriteLine("cylinder: reverse " + cylinder.GetBool("reverse") + ", sequence " + cylinder.GetBool("sequence"));
        }
    }
}
