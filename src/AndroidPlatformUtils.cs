/*
 * Forwards each platform request to static methods of a Java class through AndroidJavaClass,
 * passing arguments straight across and returning the Java result for the boolean queries. Every
 * call opens and disposes its own class handle, so nothing is cached between calls. Unlike the
 * base class, none of these overrides hides the loading dialog or reports completion, so those
 * steps depend on later calls into CrossPlatform's hide and finish methods.
 */
using UnityEngine;

public class AndroidPlatformUtils : BasePlatformUtils
{
    public override void ShowAlertDialog(string msg, string btText) {
        // Each CallStatic string must match the Java method name exactly, spelling included, or
        // the call throws at run time.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("ShowAlertDialog",msg,btText);
        }
    }
    /// <summary>
    /// CrossPlatform.Start calls this right after GameSartupFinished and before LoginGameCenter.
    /// </summary>
    public override void InitAllADs()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("InitAllADs");
        }
    }
    public override void ShowBannerAD(bool isBottom) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("ShowBannerAD",isBottom);
        }
    }
    public override void HideBannerAD()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("HideBannerAD");
        }
    }
    public override void ShowScreenAD() {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("ShowScreenAD");
        }
    }
    public override bool IsNetworkAvailable() {
        bool result = false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            // The result is read inside the using block, before the class handle is disposed.
            result = jc.CallStatic<bool>("IsNetworkAvailable");
        }
        return result;
    }
    /// <summary>
    /// Takes no task name, because CrossPlatform stores it before calling here.
    /// </summary>
    public override void ShowRewardAD() {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("ShowRewardAD");
        }
    }
    public override bool HasRewardAD() {
        bool result = false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            result = jc.CallStatic<bool>("HasRewardAD");
        }
        return result;
    }
    public override void RateGame(string appid) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("RateGame",appid);
        }
    }
    public override void LoginGameCenter() {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("LoginGameCenter");
        }
    }
    public override void PostScore(int score, string leaderboardId) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            // The score is multiplied by 1000 before posting, so 42 is sent as 42000; scores above
            // 2147483 overflow int and wrap around.
            jc.CallStatic("PostScore",score*1000,leaderboardId);
        }
    }
    public override void ShowLeaderboard(string leaderboardId) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("ShowLeaderboard",leaderboardId);
        }
    }
    public override void BuyItem(string itemId)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("BuyItem",itemId);
        }
    }
    public override void RestoreItems()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("RestoreItems");
        }
    }
    public override void GetAllPurchasableItems(string items)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("GetAllPurchasableItems", items);
        }
    }
    public override void ShareGame(string msg, string url, string img) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("ShareGame", msg,url,img);
        }
    }

    public override void ShowWebView(string url)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("ShowWebView", url);
        }
    }
    public override void GameSartupFinished() {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            jc.CallStatic("GameSartupFinished");
        }
    }

    public override bool CheckAppIsInstalledByPackgeName(string packgeName)
    {
        bool result = false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.commons.unityplugin.UtilsForUnity"))
        {
            result= jc.CallStatic<bool>("CheckAppIsInstalledByPackgeName",packgeName);
        }
        return result;
    }


}
