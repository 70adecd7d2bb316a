/*
 * Platform utilities for iOS. Each override forwards its arguments unchanged to a native entry
 * point named after it plus a trailing underscore; isNetworkAvailable_ differs only in case. All
 * real behaviour lives on the native side, and no override checks or changes what it passes or
 * returns.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using LitJson;

public class iOSPlatformUtils : BasePlatformUtils {

	/// <summary>
	/// "__Internal" binds to functions linked into the app binary itself rather than to a separate
	/// library.
	/// </summary>
	[DllImport("__Internal", EntryPoint = "ShowAlertDialog_")]
	static extern void ShowAlertDialog_(string msg,string bttext);

	public override void ShowAlertDialog(string msg,string btText) {
		ShowAlertDialog_ (msg,btText);
	}

	[DllImport("__Internal", EntryPoint = "InitAllADs_")]
	static extern void InitAllADs_();

	public override void InitAllADs() {
		InitAllADs_ ();
	}
		
	[DllImport("__Internal", EntryPoint = "ShowBannerAD_")]
	static extern void ShowBannerAD_(bool isBottom);

	public override void ShowBannerAD(bool isBottom) {
		ShowBannerAD_ (isBottom);
	}

	[DllImport("__Internal", EntryPoint = "HideBannerAD_")]
	static extern void HideBannerAD_();

	public override void HideBannerAD() {
		HideBannerAD_ ();
	}

	[DllImport("__Internal", EntryPoint = "ShowScreenAD_")]
	static extern void ShowScreenAD_();

	public override void ShowScreenAD(){
		ShowScreenAD_ ();
	}

	/// <summary>
	/// A bool return uses the default marshalling as a 4-byte value, so the native function must
	/// return a matching type.
	/// </summary>
	[DllImport("__Internal", EntryPoint = "isNetworkAvailable_")]
	static extern bool isNetworkAvailable_();
	public override bool IsNetworkAvailable() {
		return isNetworkAvailable_ ();
	}

	[DllImport("__Internal", EntryPoint = "ShowRewardAD_")]
	static extern void ShowRewardAD_();
	public override void ShowRewardAD() {
		ShowRewardAD_ ();
	}

	[DllImport("__Internal", EntryPoint = "HasRewardAD_")]
	static extern bool HasRewardAD_();
	public override bool HasRewardAD() {
		return HasRewardAD_ ();
	}

	[DllImport("__Internal", EntryPoint = "RateGame_")]
	static extern void RateGame_(string appid);
	public override void RateGame(string appid) {
		RateGame_ (appid);
	}

	[DllImport("__Internal", EntryPoint = "LoginGameCenter_")]
	static extern void LoginGameCenter_();
	public override void LoginGameCenter() {
		LoginGameCenter_ ();
	}
		
	/// <summary>
	/// The score and leaderboard id are passed through unchecked.
	/// </summary>
	[DllImport("__Internal", EntryPoint = "PostScore_")]
	static extern void PostScore_(int score,string leaderboardId);
	public override void PostScore(int score,string leaderboardId) {
		PostScore_ (score,leaderboardId);
	}

	[DllImport("__Internal", EntryPoint = "ShowLeaderboard_")]
	static extern void ShowLeaderboard_(string leaderboardId);
	public override void ShowLeaderboard(string leaderboardId) {
		ShowLeaderboard_ (leaderboardId);
	}

	/// <summary>
	/// Only the item id goes to native code, and nothing is returned here.
	/// </summary>
	[DllImport("__Internal", EntryPoint = "BuyItem_")]
	static extern void BuyItem_(string itemId);
	public override void BuyItem(string itemId) {
		BuyItem_  (itemId);
	}

	[DllImport("__Internal", EntryPoint = "RestoreItems_")]
	static extern void RestoreItems_();
	public override void RestoreItems() {
		RestoreItems_ ();
	}

	/// <summary>
	/// Takes the item list as a single string and returns nothing.
	/// </summary>
	[DllImport("__Internal", EntryPoint = "GetAllPurchasableItems_")]
	static extern void GetAllPurchasableItems_(string items);
	public override void GetAllPurchasableItems(string items) {
		GetAllPurchasableItems_ (items);
	}

	[DllImport("__Internal", EntryPoint = "ShareGame_")]
	static extern void ShareGame_(string msg,string url,string img);
	public override void ShareGame(string msg,string url, string img) {
		ShareGame_ (msg,url,img);
	}

	[DllImport("__Internal", EntryPoint = "ShowWebView_")]
	static extern void ShowWebView_(string url);
	public override void ShowWebView(string url) {
		ShowWebView_ (url);
	}

	[DllImport("__Internal", EntryPoint = "GameSartupFinished_")]
	static extern void GameSartupFinished_();
	public override void GameSartupFinished() {
		GameSartupFinished_ ();
	}
}
