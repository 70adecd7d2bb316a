using System;
using UnityEngine;

/// <summary>
/// Default platform layer, used when the app runs on neither Android nor iOS: it logs each call
/// and, for the flows that open a loading dialog, answers at once as if the platform had succeeded.
/// Subclasses override the virtual methods, while the non-virtual helpers at the bottom pass
/// results to CrossPlatform.Instance, which CrossPlatform.Awake must already have set.
/// </summary>
public class BasePlatformUtils
{
    public virtual void ShowAlertDialog(string msg, string btText) {
        Debug.Log("BasePlatformUtils.ShowAlertDialog");
    }
    public virtual void InitAllADs() {
        Debug.Log("BasePlatformUtils.InitAllADs");
    }
    public virtual void ShowBannerAD(bool isBottom) {
        Debug.Log("BasePlatformUtils.ShowBannerAD");
    }
    public virtual void HideBannerAD() {
        Debug.Log("BasePlatformUtils.HideBannerAD");
    }
    public virtual void ShowScreenAD() {
        Debug.Log("BasePlatformUtils.ShowScreenAD");
        // Hides the dialog that CrossPlatform.ShowScreenAD has just opened, as if the ad had
        // closed.
        HideLoaddingDialog("BasePlatformUtils.ShowScreenAD");
    }
    public virtual bool IsNetworkAvailable() {
        Debug.Log("BasePlatformUtils.isNetworkAvailable");
        return true;
    }
    public virtual void ShowRewardAD()
    {
        Debug.Log("BasePlatformUtils.ShowRewardAD");
        HideLoaddingDialog("BasePlatformUtils.ShowRewardAD");
        // Follows the order of a finished video: hide the dialog, end the waiting task, then grant
        // the reward; both callbacks carry CrossPlatform's stored task name, not the text passed
        // here.
        OnWaittingTaskFinished("BasePlatformUtils.ShowRewardAD");
        RewardVideoComplete("BasePlatformUtils.ShowRewardAD");
    }
    public virtual bool HasRewardAD()
    {
        Debug.Log("BasePlatformUtils.HasRewardAD");
        // Always false here, so ADManager's reward-ad turns fall back to ShowScreenAD on these
        // platforms.
        return false;
    }
    public virtual void RateGame(string appid) {
        Debug.Log("BasePlatformUtils.RateGame");
    }
    public virtual void LoginGameCenter() {
        Debug.Log("BasePlatformUtils.LoginGameCenter");
    }
    public virtual void PostScore(int score, string leaderboardId) {
        Debug.Log("BasePlatformUtils.PostScore");
    }
    public virtual void ShowLeaderboard(string leaderboardId) {
        Debug.Log("BasePlatformUtils.ShowLeaderboard");
    }
    public virtual void BuyItem(string itemId) {
        Debug.Log("BasePlatformUtils.BuyItem");
        HideLoaddingDialog("BasePlatformUtils.BuyItem");
        OnWaittingTaskFinished("BasePlatformUtils.BuyItem");
        // Reports success as the item id plus ":1", so a request for "coins" reports "coins:1".
        OnBuyItemFinished(itemId+":1");
    }
    public virtual void RestoreItems()
    {
        Debug.Log("BasePlatformUtils.RestoreItems");
        HideLoaddingDialog("BasePlatformUtils.RestoreItems");
        OnWaittingTaskFinished("BasePlatformUtils.RestoreItems");
        // The restore listeners receive this method-name text where an item id would go.
        OnRestoreItemFinished("BasePlatformUtils.RestoreItems");
    }
    public virtual void GetAllPurchasableItems(string items)
    {
        Debug.Log("BasePlatformUtils.GetAllPurchasableItems");
        HideLoaddingDialog("BasePlatformUtils.GetAllPurchasableItems");
        OnWaittingTaskFinished("BasePlatformUtils.GetAllPurchasableItems");
        // Echoes the requested id list back unchanged as the result.
        OnGetAllPurchasableItemsFinished(items);
    }
    public virtual void ShareGame(string msg, string url, string img) {
        Debug.Log("BasePlatformUtils.ShareGame");
    }
    public virtual void ShowWebView(string url) {
        Debug.Log("BasePlatformUtils.ShowWebView");
    }
    public virtual void GameSartupFinished() {
        Debug.Log("BasePlatformUtils.GameSartupFinished");
    }

    public virtual bool CheckAppIsInstalledByPackgeName(string packgeName)
    {
        Debug.Log("BasePlatformUtils.CheckAppIsInstalledByPackgeName");
        // No app is ever reported as installed here.
        return false;
    }

    /// <summary>
    /// CrossPlatform shows the dialog only if its dialog object was found in Awake.
    /// </summary>
    public void ShowLoaddingDialog() {
        CrossPlatform.Instance.ShowLoaddingDialog();
        Debug.Log("BasePlatformUtils.ShowLoaddingDialog");
    }
    public void HideLoaddingDialog(String msg) {
        // CrossPlatform.HideLoaddingDialog ignores msg, so it only names the caller.
        CrossPlatform.Instance.HideLoaddingDialog(msg);
        Debug.Log("BasePlatformUtils.HideLoaddingDialog");
    }
    public void OnWaittingTaskFinished(String msg) {
        CrossPlatform.Instance.OnWaittingTaskFinished(msg);
        Debug.Log("BasePlatformUtils.OnWaittingTaskFinished");
    }
    public void RewardVideoComplete(String msg) {
        CrossPlatform.Instance.RewardVideoComplete(msg);
        Debug.Log("BasePlatformUtils.RewardVideoComplete");
    }
    public void OnBuyItemFinished(String msg) {
        CrossPlatform.Instance.OnBuyItemFinished(msg);
        Debug.Log("BasePlatformUtils.OnBuyItemFinished");
    }
    public void OnRestoreItemFinished(String msg) {
        CrossPlatform.Instance.OnRestoreItemFinished(msg);
        Debug.Log("BasePlatformUtils.OnRestoreItemFinished");
    }
    public void OnGetAllPurchasableItemsFinished(String msg) {
        CrossPlatform.Instance.OnGetAllPurchasableItemsFinished(msg);
        Debug.Log("BasePlatformUtils.OnGetAllPurchasableItemsFinished");
    }

}
