// The start: plays the scenes from commands read on standard input, one a line, as the README lists them.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // The splash scene is built before any command is read, so the first command already acts
        // on its objects.
        Scenes.Load("Splash");
        string line;
        // Host.quit is checked before each read, so once a command makes a script quit, no more
        // input is read; end of input also ends the loop.
        while (!Host.quit && (line = Console.ReadLine()) != null)
            Play(line);
    }

    /// <summary>Plays one command; an unknown command or object name is reported and skipped.</summary>
    public static void Play(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // RemoveEmptyEntries leaves a blank or all-space line with no words, so FirstOrDefault
            // gives null and the null case skips the line.
            switch (words.FirstOrDefault())
            {
                case null: break;
                // Host.Frame clears mouseDown and mouseUp after each frame, but mouseHeld stays
                // true until a release, so GetButton("Fire1") keeps reporting the held button on
                // later frames.
                case "press": Mouse(words); Input.mouseDown = Input.mouseHeld = true; Step(); break;
                case "release": Mouse(words); Input.mouseUp = true; Input.mouseHeld = false; Step(); break;
                // A click takes two frames at the same point: "click 900 540" plays "press 900
                // 540" and then "release 900 540".
                case "click": Play("press " + words[1] + " " + words[2]); Play("release " + words[1] + " " + words[2]); break;
                case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(words[1])); Step(); break;
                case "button": Input.buttonsDown.Add(words[1]); Step(); break;
                case "scroll": Input.scroll = true; Step(); break;
                // No frame runs here. Host.Touch starts any script that has not started and sends
                // the enter message at once, and Loaded then acts on any level change or quit that
                // the message asked for. Exit only drops the contact, so later frames send no stay
                // message for the pair.
                case "enter": case "exit": Host.Touch(Find(words[1]), Find(words[2]), words[0] == "enter"); Loaded(); break;
                case "wait":
                    // Seconds become frames at 60 a second, rounded: "wait 0.5" steps 30 frames,
                    // and a zero or negative time steps none.
                    for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); i > 0; i--) Step();
                    break;
                case "show": Show(); break;
                default: Console.WriteLine("unknown command " + words[0]); break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            // A missing word throws IndexOutOfRangeException, and a bad number throws
            // FormatException. An unknown key, object or scene throws ArgumentException. The
            // message is printed, and the next line is read.
            Console.WriteLine(e.Message);
        }
    }

    static void Mouse(string[] words) => Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);

    static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("unknown object " + name);

    /// <summary>One frame, then the level that a script loaded or the quit that it asked for.</summary>
    static void Step()
    {
        // Once a script has asked to quit, no further frame runs, so the rest of a wait does
        // nothing.
        if (Host.quit) return;
        Host.Frame();
        Loaded();
    }

    static void Loaded()
    {
        // Scenes.Load calls Host.NewScene, which resets levelToLoad to null, so each request is
        // loaded only once.
        if (Host.levelToLoad != null)
        {
            Console.WriteLine("level " + Host.levelToLoad);
            Scenes.Load(Host.levelToLoad);
        }
        if (Host.quit) Console.WriteLine("quit");
    }

    static void Show()
    {
        foreach (var shown in Host.objects)
        {
            var line = shown.name + (shown.activeInHierarchy ? " " : " (inactive) ") + shown.transform.position;
            var text = shown.GetComponent<GUIText>();
            if (text != null) line += " text \"" + text.text + "\"";
            if (shown.renderer != null) line += " alpha " + shown.renderer.material.color.a.ToString("0.00", CultureInfo.InvariantCulture) + (shown.renderer.enabled ? "" : " off");
            var animator = shown.GetComponent<Animator>();
            if (animator != null) line += string.Concat(animator.bools.Select(b => " " + b.Key + "=" + b.Value));
            Console.WriteLine(line);
        }
        foreach (var drawn in Host.gui) Console.WriteLine("gui " + drawn);
    }
}
