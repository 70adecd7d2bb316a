using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Lean.Touch;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game as the start does: fresh launches, level prefabs built as their prefab would be,
/// the start's input lines, and what the screen shows.
/// </summary>
public static class Play
{
    static StringWriter log = new StringWriter();

    /// <summary>What the game has logged (sounds, platform calls) since the last launch.</summary>
    public static string Log => log.ToString();

    /// <summary>A first launch: nothing saved, the start scene open.</summary>
    public static void Launch()
    {
        PlayerPrefs.FilePath = null;
        Relaunch();
    }

    /// <summary>The next launch: saved data kept, everything else fresh.</summary>
    public static void Relaunch()
    {
        Fresh();
        Player.Start();
    }

    static void Fresh()
    {
        Engine.Reset();
        log = new StringWriter();
        Console.SetOut(log);
        LeanTouch.Fingers.Clear();
        ((IList)typeof(DG.Tweening.DOTween).GetField("running", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        foreach (var f in typeof(ADManager).GetFields(BindingFlags.NonPublic | BindingFlags.Static).Where(f => f.FieldType == typeof(int))) f.SetValue(null, 0);
        typeof(MyRecommendAD).GetField("isFirstStart", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        Application.platform = RuntimePlatform.LinuxPlayer;
        Screen.width = 750;
        Screen.height = 1334;
    }

    /// <summary>Opens the game scene at level n, whose prefab holds script T and what build makes.</summary>
    public static T Level<T>(int n, Action<T> build = null) where T : BaseLevel
    {
        PlayerPrefs.FilePath = null;
        Fresh();
        Scenes.Register();
        Engine.prefabs[Scenes.LevelPath + n] = Engine.Prefab("Level_" + n, root => build?.Invoke(root.AddComponent<T>()));
        MyPlayerPrefs.SetInt("KEY_CURRENT_LEVEL", n - 1);
        SceneManager.LoadScene("GameScene");
        Player.Frames(3);
        return (T)Logic.currentLevelScript;
    }

    /// <summary>A level object at (x, y) with a w × h sprite and a box collider of its size.</summary>
    public static GameObject Obj(string name, Component parent, float x = 0, float y = 0, float w = 1, float h = 1)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent.transform);
        g.transform.position = new Vector3(x, y, 0);
        g.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D((int)(w * 100), (int)(h * 100)), new Rect(0, 0, w * 100, h * 100), new Vector2(0.5f, 0.5f), 100);
        g.AddComponent<BoxCollider2D>();
        return g;
    }

    /// <summary>Obj with the touch component T, its finished event wired to the level's handler.</summary>
    public static T With<T>(this GameObject g, BaseLevel level) where T : BaseAct
    {
        var act = g.AddComponent<T>();
        if (act is Drag) act.OnActFinishedEvent.AddListener(level.onDrag);
        else if (act is Swipe) act.OnActFinishedEvent.AddListener(level.onSwipe);
        else act.OnActFinishedEvent.AddListener(level.onTap);
        return act;
    }

    /// <summary>Runs the start's input lines.</summary>
    public static void Do(params string[] lines)
    {
        foreach (var line in lines) Player.Run(line);
    }

    public static void Tap(float x, float y) => Do($"touch {x} {y}", "lift");
    public static void Swipe(float x, float y, float dx, float dy) => Do($"touch {x} {y}", $"move {dx} {dy}", "lift");
    /// <summary>A slow drag: held past a tap before moving, so its release is no swipe.</summary>
    public static void Drag(float x, float y, float dx, float dy) => Do($"touch {x} {y}", "wait 0.3", $"move {dx} {dy}", "lift");
    public static void Hold(float x, float y, float seconds) => Do($"touch {x} {y}", $"wait {seconds}", "lift");

    public static GameLogic Logic => GameObject.Find("Canvas").GetComponent<GameLogic>();

    /// <summary>The scene object of that name, active or not.</summary>
    public static GameObject Find(string name) => Engine.SceneObjects().FirstOrDefault(g => g.name == name);
    public static bool Shown(string name) => Find(name)?.activeInHierarchy ?? false;
    public static string Text(string name) => Find(name).GetComponent<Text>()?.text ?? Find(name).GetComponent<TextMesh>().text;
    public static int Coins => MyPlayerPrefs.GetInt("KEY_COIN_COUNT");
    public static int Hearts => Logic.hearts.Count(h => h.GetComponent<Image>().sprite == Logic.heartGood);

    /// <summary>A second later: whether the finished panel shows, with the level's coin paid.</summary>
    public static bool Solved()
    {
        Do("wait 1.1");
        return Shown("FinishedPanel") && Coins == 1;
    }
}
