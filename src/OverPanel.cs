/*
 * Game-over panel that lets the player continue the current level by paying 20 coins or watching a
 * rewarded video, or opens the store when neither is possible. GameLogic.ContinueGame activates
 * checkContinuePanel and then calls initCheckContinuePanel to pick the buttons. Both ways to
 * continue end in logic.RestartGame, which reloads the saved level with full hearts, and then hide
 * this panel. The reward-video listener is attached only while the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverPanel : MonoBehaviour {

    public GameLogic logic;
    public GameObject checkContinuePanel;

    public Text msg;
    public GameObject btWatchAD;
    public GameObject btUseCoin;
    public GameObject btOpenStore;
    
    void OnEnable(){
        CrossPlatform.Instance.OnRewardVideoCompleteEvent.AddListener(OnWatchADFinished);
    }

    void OnDisable(){
        CrossPlatform.Instance.OnRewardVideoCompleteEvent.RemoveListener(OnWatchADFinished);
    }

    //初始化面板的提示
    public void initCheckContinuePanel(){
        btWatchAD.SetActive(false);
        btUseCoin.SetActive(false);
        btOpenStore.SetActive(false);

        int coinCount = MyPlayerPrefs.GetInt("KEY_COIN_COUNT");
        // Same 20-coin threshold and button choice as the hint dialog: both buttons, ad only,
        // coins only, or the store.
        if (coinCount >= 20 && ADManager.HasRewardAD()){
            msg.text = "使用20个金币或者看一个广告可以继续游戏";
            btUseCoin.SetActive(true);
            btWatchAD.SetActive(true);
        }else if(ADManager.HasRewardAD()){
            //看广告
            msg.text = "看一个广告可以继续游戏，要看广告吗？";
            btWatchAD.SetActive(true);
        }else if(coinCount >= 20){
            //使用金币
            msg.text = "使用20个金币可以继续游戏，要使用金币吗？";
            btUseCoin.SetActive(true);
        }else{
            //购买金币
            msg.text = "金币不足，请先购买足够金币！";
            btOpenStore.SetActive(true);
        }
    }
    //使用金币
    public void UseCoin(){
        AudioManager.Instance.PlayClickSound();
        
        
        int coinCount = MyPlayerPrefs.GetInt("KEY_COIN_COUNT");
        coinCount = coinCount- 20;
        MyPlayerPrefs.SetInt("KEY_COIN_COUNT",coinCount);
        logic.UpdateCoinsText();
        
        // RestartGame runs before the panels hide, so the level is reloaded with five hearts and
        // the state is already back to Playing.
        logic.RestartGame();
        checkContinuePanel.SetActive(false);
        gameObject.SetActive(false);
    }
    //看广告
    public void WatchAD(){
         AudioManager.Instance.PlayClickSound();
        
        // Only the continue panel closes now; this panel stays up until OnWatchADFinished receives
        // the forcontinue task.
        ADManager.ShowRewardAD("forcontinue");        
        checkContinuePanel.SetActive(false);
    }
    //打开商店
    public void OpenStore(){
         AudioManager.Instance.PlayClickSound();
        GameObject storeObject = Instantiate(Resources.Load("StoreDialog",typeof(GameObject)) as GameObject, transform.parent);
        StoreDialog dialog = storeObject.GetComponent<StoreDialog>();
        dialog.OnCoinsAddedEvent.AddListener(logic.UpdateCoinsText);
        checkContinuePanel.SetActive(false);
    }

    //关闭
    public void ClosCheckContinue(){
         AudioManager.Instance.PlayClickSound();
        checkContinuePanel.SetActive(false);
    }

    public void OnWatchADFinished(string taskName){
        //视屏广告中的继续
        if ("forcontinue".Equals(taskName)){
            logic.RestartGame();
            gameObject.SetActive(false);
        }
    }



}
