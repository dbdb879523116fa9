// The host's input: typed commands drive the game as a player, and the physics engine, would.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each line is split into words, checked for its word count and argument format, then either
/// handed to Host or run at once.
/// </summary>
public static class Commands
{
    public const string Help = "commands: click <object> <method> [number] | key <KeyCode> | wait <seconds> | touch <object> <other> | load <scene> | show | prefs";

    /// <summary>Runs one command; all but wait, show and prefs take one frame.</summary>
    public static void Run(string line)
    {
        // Quoted text stays one word with its quotes trimmed, and any other run of non-space
        // characters is a word: click "Play Button" OnPress 2 gives click, Play Button, OnPress
        // and 2.
        var words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        // A blank line does nothing, not even a frame.
        if (words.Length == 0) return;
        switch (words[0])
        {
            // A guard that fails falls to default, whether from the word count or from a key or
            // number that won't parse: wait 1,5 prints the usage, since the invariant culture
            // takes only a point as decimal.
            case "click" when words.Length == 3 || words.Length == 4:
                // Click and touch run as the input of one Host.Frame and return, while key and
                // load break out to the single frame at the end.
                Host.Frame(input: () => Click(words[1], words[2], words.Length == 4 ? words[3] : null));
                return;
            // Enum.TryParse is case-sensitive here, so key Space parses but key space does not,
            // and a numeric string such as 32 parses too.
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                Host.Press(key);
                break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Host.Run(seconds);
                return;
            case "touch" when words.Length == 3:
                Host.Frame(input: () => Touch(words[1], words[2]));
                return;
            case "load" when words.Length == 2:
                SceneManager.LoadScene(words[1]);
                break;
            case "show" when words.Length == 1:
                Show();
                return;
            case "prefs" when words.Length == 1:
                foreach (var pref in Host.prefs) Console.WriteLine(pref.Key + " = " + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
                return;
            default:
                Console.WriteLine("unknown command: " + line + "\n" + Help);
                return;
        }
        Host.Frame();
    }

    /// <summary>A button press: the method on that active object, with the button's number if any.</summary>
    public static void Click(string name, string method, string number = null)
    {
        var target = Find(name);
        if (target == null) return;
        // The number picks the overload: 3 goes as an int, 2.5 fails the int parse and goes as a
        // float, and any other text goes as the string itself.
        if (number == null) target.SendMessage(method);
        else if (int.TryParse(number, out int whole)) target.SendMessage(method, whole);
        else if (float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) target.SendMessage(method, value);
        else target.SendMessage(method, number);
    }

    public static void Touch(string name, string other)
    {
        var a = Find(name);
        var b = Find(other);
        // Each missing name prints its own line, and the touch happens only when both objects are
        // found.
        if (a != null && b != null) Touch(a, b);
    }

    /// <summary>The physics engine's part: each gets OnTriggerEnter2D when either collider is a trigger,
    /// else OnCollisionEnter2D.</summary>
    public static void Touch(GameObject a, GameObject b)
    {
        var colliderA = a.GetComponent<Collider2D>();
        var colliderB = b.GetComponent<Collider2D>();
        // A missing or disabled collider on either side stops the touch before any message is
        // sent.
        if (colliderA == null || colliderB == null || !colliderA.enabled || !colliderB.enabled)
        {
            Console.WriteLine(a.name + " and " + b.name + " have no colliders that can meet");
            return;
        }
        // One trigger on either side is enough, and a gets its message before b.
        if (colliderA.isTrigger || colliderB.isTrigger)
        {
            a.SendMessage("OnTriggerEnter2D", colliderB, SendMessageOptions.DontRequireReceiver);
            b.SendMessage("OnTriggerEnter2D", colliderA, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            // Each side's Collision2D carries only the other object, and its other members keep
            // their defaults.
            a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b }, SendMessageOptions.DontRequireReceiver);
            b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a }, SendMessageOptions.DontRequireReceiver);
        }
    }

    static GameObject Find(string name)
    {
        // GameObject.Find sees only active objects, so anything under an inactive parent, such as
        // a level's Prefabs, can't be clicked or touched by name.
        var found = GameObject.Find(name);
        if (found == null) Console.WriteLine("no active object named " + name);
        return found;
    }

    static void Show()
    {
        var scene = SceneManager.GetActiveScene();
        Console.WriteLine("scene " + scene.name);
        foreach (var root in scene.GetRootGameObjects()) Tree(root.transform, "  ");
        Console.WriteLine("DontDestroyOnLoad");
        foreach (var root in Host.kept) Tree(root.transform, "  ");
    }

    static void Tree(Transform t, string indent)
    {
        var text = t.GetComponent<Text>();
        var image = t.GetComponent<Image>();
        var sprite = image?.sprite;
        // Each object prints one line: its name, (inactive) when its own flag is off, a world
        // position only for non-UI transforms, quoted Text, Image fill, and the sprite's name or
        // its texture size when the name is empty.
        Console.WriteLine(indent + t.name + (t.gameObject.activeSelf ? "" : " (inactive)")
            + (t is RectTransform ? "" : " at (" + Number(t.position.x) + ", " + Number(t.position.y) + ")")
            + (text != null ? " \"" + text.text + "\"" : "")
            + (image != null ? " fill " + Number(image.fillAmount) : "")
            + (sprite == null ? "" : " sprite " + (sprite.name != "" ? sprite.name : sprite.texture.width + "x" + sprite.texture.height)));
        for (int i = 0; i < t.childCount; i++) Tree(t.GetChild(i), indent + "  ");
    }

    /// <summary>
    /// It prints at most two decimals and drops trailing zeros: 3.14159 gives 3.14, 2.50 gives 2.5
    /// and 4 gives 4.
    /// </summary>
    static string Number(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);
}
