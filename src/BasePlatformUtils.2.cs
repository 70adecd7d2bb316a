using LitJson;

/// <summary>
/// Default behaviour for every platform: network reports available, reward ads report absent, and
/// all other calls do nothing.
/// </summary>
public abstract class BasePlatformUtils {
	/// <summary>
	/// The only abstract member, so every platform must decide how alerts appear.
	/// </summary>
	public abstract void ShowAlertDialog(string msg,string btText);

	public virtual void InitAllADs() {
	}

	public virtual void ShowBannerAD(bool isBottom) {
	}

	public virtual void HideBannerAD() {
	}

	public virtual void ShowScreenAD(){
	}

	/// <summary>
	/// Returns true so code gated on connectivity still runs where no native check exists.
	/// </summary>
	public virtual bool IsNetworkAvailable() {
		return true;
	}

	public virtual void ShowRewardAD() {
	}

	/// <summary>
	/// Returns false so no reward flow starts where no ad can be shown.
	/// </summary>
	public virtual bool HasRewardAD() {
		return false;
	}

	public virtual void RateGame(string appid) {
	}

	public virtual void LoginGameCenter() {
	}

	public virtual void PostScore(int score,string leaderboardId) {
	}

	public virtual void ShowLeaderboard(string leaderboardId) {
	}

	public virtual void BuyItem(string itemId) {
	}

	public virtual void RestoreItems() {
	}

	public virtual void GetAllPurchasableItems(string items) {
	}

	public virtual void ShareGame(string msg,string url, string img) {
	}

	public virtual void ShowWebView(string url) {
	}

	public virtual void GameSartupFinished() {
	}
}
