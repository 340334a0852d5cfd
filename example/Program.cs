// The start: registers the two scenes, loads scene 0 and plays from commands read one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Set before the scenes are registered and scene 0 loads, so any script that reads
        // persistentDataPath while starting already sees the path given as the first argument.
        if (args.Length > 0) Application.persistentDataPath = args[0];
        Scenes.Register();
        Host.Start();
        // Reads until the end of input; Run's messages end with their own newline, so Write adds
        // none.
        string line;
        while ((line = Console.ReadLine()) != null) Console.Write(Run(line));
    }

    // Runs one command and returns what it prints.
    public static string Run(string line)
    {
        // Runs of spaces are dropped, so a blank or all-space line gives no words and prints
        // nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        // Every argument is looked up as an object name, even the numbers given to frames and
        // tilt; those two cases never read the result.
        GameObject[] named = words.Skip(1).Select(Find).ToArray();
        GameObject a = named.FirstOrDefault(), b = named.Skip(1).FirstOrDefault();
        // The index i lines up with named because both come from Skip(1); for "touch Player Apple"
        // with no active Apple, missing is "Apple".
        string missing = words.Skip(1).Where((w, i) => named[i] == null).FirstOrDefault();
        switch (words[0])
        {
            // A wrong word count or a number that does not parse fails the guard and falls through
            // to the unknown-command message.
            case "frames" when words.Length == 2 && int.TryParse(words[1], out int count):
                Host.Frames(count);
                return "";
            // InvariantCulture makes "0.5" parse the same on a machine of any locale.
            case "tilt" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x):
                Host.Tilt(x);
                return "";
            case "click" when words.Length == 2:
                return missing != null ? $"no active object {missing}\n" : Host.Click(a) ? "" : $"{words[1]} can't be clicked\n";
            case "tap" when words.Length == 2:
                return missing != null ? $"no active object {missing}\n" : Host.Tap(a) ? "" : $"{words[1]} can't be tapped\n";
            case "touch" when words.Length == 3:
                if (missing != null) return $"no active object {missing}\n";
                Host.Meet(a, b);
                return "";
            case "look" when words.Length == 1:
                var text = new System.Text.StringBuilder();
                foreach (GameObject root in Host.Roots.Where(r => r.activeInHierarchy)) Look(root.transform, 0, text);
                return text.ToString();
            default:
                return $"unknown command: {line.Trim()}\n";
        }
    }

    // NAME is the first active object of that name; NAME:N the Nth.
    public static GameObject Find(string spec)
    {
        string[] parts = spec.Split(':');
        // Example: "Pool:2" gives n = 2 and skips one match; "Pool", "Pool:x" or "a:b:c" give n =
        // 1. With n of 0 or less, Skip removes nothing, so the first match comes back.
        int n = parts.Length == 2 && int.TryParse(parts[1], out int i) ? i : 1;
        return Active().Where(g => g.name == parts[0]).Skip(n - 1).FirstOrDefault();
    }

    /// <summary>
    /// Each root is followed by its own subtree; with no includeInactive argument, Unity's
    /// GetComponentsInChildren leaves out inactive objects.
    /// </summary>
    static IEnumerable<GameObject> Active() =>
        Host.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject);

    static void Look(Transform t, int depth, System.Text.StringBuilder text)
    {
        // activeSelf is enough here because the recursion never enters the children of an inactive
        // object.
        if (!t.gameObject.activeSelf) return;
        GameObject g = t.gameObject;
        var parts = new List<string> { new string(' ', depth * 2) + g.name, $"[{g.tag}]", t.position.ToString() };
        if (g.GetComponent<Text>() is Text label) parts.Add($"text=\"{label.text}\"");
        // Takes an Image's sprite when there is one, otherwise a SpriteRenderer's; sprite is
        // assigned in the second test only when the first one fails.
        if (g.GetComponent<Image>()?.sprite is Sprite sprite || (sprite = g.GetComponent<SpriteRenderer>()?.sprite) != null) parts.Add($"sprite={sprite.name}");
        if (g.GetComponent<SpriteRenderer>() is SpriteRenderer renderer) parts.Add($"colour={renderer.color}");
        if (g.GetComponent<Rigidbody2D>() is Rigidbody2D body) parts.Add($"velocity={body.velocity}");
        if (g.GetComponent<Toggle>() is Toggle toggle) parts.Add(toggle.isOn ? "toggle=on" : "toggle=off");
        if (g.GetComponent<Selectable>() is Selectable control) parts.Add($"interactable={control.interactable}");
        if (g.GetComponent<CanvasGroup>() is CanvasGroup group) parts.Add($"alpha={group.alpha.ToString("0.##", CultureInfo.InvariantCulture)}");
        if (g.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying) parts.Add($"playing={audio.lastClip?.name}");
        text.AppendLine(string.Join(' ', parts));
        // Children follow in index order, each level indented two more spaces.
        foreach (Transform child in Enumerable.Range(0, t.childCount).Select(t.GetChild)) Look(child, depth + 1, text);
    }
}
