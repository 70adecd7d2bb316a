using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scenes, runs frames at 60 a second and plays the player's input, a line
/// each: press NAME, touch X Y [X2 Y2], move DX DY [DX2 DY2], lift, tilt X Y Z, key K,
/// wait SECONDS, show. Points are world points; saved progress is kept in a file (the first
/// argument, else playerprefs.json), so that a second run is a second launch.
/// </summary>
public static class Player
{
    public const float FrameTime = 1f / 60;
    const int MoveFrames = 4;
    static Vector3[] fingers = new Vector3[0];
    /// <summary>Set by Main: frames then keep to real time, so that a wait lasts its seconds; the tests run them unpaced.</summary>
    static bool paced;

    public static void Main(string[] args)
    {
        PlayerPrefs.FilePath = args.Length > 0 ? args[0] : "playerprefs.json";
        paced = true;
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>Registers the scenes and opens the start scene.</summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("StartScene");
        Frames(2);
    }

    public static void Frames(int count)
    {
        var clock = Stopwatch.StartNew();
        for (int i = 0; i < count; i++)
        {
            Engine.Step(FrameTime);
            double ahead = (i + 1) * FrameTime - clock.Elapsed.TotalSeconds;
            if (paced && ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
        }
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        var numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0).ToArray();
        var points = Enumerable.Range(0, numbers.Length / 2).Select(i => new Vector3(numbers[2 * i], numbers[2 * i + 1], 0)).ToArray();
        switch (words[0])
        {
            case "press": Press(string.Join(" ", words.Skip(1))); Frames(1); break;
            case "touch": fingers = points; Touch(); Frames(1); break;
            case "move":
                for (int step = 0; step < MoveFrames; step++)
                {
                    for (int i = 0; i < fingers.Length && i < points.Length; i++) fingers[i] += points[i] / MoveFrames;
                    Touch();
                    Frames(1);
                }
                break;
            case "lift": fingers = new Vector3[0]; Touch(); Frames(1); break;
            case "tilt": Input.acceleration = new Vector3(numbers[0], numbers[1], numbers[2]); Frames(1); break;
            case "key": Input.PressKey(Enum.Parse<KeyCode>(words[1])); Frames(1); break;
            case "wait": Frames((int)Math.Round(numbers[0] / FrameTime)); break;
            case "show": Show(); break;
            default: Console.WriteLine("unknown input: " + line); break;
        }
    }

    static void Touch()
    {
        bool overUI = Engine.SceneObjects().Any(g => g.activeInHierarchy && Scenes.Panels.Contains(g.name));
        Input.SetTouches(fingers.Select((p, i) => new UnityEngine.Touch { fingerId = i, position = Camera.main.WorldToScreenPoint(p), overUI = overUI }).ToArray());
    }

    /// <summary>Clicks the active button of that name.</summary>
    static void Press(string name)
    {
        var button = Engine.SceneObjects().Where(g => g.activeInHierarchy && g.name == name).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null) Console.WriteLine("no button " + name);
        else button.onClick.Invoke();
    }

    /// <summary>Prints each active object of the scene under its parent, with its text or sprite (by name, else by size).</summary>
    static void Show()
    {
        Console.WriteLine("-- screen --");
        foreach (var g in Engine.SceneObjects().Where(g => g.activeInHierarchy))
        {
            int depth = 0;
            for (var t = g.transform.parent; t != null; t = t.parent) depth++;
            var sprite = g.GetComponent<Image>()?.sprite ?? g.GetComponent<SpriteRenderer>()?.sprite;
            string what = g.GetComponent<Text>()?.text ?? g.GetComponent<TextMesh>()?.text
                ?? (sprite != null && string.IsNullOrEmpty(sprite.name) ? $"image {sprite.rect.width}x{sprite.rect.height}" : sprite?.name);
            Console.WriteLine(new string(' ', 2 * depth) + g.name + (string.IsNullOrEmpty(what) ? "" : ": " + what));
        }
    }
}
