/*
 * Routes ads, purchases, leaderboards, sharing and web views to a platform-specific
 * BasePlatformUtils chosen in Awake, and turns results back into UnityEvents. Long-running
 * requests first show a loading dialog and record a task name, which the waiting and reward
 * callbacks hand to listeners so each caller can recognise its own result. Start reports startup,
 * initialises ads and signs in once, in that order.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Serializable, so UnityEvent&lt;string&gt; fields appear in the Inspector and keep their
/// listeners.
/// </summary>
[System.Serializable]
public class CrossPlatformEvent : UnityEvent<string>
{
}

public class CrossPlatform : MonoBehaviour
{

    private static CrossPlatform sInstance;
    public static CrossPlatform Instance
    {
        get
        {
            return sInstance;
        }
    }
    private BasePlatformUtils utils;
    private GameObject loaddingDialog;
    public UnityEvent OnLoaddingDialogShowEvent;
    public UnityEvent OnLoaddingDialogHideEvent;
    public CrossPlatformEvent OnRewardVideoCompleteEvent;
    public CrossPlatformEvent OnWaittingTaskFinishedEvent;
    public CrossPlatformEvent OnBuyItemFinishedEvent;
    public CrossPlatformEvent OnIAPRestoreFinishedEvent;
    public CrossPlatformEvent OnGetAllPurchasableItemsFinishedEvent;
    public UnityEvent OnShareGameFinishedEvent;
    /// <summary>
    /// Only one task name is held, so a second request before the first finishes overwrites it, and
    /// both results report the newer name.
    /// </summary>
    private string waittingTaskName = "default";
    void Awake()
    {
        // Set in Awake, so platform helpers and other scripts can use Instance from their own
        // Start; a later CrossPlatform replaces it.
        sInstance = this;
        if (Application.platform == RuntimePlatform.Android)
        {
            utils = new AndroidPlatformUtils();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            utils = new iOSPlatformUtils();
        }
        else
        {
            utils = new BasePlatformUtils();
        }
        // GameObject.Find sees only active objects, so the dialog must start active under this
        // exact name; it is then hidden and kept by reference, and if none is found, SetActive on
        // null throws.
        loaddingDialog = GameObject.Find("ScreenADLoaddingDialog");
        loaddingDialog.SetActive(false);
        this.gameObject.transform.localScale = Vector3.one;
    }


    void Start()
    {
        GameSartupFinished();
        InitAllADS();
        LoginGameCenter();
    }

    public void ShowAlertDialog(string msg, string bttext) {
        utils.ShowAlertDialog(msg, bttext);
    }
    public void InitAllADS()
    {
        utils.InitAllADs();
    }
    public void ShowBannerAD(bool isBottom) {
        utils.ShowBannerAD(isBottom);
    }
    public void HideBannerAD() {
        utils.HideBannerAD();
    }
    public void ShowScreenAD() {
        // Shown before the platform call because the base platform hides it synchronously inside
        // that call; the reverse order would leave it open.
        ShowLoaddingDialog();
        utils.ShowScreenAD();
    }
    public void ShowRewardAD(string taskName= "default")
    {
        // The name is stored before the platform call so that callbacks fired synchronously by the
        // base platform already see it.
        waittingTaskName = taskName;
        ShowLoaddingDialog();
        utils.ShowRewardAD();
    }
    public bool HasRewardAD() {
        return utils.HasRewardAD();
    }
    public bool IsNetworkAvailable() {
        return utils.IsNetworkAvailable();
    }
    public void RateGame(string appid) {
        utils.RateGame(appid);
    }
    public void LoginGameCenter() {
        utils.LoginGameCenter();
    }
    public void PostScore(int score, string leaderboardId) {
        utils.PostScore(score, leaderboardId);
    }
    public void ShowLeaderboard(string leaderboardId) {
        utils.ShowLeaderboard(leaderboardId);
    }
    public void BuyItem(string itemId, string taskName = "default")
    {
        waittingTaskName = taskName;
        ShowLoaddingDialog();
        utils.BuyItem(itemId);
    }
    public void RestoreItems(string taskName = "default")
    {
        waittingTaskName = taskName;
        ShowLoaddingDialog();
        utils.RestoreItems();
    }
    public void GetAllPurchasableItems(string itemIds, string taskName = "default")
    {
        waittingTaskName = taskName;
        ShowLoaddingDialog();
        utils.GetAllPurchasableItems(itemIds);
    }
    public void ShareGame(string msg, string url, string img) {
        utils.ShareGame(msg, url, img);
    }
    public void ShowWebView(string url){utils.ShowWebView(url);}
    public void GameSartupFinished() {
        utils.GameSartupFinished();
    }
    public bool CheckAppIsInstalledByPackgeName(string packgeName)
    {
        return utils.CheckAppIsInstalledByPackgeName(packgeName);
    }

    public void ShowLoaddingDialog() {
        if (loaddingDialog != null)
        {
            OnLoaddingDialogShowEvent.Invoke();
            loaddingDialog.SetActive(true);
        }
    }
    public void HideLoaddingDialog(String msg) {
        if (loaddingDialog != null)
        {
            OnLoaddingDialogHideEvent.Invoke();
            loaddingDialog.SetActive(false);
        }
    }
    public void OnWaittingTaskFinished(String msg) {
        OnWaittingTaskFinishedEvent.Invoke(waittingTaskName);
    }
    public void RewardVideoComplete(String msg) {

        OnRewardVideoCompleteEvent.Invoke(waittingTaskName);
    }
    public void OnBuyItemFinished(String msg) {
        // The purchase, restore and catalogue callbacks pass the platform message through, while
        // the reward and waiting callbacks pass the stored task name.
        OnBuyItemFinishedEvent.Invoke(msg);
    }
    public void OnRestoreItemFinished(String itemId) {
        OnIAPRestoreFinishedEvent.Invoke(itemId);
    }
    public void OnGetAllPurchasableItemsFinished(String msg) {
        OnGetAllPurchasableItemsFinishedEvent.Invoke(msg);
    }
    public void OnShareGameSuccessed() {

        OnShareGameFinishedEvent.Invoke();
    }
}
