/*
 * Two-step prompt: like swaps the like panel for the rate panel. dontLike and noThanks only close
 * it, so the prompt returns on later launches. rate stores KEY_HAS_RATED, opens the platform
 * rating and closes.
 */
using UnityEngine;

public class RequestRatePanel : MonoBehaviour {
	public GameObject requestLikePanel;
	public GameObject requestRatePanel;

	public void dontLike(){
		AudioManager.Instance.PlayClickSound ();
		Destroy (this.gameObject);
		Resources.UnloadUnusedAssets ();
	}

	public void like(){
		AudioManager.Instance.PlayClickSound ();
		Destroy (requestLikePanel);
		requestRatePanel.SetActive (true);
	}

	public void noThanks(){
		AudioManager.Instance.PlayClickSound ();
		Destroy (this.gameObject);
		Resources.UnloadUnusedAssets ();
	}

	public void rate(){
		AudioManager.Instance.PlayClickSound ();
		MyPlayerPrefs.SetInt (RequestRateLogic.KEY_HAS_RATED, 1);
		CrossPlatform.Instance.RateGame ("YOUR_APP_ID");
		Destroy (this.gameObject);
		Resources.UnloadUnusedAssets ();
	}
}
