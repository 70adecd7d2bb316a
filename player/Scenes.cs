/*
 * Builds the game's Unity side in code and hands it to the Engine host. Register makes the global
 * objects once, stores the two scene builders for SceneManager.LoadScene to run, and registers the
 * store, rate and level prefabs for Resources.Load. Each scene builder first calls Common for a
 * camera and an InitGlobalObject carrying the globals, then Canvas for the UI root. It then makes
 * buttons with Press, each bound to a method of a component made earlier in the same builder.
 * Prefab bodies run inside Engine.Prefab, which keeps their objects out of the scene.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Unity's part of the game: the start and game scenes with just the objects that the scripts look
/// up or bind, the global objects, and the prefabs (StoreDialog, RequesRatePanel, one per level).
/// Buttons are named after the method they call. Art is blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Level prefabs are keyed as this prefix plus the level number, for example Levels/Level_7.
    /// BuildGameScene passes the same prefix to GameLogic.levelPath, so both sides use one key only
    /// through this constant.
    /// </summary>
    public const string LevelPath = "Levels/Level_";
    public const int LevelCount = 58;
    /// <summary>The panels that cover the whole screen while shown: a touch on one is over the UI.</summary>
    public static readonly string[] Panels = { "PausePanel", "FinishedPanel", "OverPanel", "GetHelpDialog", "CommingSoonPanel", "StoreDialog(Clone)", "RequesRatePanel(Clone)" };
    /// <summary>
    /// Filled on the first Register and reused afterwards. These prefabs are not put in
    /// Engine.prefabs, so the InitGlobalObject that Common makes is the only way they reach a
    /// scene.
    /// </summary>
    static GameObject[] globals;

    /// <summary>Registers both scenes and every prefab with the engine.</summary>
    public static void Register()
    {
        globals ??= new[] { AudioManagerPrefab(), CrossPlatformPrefab(), Engine.Prefab("LeanTouch", g => g.AddComponent<Lean.Touch.LeanTouch>()) };
        // Only the builder is stored. Engine runs it at the end of the frame in which
        // SceneManager.LoadScene names the scene, after destroying every root object not kept on
        // load.
        Engine.scenes["StartScene"] = BuildStartScene;
        Engine.scenes["GameScene"] = BuildGameScene;
        // Engine.Clone names a copy of this prefab StoreDialog(Clone), which is the name listed in
        // Panels. Renaming the prefab would stop touches on the open store from counting as over
        // the UI.
        Engine.prefabs["StoreDialog"] = StoreDialogPrefab();
        Engine.prefabs["RequesRatePanel"] = RatePanelPrefab();
        for (int n = 1; n <= LevelCount; n++)
        {
            // The assembly-qualified name looks up class Level_n in the Game assembly. When a
            // level has no class of its own, for example no Level_58, its prefab gets a plain
            // BaseLevel instead.
            var script = Type.GetType("Level_" + n + ", Game") ?? typeof(BaseLevel);
            Engine.prefabs[LevelPath + n] = Engine.Prefab("Level_" + n, g => g.AddComponent(script));
        }
    }

    /// <summary>
    /// A 100 by 100 texture at 100 pixels per unit gives a sprite one world unit square, pivoted at
    /// its center. Player's show prints the name; an unnamed sprite would print as image 100x100.
    /// </summary>
    public static Sprite Blank(string name)
    {
        var sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100);
        sprite.name = name;
        return sprite;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Every object made here gets a RectTransform. SetParent with false keeps the new object's
    /// local values. Activation is set last, so passing active false leaves the object and
    /// everything later added under it hidden until code shows it.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        var g = new GameObject(name, typeof(RectTransform));
        if (parent != null) g.transform.SetParent(parent, false);
        g.SetActive(active);
        return g;
    }

    static Text Label(string name, Transform parent) => Make(name, parent).AddComponent<Text>();

    /// <summary>
    /// The listener is bound at once, so the component that owns the action must already exist. The
    /// Image gives the button something to show, and Player's press finds it by this name.
    /// </summary>
    static GameObject Press(string name, Transform parent, UnityAction action, bool active = true)
    {
        var g = Make(name, parent, active);
        g.AddComponent<Image>();
        g.AddComponent<Button>().onClick.AddListener(action);
        return g;
    }

    static GameObject AudioManagerPrefab() => Engine.Prefab("AudioManager", g =>
    {
        Make("SoundSource", g.transform).AddComponent<AudioSource>();
        var audio = g.AddComponent<AudioManager>();
        audio.clickSound = Clip("click");
        audio.soundNormalImage = Blank("sound_on");
        audio.soundDisableImage = Blank("sound_off");
    });

    static GameObject CrossPlatformPrefab() => Engine.Prefab("CrossPlatform", g =>
    {
        Make("ScreenADLoaddingDialog", g.transform);
        g.AddComponent<CrossPlatform>();
    });

    /// <summary>
    /// The camera and InitGlobalObject are plain roots without a RectTransform, and the camera sits
    /// at z -5. InitGlobalObject receives the array made once in Register.
    /// </summary>
    static void Common()
    {
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -5);
        camera.AddComponent<Camera>();
        new GameObject("InitGlobalObject").AddComponent<InitGlobalObject>().objectPrefabs = globals;
    }

    static Transform Canvas()
    {
        var canvas = Make("Canvas", null);
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        Make("PlaceHolder", canvas.transform);
        return canvas.transform;
    }

    static void BuildStartScene()
    {
        Common();
        Lean.Localization.LeanLocalization.AddPhrase("English", "Share_Msg", "Can you solve all 56 puzzles? Try this game!");
        var canvas = Canvas();
        var ui = canvas.gameObject.AddComponent<StartSceneUI>();
        Press("startGame", canvas, ui.startGame);
        Press("OpenStoreDialog", canvas, ui.OpenStoreDialog);
        ui.soundButton = Press("setMusic", canvas, ui.setMusic).GetComponent<Button>();
        Press("shareGame", canvas, ui.shareGame);
        Press("RateGame", canvas, ui.RateGame);
        new GameObject("RequestRateLogic").AddComponent<RequestRateLogic>().canvas = canvas;
        var ad = Make("MyRecommendAD", canvas).AddComponent<MyRecommendAD>();
        ad.loaddingIcon = Make("LoaddingIcon", ad.transform).transform;
        ad.appPreview = Press("GoToStore", ad.transform, ad.GoToStore, false).GetComponent<Image>();
        Press("Close", ad.transform, ad.Close);
    }

    static void BuildGameScene()
    {
        Common();
        var canvas = Canvas();
        // GameLogic is added before any button, because the Press calls below bind its methods or
        // those of panel components it points to.
        var logic = canvas.gameObject.AddComponent<GameLogic>();
        logic.levelPath = LevelPath;
        logic.totalLevelCount = LevelCount;
        logic.heartGood = Blank("heart_good");
        logic.heartBad = Blank("heart_bad");
        logic.errorSound = Clip("error");
        logic.CorrectSound = Clip("correct");
        logic.bg = new GameObject("bg").transform;

        var top = Make("TopBar", canvas);
        logic.topBar = (RectTransform)top.transform;
        logic.coinText = Label("CoinText", top.transform);
        logic.levelText = Label("LevelText", top.transform);
        logic.hearts = new GameObject[5];
        // Makes five hearts named Heart1 to Heart5. The assignment in parentheses stores each
        // object in the array before its Image is added.
        for (int i = 0; i < 5; i++) (logic.hearts[i] = Make("Heart" + (i + 1), top.transform)).AddComponent<Image>();
        Press("PauseGame", top.transform, logic.PauseGame);
        Press("HelpGame", top.transform, logic.HelpGame);
        Press("GetCoins", top.transform, logic.GetCoins);
        Press("ShareGame", top.transform, logic.ShareGame);

        // Each panel starts hidden. Its name is in Panels, so while one is shown Player marks
        // every touch as over the UI.
        logic.pausePanel = Make("PausePanel", canvas, false);
        Press("ResumeGame", logic.pausePanel.transform, logic.ResumeGame);
        Press("RestartGame", logic.pausePanel.transform, logic.RestartGame);
        Press("GoBackGame", logic.pausePanel.transform, logic.GoBackGame);
        // A second CloseGame button lives in OverPanel. Player's press clicks the first active
        // button of a name in scene order, so with both panels shown this one is clicked;
        // OpenStore is likewise shared by two panels.
        Press("CloseGame", logic.pausePanel.transform, logic.CloseGame);

        logic.finishedPanel = Make("FinishedPanel", canvas, false);
        logic.finishedMessage = Label("FinishedMessage", logic.finishedPanel.transform);
        Press("NextLevel", logic.finishedPanel.transform, logic.NextLevel);

        logic.overPanel = Make("OverPanel", canvas, false);
        var over = logic.overPanel.AddComponent<OverPanel>();
        over.logic = logic;
        Press("ContinueGame", logic.overPanel.transform, logic.ContinueGame);
        Press("CloseGame", logic.overPanel.transform, logic.CloseGame);
        // One hidden object serves as both GameLogic.CheckContinuePanel and
        // OverPanel.checkContinuePanel, and holds the message and the three ways to continue.
        logic.CheckContinuePanel = over.checkContinuePanel = Make("CheckContinuePanel", logic.overPanel.transform, false);
        var check = over.checkContinuePanel.transform;
        over.msg = Label("ContinueMsg", check);
        over.btWatchAD = Press("WatchAD", check, over.WatchAD);
        over.btUseCoin = Press("UseCoin", check, over.UseCoin);
        over.btOpenStore = Press("OpenStore", check, over.OpenStore);
        Press("ClosCheckContinue", check, over.ClosCheckContinue);

        logic.getHelpPanel = Make("GetHelpDialog", canvas, false);
        var help = logic.getHelpPanel.AddComponent<GetHelpDialog>();
        help.logic = logic;
        help.CheckPanel = Make("CheckPanel", help.transform);
        help.msg = Label("HelpMsg", help.CheckPanel.transform);
        help.btUseCoin = Press("UseCoinForHelp", help.CheckPanel.transform, help.UseCoinForHelp);
        help.btWatchVideo = Press("LookADForHelp", help.CheckPanel.transform, help.LookADForHelp);
        help.btBuyCoins = Press("OpenStore", help.CheckPanel.transform, help.OpenStore);
        help.AnswerPanel = Make("AnswerPanel", help.transform, false);
        help.answerText = Label("AnswerText", help.AnswerPanel.transform);
        Press("CloseHelpPanel", help.transform, help.CloseHelpPanel);

        logic.CommingSoonPanel = Make("CommingSoonPanel", canvas, false);
        Press("ResetGame", logic.CommingSoonPanel.transform, logic.ResetGame);
    }

    /// <summary>
    /// These listeners target this prefab's StoreDialog. Engine.Clone rewires listeners whose
    /// target lies inside the original, so a copy's buttons call the copy's component. The video
    /// button and result message start hidden.
    /// </summary>
    static GameObject StoreDialogPrefab() => Engine.Prefab("StoreDialog", g =>
    {
        var store = g.AddComponent<StoreDialog>();
        store.ResultMsg = Make("ResultMsg", g.transform, false);
        store.ResultMsgText = Label("ResultMsgText", store.ResultMsg.transform);
        Press("BuyItem100Coins", g.transform, store.BuyItem100Coins);
        Press("BuyItem700Coins", g.transform, store.BuyItem700Coins);
        store.btWatchAD = Press("WatchVideoGetCoins", g.transform, store.WatchVideoGetCoins, false);
        Press("CloseStoreDialog", g.transform, store.CloseStoreDialog);
    });

    static GameObject RatePanelPrefab() => Engine.Prefab("RequesRatePanel", g =>
    {
        var panel = g.AddComponent<RequestRatePanel>();
        panel.requestLikePanel = Make("RequestLikePanel", g.transform);
        Press("like", panel.requestLikePanel.transform, panel.like);
        Press("dontLike", panel.requestLikePanel.transform, panel.dontLike);
        panel.requestRatePanel = Make("RequestRatePanel", g.transform, false);
        Press("rate", panel.requestRatePanel.transform, panel.rate);
        Press("noThanks", panel.requestRatePanel.transform, panel.noThanks);
    });
}
