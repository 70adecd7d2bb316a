/*
 * Drives the game through its start scene, game scene, store and ad pacing with scripted presses
 * and waits. It then checks coins, hearts, texts, saved prefs, and how often sounds and platform
 * calls appear in the log. Game loads a level directly and sets coins afterwards. Over drains
 * every heart and asks to continue. AdsReady swaps the platform helper so that a reward ad reports
 * ready, which changes which hint, continue and store buttons appear.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameFlowTests
{
    /// <summary>
    /// Reports a reward ad as ready; every other call keeps the base class's behaviour.
    /// </summary>
    class AdReady : BasePlatformUtils { public override bool HasRewardAD() => true; }
    /// <summary>
    /// Replaces the private utils field of CrossPlatform.Instance through reflection, so later ad
    /// checks reach AdReady; the instance must already exist, since setting an instance field on a
    /// null target throws.
    /// </summary>
    static void AdsReady() => typeof(CrossPlatform).GetField("utils", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(CrossPlatform.Instance, new AdReady());
    /// <summary>
    /// Counts log lines equal to line after trimming; a sound logs as PlayOneShot plus the clip's
    /// name, so Count("PlayOneShot click") counts click sounds.
    /// </summary>
    static int Count(string line) => Play.Log.Split('\n').Count(l => l.Trim() == line);
    /// <summary>
    /// Counts log lines of the form BasePlatformUtils.&lt;call&gt;; for example, Base("RateGame")
    /// counts BasePlatformUtils.RateGame.
    /// </summary>
    static int Base(string call) => Count("BasePlatformUtils." + call);
    static string Sprite(string name) => Play.Find(name).GetComponent<Image>().sprite.name;
    /// <summary>
    /// True if any scene object with that name is active in the hierarchy.
    /// </summary>
    static bool On(string name) => Engine.SceneObjects().Any(g => g.name == name && g.activeInHierarchy);
    static int Pref(string key) => MyPlayerPrefs.GetInt(key);
    /// <summary>
    /// Loads the level with tipMsg set to "Tip", then writes the coin pref, so coins are set only
    /// after the level has loaded.
    /// </summary>
    static GameLogic Game(int level = 1, int coins = 0)
    {
        Play.Level<BaseLevel>(level, l => l.tipMsg = "Tip");
        MyPlayerPrefs.SetInt("KEY_COIN_COUNT", coins);
        return Play.Logic;
    }
    /// <summary>
    /// Five wrong answers take all five hearts, and the over panel shows between 0.9 and 1.1 s
    /// later (see G3), so the 1.1 s wait lets ContinueGame be pressed on it.
    /// </summary>
    static void Over() { Play.Logic.AnswerError(5); Play.Do("wait 1.1", "press ContinueGame"); }

    // Start scene

    [Fact]
    public void S1FirstLaunchGrantsCoinsBannerAndSoundSprite()
    {
        // A first launch gives 20 free coins, shows one banner and sets the sound button to
        // sound_on.
        Play.Launch();
        Assert.Equal(20, Play.Coins);
        Assert.Equal(1, Base("ShowBannerAD"));
        Assert.Equal("sound_on", Sprite("setMusic"));
    }

    [Fact]
    public void S2SoundToggleIsSavedAndSilencesSounds()
    {
        Play.Launch();
        Play.Do("press setMusic", "press shareGame");
        Assert.Equal(1, Count("PlayOneShot click"));
        Assert.Equal("sound_off", Sprite("setMusic"));
        // The choice is saved as SoundsOpenOrClose, with 0 for off, and survives the relaunch
        // below.
        Assert.Equal(0, PlayerPrefs.GetInt("SoundsOpenOrClose"));
        Play.Relaunch();
        Assert.Equal("sound_off", Sprite("setMusic"));
        // With sound still off, the click count still reads 1 after these presses, while the
        // button goes back to sound_on.
        Play.Do("press RateGame", "press setMusic", "press RateGame");
        Assert.Equal(1, Count("PlayOneShot click"));
        Assert.Equal("sound_on", Sprite("setMusic"));
    }

    [Fact]
    public void S4RateAsksThePlatform()
    {
        Play.Launch();
        Play.Do("press RateGame");
        Assert.Equal(1, Base("RateGame"));
    }

    [Fact]
    public void S5RatePromptOnThirdLaunchLikeThenRate()
    {
        // No like prompt on the second launch; it first appears on the third, and liking it leads
        // to the rate panel.
        Play.Launch();
        Play.Relaunch();
        Assert.False(Play.Shown("RequestLikePanel"));
        Play.Relaunch();
        Play.Do("press like");
        Assert.True(Play.Shown("RequestRatePanel"));
        Play.Do("press rate");
        Assert.Equal(1, Base("RateGame"));
        Assert.Null(Play.Find("RequesRatePanel(Clone)"));
    }

    [Fact]
    public void S7GlobalObjectsMadeOnceAcrossScenes()
    {
        Play.Launch();
        var audio = AudioManager.Instance;
        // Going to the game and back to the start must reuse the same AudioManager and leave
        // exactly one AudioManager, CrossPlatform and LeanTouch object.
        Play.Do("press startGame", "wait 0.1", "press PauseGame", "press CloseGame", "wait 0.1");
        Assert.Same(audio, AudioManager.Instance);
        foreach (var name in new[] { "AudioManager", "CrossPlatform", "LeanTouch" })
            Assert.Single(Engine.SceneObjects(), g => g.name == name);
    }

    [Fact]
    public void S8StartButtonLoadsTheGame()
    {
        Play.Launch();
        Play.Do("press startGame", "wait 0.1");
        Assert.True(Play.Shown("TopBar"));
        Assert.False(Play.Shown("startGame"));
    }

    // Game scene

    [Fact]
    public void G1SavedLevelLoadsWithHeartsAndTexts()
    {
        Play.Launch();
        // The saved level is zero-based: 4 loads Level_5, shown as "5"; the 20 coins are the
        // first-launch gift.
        MyPlayerPrefs.SetInt("KEY_CURRENT_LEVEL", 4);
        Play.Do("press startGame", "wait 0.1");
        Assert.IsType<Level_5>(Play.Logic.currentLevelScript);
        Assert.Equal(("5", "20", 5), (Play.Text("LevelText"), Play.Text("CoinText"), Play.Hearts));
    }

    [Fact]
    public void G2RightAnswerPaysAndShowsFinishedPanel()
    {
        Game().AnswerCorrect("Done");
        // A right answer at once pays one coin and plays one correct sound; the finished panel,
        // carrying the message passed in, appears between 0.9 and 1.1 s later.
        Assert.Equal((1, "1", 1), (Play.Coins, Play.Text("CoinText"), Count("PlayOneShot correct")));
        Play.Do("wait 0.9");
        Assert.False(Play.Shown("FinishedPanel"));
        Play.Do("wait 0.2");
        Assert.Equal("Done", Play.Text("FinishedMessage"));
        Assert.True(Play.Shown("FinishedPanel"));
    }

    [Fact]
    public void G3WrongAnswersCostHeartsThenOverPanel()
    {
        // One wrong answer takes one heart (5 to 4); four more reach 0, and the over panel follows
        // after about a second, together with one banner.
        Game().AnswerError(1);
        Assert.Equal((4, 1), (Play.Hearts, Count("PlayOneShot error")));
        Play.Logic.AnswerError(4);
        Play.Do("wait 0.9");
        Assert.False(Play.Shown("OverPanel"));
        Play.Do("wait 0.2");
        Assert.True(Play.Shown("OverPanel"));
        Assert.Equal(1, Base("ShowBannerAD"));
    }

    [Fact]
    public void G4NextLevelSavesAndPostsBestScore()
    {
        Game().AnswerCorrect("");
        Play.Do("wait 1.1", "press NextLevel");
        // After level 1, the level pref becomes 1 (zero-based, shown as "2"), and the best score
        // of 1 is posted once.
        Assert.Equal(("2", 1, 1), (Play.Text("LevelText"), Pref("KEY_CURRENT_LEVEL"), Pref("KEY_BEST_SCORE")));
        Assert.Equal(1, Base("PostScore"));
        Assert.False(Play.Shown("FinishedPanel"));
    }

    [Fact]
    public void G5RestartAndGoBackThreeLevels()
    {
        // Restart refills hearts to 5 on the same level and leaves one Level_5 clone; going back
        // from level 5 drops three levels to level 2 (pref 1).
        Game(5).AnswerError(2);
        Play.Do("press PauseGame", "press RestartGame", "wait 0.1");
        Assert.Equal((5, "5", false), (Play.Hearts, Play.Text("LevelText"), Play.Shown("PausePanel")));
        Assert.Single(Engine.SceneObjects(), g => g.name == "Level_5(Clone)");
        Play.Do("press PauseGame", "press GoBackGame", "wait 0.1");
        Assert.Equal(("2", 1), (Play.Text("LevelText"), Pref("KEY_CURRENT_LEVEL")));
        Assert.IsType<Level_2>(Play.Logic.currentLevelScript);
    }

    [Fact]
    public void G6PauseShowsPanelResumeHidesIt()
    {
        Game();
        Play.Do("press PauseGame");
        Assert.True(Play.Shown("PausePanel"));
        Play.Do("press ResumeGame");
        Assert.False(Play.Shown("PausePanel"));
    }

    [Fact]
    public void G7HintForCoinsOrStoreWhenShort()
    {
        Game(1, 20);
        // A hint costs all 20 coins and puts the level's tipMsg into AnswerText; with 0 coins
        // left, the coin button is hidden and OpenStore swaps the help dialog for the store.
        Play.Do("press HelpGame", "press UseCoinForHelp");
        Assert.Equal(("Tip", 0, "0"), (Play.Text("AnswerText"), Play.Coins, Play.Text("CoinText")));
        Play.Do("press CloseHelpPanel", "press HelpGame");
        Assert.False(Play.Shown("UseCoinForHelp"));
        Play.Do("press OpenStore");
        Assert.False(Play.Shown("GetHelpDialog"));
        Assert.True(Play.Shown("StoreDialog(Clone)"));
    }

    [Fact]
    public void G8ContinueForCoinsRestartsWithFullHearts()
    {
        // Continuing for coins costs 20 (25 to 5) and restores five hearts; at the next game over,
        // 5 coins are too few, and OpenStore opens the store.
        Game(3, 25);
        Over();
        Play.Do("press UseCoin", "wait 0.1");
        Assert.Equal((5, 5, false), (Play.Coins, Play.Hearts, Play.Shown("OverPanel")));
        Over();
        Play.Do("press OpenStore");
        Assert.True(Play.Shown("StoreDialog(Clone)"));
    }

    [Fact]
    public void G9CloseGameReturnsToStartWithPacedAd()
    {
        Play.Launch();
        // No screen ad shows on the first three returns to the start scene, and one shows after
        // the fourth, matching A1's pacing.
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(0, Base("ShowScreenAD"));
            Play.Do("press startGame", "wait 0.1", "press PauseGame", "press CloseGame", "wait 0.1");
            Assert.True(Play.Shown("startGame"));
        }
        Assert.Equal(1, Base("ShowScreenAD"));
    }

    [Fact]
    public void G10ShareButtonClicks()
    {
        Game();
        Play.Do("press ShareGame");
        Assert.Equal(1, Count("PlayOneShot click"));
    }

    // Store and ads

    [Fact]
    public void T1StoreBuysCoinsShowsResultAndCloses()
    {
        Play.Launch();
        // A 100-coin buy on top of the 20 first-launch coins gives 120; the result message hides
        // again within 2.1 s, and the video button stays hidden here.
        Play.Do("press OpenStoreDialog", "press BuyItem100Coins");
        Assert.Equal(120, Play.Coins);
        Assert.True(Play.Shown("ResultMsg"));
        Assert.False(Play.Shown("WatchVideoGetCoins"));
        Play.Do("wait 2.1");
        Assert.False(Play.Shown("ResultMsg"));
        Play.Do("press CloseStoreDialog");
        Assert.Null(Play.Find("StoreDialog(Clone)"));
    }

    [Fact]
    public void A1ScreenAdEveryFourthCall()
    {
        Play.Launch();
        // Three calls show nothing; the fourth shows the first screen ad.
        for (int i = 0; i < 3; i++) ADManager.ShowScreenAD();
        Assert.Equal(0, Base("ShowScreenAD"));
        ADManager.ShowScreenAD();
        Assert.Equal(1, Base("ShowScreenAD"));
    }

    // Rules

    [Fact]
    public void FirstLaunchCoinsOnlyOnce()
    {
        Play.Launch();
        // Coins set after the first launch are not topped up again on relaunch.
        MyPlayerPrefs.SetInt("KEY_COIN_COUNT", 3);
        Play.Relaunch();
        Assert.Equal(3, Play.Coins);
    }

    [Fact]
    public void RatePromptOnLaunches3And9ThenEvery9thUntilRated()
    {
        Play.Launch();
        var shown = new System.Collections.Generic.List<int>();
        // Across 36 launches the like prompt comes on launches 3 and 9 and then every ninth. At 18
        // the player dislikes and declines; at 27 the player likes and rates; after rating, launch
        // 36 brings no prompt.
        for (int n = 1; n <= 36; n++)
        {
            if (n > 1) Play.Relaunch();
            if (!Play.Shown("RequestLikePanel")) continue;
            shown.Add(n);
            Play.Do(n == 27 ? "press like" : n == 18 ? "press dontLike" : "press like", n == 27 ? "press rate" : "press noThanks");
            Assert.Null(Play.Find("RequesRatePanel(Clone)"));
        }
        Assert.Equal(new[] { 3, 9, 18, 27 }, shown);
    }

    [Fact]
    public void HeartsClampAtNoneAndOverPanelComesOnce()
    {
        // Errors of 3 and then 9 take hearts to 0 and not below; a further error 0.5 s later
        // starts no second over panel and no second banner.
        Game().AnswerError(3);
        Play.Logic.AnswerError(9);
        Play.Do("wait 0.5");
        Play.Logic.AnswerError(1);
        Play.Do("wait 1.1");
        Assert.Equal((0, true), (Play.Hearts, Play.Shown("OverPanel")));
        Assert.Equal(1, Base("ShowBannerAD"));
    }

    [Fact]
    public void RightAnswerPaysOnceAndHeartsClampWithOneOverPanel()
    {
        // A second right answer on the same level pays nothing more; the rest repeats the
        // heart-clamp check on a fresh level.
        Game().AnswerCorrect("");
        Play.Logic.AnswerCorrect("");
        Assert.Equal(1, Play.Coins);
        Game().AnswerError(3);
        Play.Logic.AnswerError(9);
        Play.Do("wait 0.5");
        Play.Logic.AnswerError(1);
        Play.Do("wait 1.1");
        Assert.Equal((0, true, 1), (Play.Hearts, Play.Shown("OverPanel"), Base("ShowBannerAD")));
    }

    [Fact]
    public void NextLevelPostsOnlyANewBestAndStopsAtTheLast()
    {
        Game(3).AnswerCorrect("");
        // The best score is raised to 3 before NextLevel, so finishing level 3 is no new best and
        // nothing is posted; level 4 then posts 4. On level 58, NextLevel shows the coming-soon
        // panel and keeps the pref at 57, and ResetGame goes back to level 1 with pref 0.
        MyPlayerPrefs.SetInt("KEY_BEST_SCORE", 3);
        Play.Do("wait 1.1", "press NextLevel");
        Assert.Equal((0, 3), (Base("PostScore"), Pref("KEY_BEST_SCORE")));
        Play.Logic.AnswerCorrect("");
        Play.Do("wait 1.1", "press NextLevel");
        Assert.Equal((1, 4), (Base("PostScore"), Pref("KEY_BEST_SCORE")));
        Game(58).AnswerCorrect("");
        Play.Do("wait 1.1", "press NextLevel");
        Assert.Equal((true, 57), (Play.Shown("CommingSoonPanel"), Pref("KEY_CURRENT_LEVEL")));
        Play.Do("press ResetGame", "wait 0.1");
        Assert.Equal(("1", 0, false), (Play.Text("LevelText"), Pref("KEY_CURRENT_LEVEL"), Play.Shown("CommingSoonPanel")));
        Assert.IsType<Level_1>(Play.Logic.currentLevelScript);
    }

    [Fact]
    public void GoingBackStopsAtLevelOne()
    {
        Game(2);
        // Going back from level 2 stops at level 1 (pref 0), even when asked twice.
        Play.Do("press PauseGame", "press GoBackGame", "press PauseGame", "press GoBackGame");
        Assert.Equal(("1", 0), (Play.Text("LevelText"), Pref("KEY_CURRENT_LEVEL")));
    }

    [Fact]
    public void StoreGives100And700AndAWatchedVideo20()
    {
        Game();
        // From 0 coins, the store's two packs give 800; WatchVideoGetCoins called directly pays 20
        // with no ready ad, while its button is pressed only after AdsReady, for 840.
        Play.Do("press GetCoins", "press BuyItem100Coins", "press BuyItem700Coins");
        Assert.Equal("800", Play.Text("CoinText"));
        Play.Find("StoreDialog(Clone)").GetComponent<StoreDialog>().WatchVideoGetCoins();
        Assert.Equal(("820", "成功获得20个金币"), (Play.Text("CoinText"), Play.Text("ResultMsgText")));
        Play.Do("press CloseStoreDialog");
        AdsReady();
        Play.Do("press GetCoins", "press WatchVideoGetCoins");
        Assert.Equal("840", Play.Text("CoinText"));
    }

    [Fact]
    public void HintAndContinueButtonsByCoinsAndReadyAd()
    {
        // Each case is coins and whether a reward ad is ready: the coin option shows at 20 coins
        // or more, the ad option when an ad is ready, and the store only when neither, so (19,
        // false) shows only the store. The continue panel keeps the same rule, and watching an ad
        // there restores five hearts.
        foreach (var (coins, ad) in new[] { (20, true), (0, true), (20, false), (19, false) })
        {
            Game(1, coins);
            if (ad) AdsReady();
            var want = (coins >= 20, ad, coins < 20 && !ad);
            Play.Do("press HelpGame");
            Assert.Equal(want, (On("UseCoinForHelp"), On("LookADForHelp"), On("OpenStore")));
            Play.Do("press LookADForHelp", "press CloseHelpPanel");
            Assert.Equal(ad ? "Tip" : "", Play.Text("AnswerText"));
            Over();
            Assert.Equal(want, (On("UseCoin"), On("WatchAD"), On("OpenStore")));
            Play.Do("press WatchAD", "wait 0.1");
            Assert.Equal(ad, !Play.Shown("OverPanel") && Play.Hearts == 5);
        }
    }

    [Fact]
    public void AdPacingForcedAdsAndRemoveAdsFlag()
    {
        Play.Launch();
        // With no ready reward ad, 12 requests give three screen ads, one every fourth; with one
        // ready, 12 more give two screen ads and one reward ad. Four forced calls add three screen
        // ads and one reward ad. After CloseAllADForever no screen, forced or banner ad is shown,
        // and the one banner is the launch banner.
        for (int i = 0; i < 12; i++) ADManager.ShowScreenAD();
        Assert.Equal(3, Base("ShowScreenAD"));
        AdsReady();
        for (int i = 0; i < 12; i++) ADManager.ShowScreenAD();
        Assert.Equal((5, 1), (Base("ShowScreenAD"), Base("ShowRewardAD")));
        for (int i = 0; i < 3; i++) ADManager.ForceShowScreenAD(true);
        ADManager.ForceShowScreenAD(false);
        Assert.Equal((8, 2), (Base("ShowScreenAD"), Base("ShowRewardAD")));
        ADManager.CloseAllADForever();
        for (int i = 0; i < 4; i++) ADManager.ShowScreenAD();
        ADManager.ForceShowScreenAD(false);
        ADManager.showBannerAD(true);
        Assert.Equal((8, 1), (Base("ShowScreenAD"), Base("ShowBannerAD")));
    }
}
