/*
 * Offers a hint for the current level in return for 20 coins or a rewarded video, and picks which
 * buttons to show each time the dialog is enabled. When the player pays, the choice panel is
 * swapped for an answer panel that shows the level script's tipMsg. While enabled it shows the
 * banner and listens for reward-video completion, and it undoes both on disable.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetHelpDialog : MonoBehaviour {
    public GameLogic logic;

    public Text msg;

    public GameObject btUseCoin;
    public GameObject btWatchVideo;
    public GameObject btBuyCoins;

    public Text answerText;
    public GameObject CheckPanel;
    public GameObject AnswerPanel;


    void OnEnable(){
        CheckPanel.SetActive(true);
        AnswerPanel.SetActive(false);
        btWatchVideo.SetActive(false);
        btUseCoin.SetActive(false);
        btBuyCoins.SetActive(false);
        // With at least 20 coins and a reward ad ready, both options show; otherwise only the one
        // that is available, or the buy-coins button when neither is.
        int coinCount = MyPlayerPrefs.GetInt("KEY_COIN_COUNT");
        if (coinCount >= 20 && ADManager.HasRewardAD()){
            msg.text = "你可以花20个金币或者看一个广告获得一次帮助";
            btUseCoin.SetActive(true);
            btWatchVideo.SetActive(true);
        }else if(ADManager.HasRewardAD()){
            //看广告
            msg.text = "看一个广告获得一次帮助，要看广告吗？";
            btWatchVideo.SetActive(true);
        }else if(coinCount >= 20){
            //使用金币
            msg.text = "花费20个金币获得帮助，要使用金币吗？";
            btUseCoin.SetActive(true);
        }else{
            //购买金币
            msg.text = "金币不足，请先购买足够金币！";
            btBuyCoins.SetActive(true);
        }
        ADManager.showBannerAD(true);
        // Paired with RemoveListener in OnDisable, so opening the dialog again does not stack
        // listeners.
        CrossPlatform.Instance.OnRewardVideoCompleteEvent.AddListener(OnWatchVideoFinished);
    }
    void OnDisable(){
        ADManager.HideBannerAd();        
        CrossPlatform.Instance.OnRewardVideoCompleteEvent.RemoveListener(OnWatchVideoFinished);
    }

    public void LookADForHelp(){
        AudioManager.Instance.PlayClickSound();
        CrossPlatform.Instance.ShowRewardAD("default");
    }
    public void UseCoinForHelp(){
        AudioManager.Instance.PlayClickSound();
        int coinCount = MyPlayerPrefs.GetInt("KEY_COIN_COUNT");
        // No balance check is made here; the button is shown only when OnEnable saw at least 20
        // coins.
        coinCount = coinCount- 20;
        MyPlayerPrefs.SetInt("KEY_COIN_COUNT",coinCount);
        logic.UpdateCoinsText();

        CheckPanel.SetActive(false);
        AnswerPanel.SetActive(true);

        answerText.text = logic.currentLevelScript.tipMsg;
    }

    //提示不够金币打开商店
    public void OpenStore(){
        AudioManager.Instance.PlayClickSound();
        // Hiding this dialog first also runs OnDisable, which removes the video listener. The
        // store is created beside it and refreshes the coin label when coins are added.
        gameObject.SetActive(false);
        GameObject storeObject = Instantiate(Resources.Load("StoreDialog",typeof(GameObject)) as GameObject, transform.parent);
        StoreDialog dialog = storeObject.GetComponent<StoreDialog>();
        dialog.OnCoinsAddedEvent.AddListener(logic.UpdateCoinsText);
    }

    //关闭当前提示
    public void CloseHelpPanel(){
        AudioManager.Instance.PlayClickSound();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the hint for any completed reward video, whatever its task name.
    /// </summary>
    public void OnWatchVideoFinished(string taskName){
                
            CheckPanel.SetActive(false);
            AnswerPanel.SetActive(true);

            answerText.text = logic.currentLevelScript.tipMsg;
    }


}
