/*
 * Checks the platform layer and the recommendation popup against a local HTTP server. The
 * constructor starts a listener on a free loopback port, points the game at it through
 * GAME_WEB_HOST and serves whatever bytes the tests put in files; Dispose closes the listener.
 * Tests that need another platform call On, which relaunches under that platform and records the
 * log position, so Since holds only that launch's output. Plugin and native calls are checked
 * through the text they leave in Play.Log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlatformTests : IDisposable
{
    readonly HttpListener http = new HttpListener();
    /// <summary>
    /// Maps request paths to response bodies; any path missing here gets 404.
    /// </summary>
    readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
    int mark;
    string Since => Play.Log.Substring(mark);

    /// <summary>Serves files on 127.0.0.1 and sends the game's web requests there; "/slow..." never answers.</summary>
    public PlatformTests()
    {
        // Binding port 0 lets the OS pick a free port, which is released again for HttpListener to
        // take.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string host = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        http.Prefixes.Add(host + "/");
        http.Start();
        Environment.SetEnvironmentVariable("GAME_WEB_HOST", host);
        // The loop ends when Dispose closes the listener, which makes GetContext throw into the
        // empty catch.
        Task.Run(() =>
        {
            try
            {
                while (true)
                {
                    var c = http.GetContext();
                    string path = c.Request.Url.AbsolutePath;
                    // Slow requests are never closed, so the game waits on them until its own
                    // limit runs out.
                    if (path.StartsWith("/slow")) continue;
                    if (files.TryGetValue(path, out var bytes)) c.Response.OutputStream.Write(bytes);
                    else c.Response.StatusCode = 404;
                    c.Response.Close();
                }
            }
            catch (Exception) { }
        });
    }

    public void Dispose()
    {
        http.Close();
        Environment.SetEnvironmentVariable("GAME_WEB_HOST", null);
    }

    /// <summary>A later launch on that platform (Play's launches run on this machine's).</summary>
    void On(RuntimePlatform platform)
    {
        // The first launch runs as this machine's platform; the platform and engine change only
        // for the restart that follows.
        Play.Launch();
        mark = Play.Log.Length;
        Application.platform = platform;
        Engine.Reset();
        Player.Start();
    }

    static string App(string group, string id, string image) =>
        $"{{\"group\":\"{group}\",\"androidId\":\"{id}\",\"iosId\":\"{id}\",\"androidStore\":\"store/{id}\",\"iosStore\":\"store/{id}\",\"image_cn\":\"https://img.example/{image}\",\"image_en\":\"https://img.example/{image}\"}}";

    /// <summary>The app list: this app is in group 2.</summary>
    void List(params string[] apps) => files["/myapps_v.json"] =
        Encoding.UTF8.GetBytes("{\"filters\":[],\"groups\":[" + App("2", "YOUR_APP_ID", "") + "],\"apps\":[" + string.Join(",", apps) + "]}");

    /// <summary>The second launch; frames run until the popup shows its image or is gone (under 12 s).</summary>
    static void SecondLaunch()
    {
        Play.Launch();
        Play.Relaunch();
        // Runs at most 60 rounds of 100 ms real time plus 0.1 s game time, so the real download
        // has time to finish, and stops early once the image shows or the popup is gone.
        for (int i = 0; i < 60 && Play.Find("MyRecommendAD") != null && !Play.Shown("GoToStore"); i++)
        {
            Thread.Sleep(100);
            Play.Do("wait 0.1");
        }
    }

    [Fact]
    public void RecommendShowsAnAppOfItsGroupOrGroup0AndOpensItsStore()
    {
        files["/a.png"] = new Texture2D(3, 2).EncodeToPNG();
        // Runs once with the candidate in this app's group 2 and once in group 0; the group 3 app
        // and this app itself must never be picked.
        foreach (var (group, id) in new[] { ("2", "a"), ("0", "b") })
        {
            List(App("2", "YOUR_APP_ID", "a.png"), App("3", "c", "c.png"), App(group, id, "a.png"));
            SecondLaunch();
            var image = Play.Find("GoToStore").GetComponent<Image>();
            Assert.True(image.gameObject.activeSelf);
            // The 3 × 2 PNG becomes the button's sprite at its own size.
            Assert.Equal(3, image.sprite.texture.width);
            Assert.Equal(new Vector2(3, 2), image.rectTransform.sizeDelta);
            // The shown popup survives 13 s of game time, unlike a load that fails to finish by 12
            // s.
            Play.Do("wait 13", "press GoToStore");
            Assert.Contains("OpenURL store/" + id, Play.Log);
            Assert.Null(Play.Find("MyRecommendAD"));
        }
        // Reloading the start scene in the same run must not bring the popup back.
        UnityEngine.SceneManagement.SceneManager.LoadScene("StartScene");
        Player.Frames(2);
        Assert.Null(Play.Find("MyRecommendAD")); // once a run
    }

    [Fact]
    public void RecommendClosesOnAnyFailureAfter12SecondsAndOnTheFirstLaunch()
    {
        Play.Launch();
        Assert.Null(Play.Find("MyRecommendAD"));
        SecondLaunch(); // no list
        Assert.Null(Play.Find("MyRecommendAD"));
        List(App("2", "a", "a.png"));
        // a.png is not in files yet, so the image request gets 404.
        SecondLaunch(); // no image
        Assert.Null(Play.Find("MyRecommendAD"));
        files["/a.png"] = new Texture2D(3, 2).EncodeToPNG();
        List(App("3", "c", "a.png"), App("2", "YOUR_APP_ID", "a.png"));
        // Only the group 3 app and this app itself are listed, leaving nothing to recommend.
        SecondLaunch(); // none to choose
        Assert.Null(Play.Find("MyRecommendAD"));
        // The image request hangs, so only the 12 s limit closes the popup: it is still there at
        // 11.9 s and gone by 12.1 s.
        List(App("2", "a", "slow.png"));
        Play.Relaunch();
        Play.Do("wait 11.9");
        Assert.NotNull(Play.Find("MyRecommendAD"));
        Play.Do("wait 0.2");
        Assert.Null(Play.Find("MyRecommendAD"));
    }

    [Fact]
    public void ShareHandsTheLocalizedMessageStoreAddressAndImageToThePlatform()
    {
        On(RuntimePlatform.Android);
        Play.Do("press shareGame");
        // Sharing plays the click sound, then calls the plugin with the message, a store address
        // ending in the package name, and the thumbnail file.
        Assert.Matches(@"PlayOneShot click\s+com\.commons\.unityplugin\.UtilsForUnity\.ShareGame\(Can you solve all 56 puzzles\? Try this game!, https://\S+id=com\.example\.puzzlegame, share_thumbimg\.jpg\)", Since);
    }

    [Fact]
    public void CrossPlatformStartsInOrderAndHandsBackTaskNamesAndResults()
    {
        Play.Launch();
        // Startup calls come in the order startup finished, ads, then game-center login.
        Assert.Matches(@"BasePlatformUtils\.GameSartupFinished[\s\S]*\.InitAllADs[\s\S]*\.LoginGameCenter", Play.Log);
        var cp = CrossPlatform.Instance;
        var got = new List<string>();
        cp.OnLoaddingDialogShowEvent.AddListener(() => got.Add("show"));
        cp.OnLoaddingDialogHideEvent.AddListener(() => got.Add("hide"));
        cp.OnWaittingTaskFinishedEvent.AddListener(s => got.Add("wait " + s));
        cp.OnRewardVideoCompleteEvent.AddListener(s => got.Add("reward " + s));
        cp.OnBuyItemFinishedEvent.AddListener(s => got.Add("buy " + s));
        cp.OnIAPRestoreFinishedEvent.AddListener(s => got.Add("restore " + s));
        cp.OnGetAllPurchasableItemsFinishedEvent.AddListener(s => got.Add("items " + s));
        // Each request shows and hides the loading dialog, then reports its task name (the given
        // one, or default) before its result; a purchase result has :1 appended to the item.
        cp.ShowRewardAD("forhelp");
        cp.BuyItem("coins100", "store");
        cp.RestoreItems();
        cp.GetAllPurchasableItems("a;b", "list");
        Assert.Equal(new[] { "show", "hide", "wait forhelp", "reward forhelp", "show", "hide", "wait store", "buy coins100:1",
            "show", "hide", "wait default", "restore BasePlatformUtils.RestoreItems", "show", "hide", "wait list", "items a;b" }, got);
        // On Android the dialog stays up until the platform calls back.
        On(RuntimePlatform.Android);
        CrossPlatform.Instance.BuyItem("coins100");
        Assert.True(Play.Shown("ScreenADLoaddingDialog"));
        CrossPlatform.Instance.HideLoaddingDialog("answered");
        Assert.False(Play.Shown("ScreenADLoaddingDialog"));
    }

    [Fact]
    public void AndroidSendsEveryRequestToThePluginWhichAnswersNo()
    {
        On(RuntimePlatform.Android);
        var cp = CrossPlatform.Instance;
        cp.ShowAlertDialog("hi", "ok");
        cp.HideBannerAD();
        cp.ShowScreenAD();
        cp.ShowRewardAD();
        cp.RateGame("id1");
        cp.PostScore(42, "lb");
        cp.ShowLeaderboard("lb");
        cp.BuyItem("coins");
        cp.RestoreItems();
        cp.GetAllPurchasableItems("a;b");
        cp.ShowWebView("page");
        Assert.False(cp.HasRewardAD() || cp.IsNetworkAvailable() || cp.CheckAppIsInstalledByPackgeName("app"));
        // PostScore sends 42 as 42000, and ShowBannerAD(True) comes from startup; the log
        // separates arguments with a comma and a space.
        foreach (var call in ("GameSartupFinished() InitAllADs() LoginGameCenter() ShowBannerAD(True) ShowAlertDialog(hi,ok) HideBannerAD() ShowScreenAD() " +
            "ShowRewardAD() RateGame(id1) PostScore(42000,lb) ShowLeaderboard(lb) BuyItem(coins) RestoreItems() GetAllPurchasableItems(a;b) " +
            "ShowWebView(page) HasRewardAD() IsNetworkAvailable() CheckAppIsInstalledByPackgeName(app)").Split(' '))
            Assert.Contains("com.commons.unityplugin.UtilsForUnity." + call.Replace(",", ", "), Since);
        // No call falls back to the base implementation.
        Assert.DoesNotContain("BasePlatformUtils", Since);
    }

    [Fact]
    public void IPhoneRoutesToTheNativeEntryPoints()
    {
        On(RuntimePlatform.IPhonePlayer);
        Assert.IsType<iOSPlatformUtils>(typeof(CrossPlatform).GetField("utils", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(CrossPlatform.Instance));
        Assert.Contains("at iOSPlatformUtils.GameSartupFinished_()", Since);
        // iOS entry points bind to __Internal, which does not resolve outside an iOS build, so the
        // call throws from the native stub's frame.
        var e = Assert.Throws<DllNotFoundException>(() => CrossPlatform.Instance.PostScore(42, "lb"));
        Assert.Contains("'__Internal'", e.Message);
        Assert.StartsWith("   at iOSPlatformUtils.PostScore_(", e.StackTrace);
    }

    [Fact]
    public void MyUtilsAnglesCanvasPointsAndScaledTextures()
    {
        var points = new[] { (3, 3), (1, 3), (1, 1), (3, 1), (1, 2), (2, 1) };
        // The expected values measure degrees counterclockwise from +x around (2, 2): (3, 3) gives
        // 45, (1, 2) gives 180 and (2, 1) gives 270.
        Assert.Equal(new[] { 45f, 135f, 225f, 315f, 180f, 270f }, points.Select(p => MathF.Round(MyUtils.GetAngle(new Vector2(p.Item1, p.Item2), new Vector2(2, 2)))));
        Play.Launch();
        // Under the launched camera, world point (1, -2) maps to canvas point (508.4, 400.2).
        var at = MyUtils.WorldToUGUIPosition((RectTransform)Play.Find("Canvas").transform, Camera.main, new Vector3(1, -2, 0));
        Assert.Equal(508.4, at.x, 2);
        Assert.Equal(400.2, at.y, 2);
        var source = new Texture2D(2, 2);
        Color red = new Color(1, 0, 0), green = new Color(0, 1, 0), blue = new Color(0, 0, 1);
        source.SetPixel(0, 0, red);
        source.SetPixel(1, 0, green);
        source.SetPixel(0, 1, blue);
        source.SetPixel(1, 1, Color.white);
        var scaled = MyUtils.ScaleTexture2D(source, 4, 4);
        Assert.Equal((4, 4), (scaled.width, scaled.height));
        // Scaling 2 × 2 up to 4 × 4 keeps each corner pixel's colour.
        Assert.Equal(new[] { red, green, blue, Color.white }, new[] { scaled.GetPixel(0, 0), scaled.GetPixel(3, 0), scaled.GetPixel(0, 3), scaled.GetPixel(3, 3) });
    }

    [Fact]
    public void ScaleWithResolutionScalesXByTheScreenShape()
    {
        Play.Launch();
        var usual = new GameObject("bg").AddComponent<ScaleWithResolution>();
        Play.Do("wait 0.02");
        // A taller 1125 × 2436 screen narrows x to 0.82 while y stays at 1.
        Screen.width = 1125;
        Screen.height = 2436;
        var tall = new GameObject("bg").AddComponent<ScaleWithResolution>();
        Play.Do("wait 0.02");
        Assert.Equal(1, usual.transform.localScale.x, 3);
        Assert.Equal(0.82, tall.transform.localScale.x, 2);
        Assert.Equal(1, tall.transform.localScale.y);
    }

    [Fact]
    public void SKeySavesNumberedPngsOfTheBlankScreen()
    {
        const string shot = "/Users/jdoe/Desktop/Tscreenshot";
        Directory.CreateDirectory("/Users/jdoe/Desktop");
        // count is static and keeps its value across tests, so it is reset here to make the first
        // shot number 1.
        typeof(TakeScreenShot).GetField("count", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        Play.Launch();
        Screen.width = 30;
        Screen.height = 20;
        new GameObject("ScreenShot").AddComponent<TakeScreenShot>();
        try
        {
            // Two S presses write shots 1 and 2.
            Play.Do("key S", "key S");
            var png = StbImageSharp.ImageResult.FromMemory(File.ReadAllBytes(shot + "2.png"));
            Assert.Equal((30, 20), (png.Width, png.Height));
            // The blank screen decodes to pixels made only of byte values 0 and 255.
            Assert.Equal(new byte[] { 0, 255 }, png.Data.Distinct().OrderBy(b => b));
            Assert.True(File.Exists(shot + "1.png"));
        }
        finally
        {
            File.Delete(shot + "1.png");
            File.Delete(shot + "2.png");
        }
    }
}
