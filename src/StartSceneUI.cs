/*
 * Title-screen controls: on start it syncs the sound button, shows the banner and grants a
 * one-time starter balance of 20 coins. Its buttons start the game scene, open the store, toggle
 * sound, share or rate the game.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartSceneUI : MonoBehaviour {

    public Button soundButton;
	// Use this for initialization
	void Start () {
        AudioManager.Instance.UpdateSoundButton(soundButton);

        ADManager.showBannerAD(true);

        // The hasRewardCoins flag limits the grant to one time, and the grant sets the balance to
        // 20 rather than adding to it.
        if (MyPlayerPrefs.GetInt("hasRewardCoins") == 0 ){
            MyPlayerPrefs.SetInt("hasRewardCoins",1);
            MyPlayerPrefs.SetInt("KEY_COIN_COUNT",20);
        }
    }

    public void startGame(){
         AudioManager.Instance.PlayClickSound();
        // Forces a garbage collection before the game scene loads.
        System.GC.Collect();
        SceneManager.LoadScene("GameScene");
        
    }

    public void OpenStoreDialog(){
        AudioManager.Instance.PlayClickSound();
        Instantiate(Resources.Load("StoreDialog",typeof(GameObject)) as GameObject, transform);
    }

    //音量控制
    public void setMusic(){
        AudioManager.Instance.PlayClickSound();
        AudioManager.Instance.SetSound(soundButton);
    }
    //分享
    public void shareGame(){
        AudioManager.Instance.PlayClickSound();
        // Passes the localized Share_Msg text, a store page link and a thumbnail file name.
        CrossPlatform.Instance.ShareGame(Lean.Localization.LeanLocalization.GetTranslationText("Share_Msg"),"https://play.google.com/store/apps/details?id=com.example.puzzlegame","share_thumbimg.jpg");


    }
    //评分
    public void RateGame(){
        AudioManager.Instance.PlayClickSound();
        CrossPlatform.Instance.RateGame("YOUR_APP_STORE_ID");
        
    }

}
