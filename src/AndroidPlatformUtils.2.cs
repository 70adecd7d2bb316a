using UnityEngine;
using LitJson;

/// <summary>
/// Forwards each call to a static Java helper class via JNI, passing the current Unity activity
/// once.
/// </summary>
public class AndroidPlatformUtils : BasePlatformUtils {
	private AndroidJavaClass jcGamesGarage = null;
	private AndroidJavaObject activity = null;

	/// <summary>
	/// Lazily binds the Java class and hands it the activity on first use; later calls reuse both.
	/// Must run before any CallStatic, hence every method begins with it.
	/// </summary>
	void init() {
		if(jcGamesGarage == null) {
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			jcGamesGarage = new AndroidJavaClass ("com.renmetia.gamesgarage.MyAndroidUtils");
			// The Java side receives the activity here, before any other static call reaches it.
			jcGamesGarage.CallStatic("InitWithActivity",activity);
		}
	}

	public override void ShowAlertDialog(string msg,string btText) {
		init ();
		jcGamesGarage.CallStatic("ShowAlertDialog",msg,btText);
	}

	public override void InitAllADs() {
		init ();
		jcGamesGarage.CallStatic("InitAllADs");
	}

	public override void ShowBannerAD(bool isBottom) {
		init ();
		jcGamesGarage.CallStatic("ShowBannerAD",isBottom);
	}

	public override void HideBannerAD() {
		init ();
		jcGamesGarage.CallStatic("HideBannerAD");
	}

	public override void ShowScreenAD(){
		init ();
		jcGamesGarage.CallStatic("ShowScreenAD");
	}

	/// <summary>
	/// CallStatic&lt;bool&gt; requires the Java method to return a boolean, or JNI throws.
	/// </summary>
	public override bool IsNetworkAvailable() {
		init ();
		return jcGamesGarage.CallStatic<bool>("IsNetworkAvailable");
	}

	public override void ShowRewardAD() {
		init ();
		jcGamesGarage.CallStatic("ShowRewardAD");
	}

	public override bool HasRewardAD() {
		init ();
		return jcGamesGarage.CallStatic<bool>("HasRewardAD");
	}

	public override void RateGame(string appid) {
		init ();
		jcGamesGarage.CallStatic("RateGame",appid);
	}

	public override void LoginGameCenter() {
		init ();
		jcGamesGarage.CallStatic("LoginGameCenter");
	}
		
	public override void PostScore(int score,string leaderboardId) {
		init ();
		jcGamesGarage.CallStatic("PostScore",score,leaderboardId);
	}

	public override void ShowLeaderboard(string leaderboardId) {
		init ();
		jcGamesGarage.CallStatic("ShowLeaderboard",leaderboardId);
	}

	public override void BuyItem(string itemId) {
		init ();
		jcGamesGarage.CallStatic("BuyItem",itemId);
	}

	public override void RestoreItems() {
		init ();
		jcGamesGarage.CallStatic("RestoreItems");
	}

	public override void GetAllPurchasableItems(string items) {
		init ();
		jcGamesGarage.CallStatic("GetAllPurchasableItems",items);
	}

	public override void ShareGame(string msg,string url, string img) {
		init ();
		jcGamesGarage.CallStatic("ShareGame",msg,url,img);
	}

	public override void ShowWebView(string url) {
		init ();
		jcGamesGarage.CallStatic("ShowWebView",url);
	}

	public override void GameSartupFinished() {
		init ();
		jcGamesGarage.CallStatic("GameSartupFinished");
	}
}
