// The host's part of the game, what Unity's player does: it registers the scenes, loads Main and
// plays the commands read from standard input, one a line, printing what the player sees and hears.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        UnityEngine.Random.InitState(args.Length == 2 && args[0] == "--seed" ? int.Parse(args[1]) : Environment.TickCount);
        Host.Reset(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ladders-and-snakes", "prefs.txt"));
        Scenes.Register();
        SceneManager.LoadScene("Main");
        Run(Console.In);
    }

    /// <summary>click NAME, click, escape, wait SECONDS, look; ends at the end of input or on quit.</summary>
    public static void Run(TextReader input)
    {
        string line;
        while (!Host.HasQuit && (line = input.ReadLine()) != null)
        {
            string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (words.Length == 0)
                continue;
            if (words[0] == "click" && words.Length == 1)
                Host.Click(null);
            else if (words[0] == "click" && GameObject.Find(words[1]) is GameObject target)
                Host.Click(target);
            else if (words[0] == "click")
                Console.WriteLine("nothing named " + words[1] + " is shown");
            else if (words[0] == "escape")
                Host.Escape();
            else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                Host.Wait(seconds);
            else if (words[0] == "look")
                Look();
            else
                Console.WriteLine("commands: click NAME, click, escape, wait SECONDS, look");
        }
    }

    /// <summary>Each object in play that shows a sprite or text: its path, position, sprite and text.</summary>
    static void Look()
    {
        foreach (GameObject o in Host.Objects)
        {
            SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
            TextMesh text = o.GetComponent<TextMesh>();
            string shown = (sprite != null && sprite.enabled && sprite.sprite != null ? " " + sprite.sprite.name : "")
                + (text != null ? " \"" + text.text + "\"" : "");
            if (shown != "")
                Console.WriteLine(FormattableString.Invariant($"{PathOf(o.transform)} ({o.transform.position.x:0.00}, {o.transform.position.y:0.00}){shown}"));
        }
    }

    static string PathOf(Transform t)
    {
        return t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
    }
}
