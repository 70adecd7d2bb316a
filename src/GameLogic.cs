/*
 * Runs one play session: it reads the saved level index and coin count, loads the matching level
 * prefab from Resources, and tracks five hearts that wrong answers remove. AnswerCorrect and
 * AnswerError receive answer outcomes and move the shared TheGame state to Finished or GameOver,
 * which also stops a panel from being shown twice. Button handlers advance, rewind or restart by
 * saving a new level index, destroying the current level object and calling init again. init does
 * not remove the old level itself, so the destroy must come first or two levels would be on screen
 * at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameLogic : MonoBehaviour {

    //体力
    public Sprite heartGood;
    public Sprite heartBad;

    /// <summary>
    /// Remaining hearts, from 0 to 5; init resets it to 5 and AnswerError clamps it at 0.
    /// </summary>
    private int currentHeartCount = 5;
    //面板
    public GameObject pausePanel; //手动暂停面板
    public GameObject overPanel;    //体力为0 结束
    public GameObject finishedPanel;
    
    public GameObject CheckContinuePanel;
    public GameObject getHelpPanel;//提示 使用广告或者金币
    public GameObject CommingSoonPanel;
    public Text coinText;
    public Text levelText;
    public Text finishedMessage;
    public int totalLevelCount = 50;
    public GameObject[] hearts;
    /// <summary>
    /// Zero-based index; both the prefab name and the level number shown to the player use index +
    /// 1.
    /// </summary>
    private int currentLevelIndex = 0; //当前索引

    private GameObject currentLevel; //当前加载的关卡
    public BaseLevel currentLevelScript; //当前加载的关卡脚本

    /// <summary>
    /// Resource path prefix; init appends the one-based level number, so index 0 loads levelPath +
    /// "1".
    /// </summary>
    public string levelPath;
    public AudioClip errorSound;
    public AudioClip CorrectSound;

    public Transform bg;
    public RectTransform topBar;
    public GameObject SharePanel;
    public GameObject GamePanel;
    public RectTransform sharePanelBg;
    public Image img;
    void Start () {
        
        ADManager.HideBannerAd();
        
        // Height over width; a 1080x2160 portrait screen gives 2.0, so tall screens get a larger
        // camera size, a scaled background and a top bar moved lower.
        float ratio = Screen.height*1.0f/(Screen.width*1.0f);
        if (ratio >=2){
            Camera.main.orthographicSize = 7.69f;
            bg.localScale = new Vector3(2.3f,2.3f,1);
            topBar.anchoredPosition = new Vector2(topBar.anchoredPosition.x,-170);
        }
        init();
	}
    public void init(){
        

        pausePanel.SetActive(false);
        overPanel.SetActive(false);
        finishedPanel.SetActive(false);
        ADManager.HideBannerAd();

        coinText.text = MyPlayerPrefs.GetInt("KEY_COIN_COUNT").ToString();

        currentLevelIndex = MyPlayerPrefs.GetInt("KEY_CURRENT_LEVEL");        
        levelText.text = (currentLevelIndex+1).ToString();   

        currentHeartCount = 5;
        
        // Frees assets left unreferenced by a previously destroyed level before the next one is
        // loaded.
        Resources.UnloadUnusedAssets();
        //加载当前关卡
        currentLevel = Instantiate(Resources.Load(levelPath+(currentLevelIndex+1),typeof(GameObject))) as GameObject;    
        currentLevelScript = currentLevel.GetComponent<BaseLevel>();
        updateHeartDisplay();        
        // Setting Playing last reopens AnswerCorrect and AnswerError after a Finished or GameOver
        // state.
        TheGame.Instance.CurrentState = GameState.Playing;
    }

    void updateHeartDisplay(){
        // Slots 0 to currentHeartCount-1 show a good heart and the rest a bad one; with 3 hearts
        // left, slots 3 and 4 turn bad. hearts must hold at least five entries.
        for (int i =0;i < 5;i++){
            if (i > currentHeartCount-1){            
                hearts[i].GetComponent<Image>().sprite = heartBad;
            }else{
                hearts[i].GetComponent<Image>().sprite = heartGood;
            }
        }
    }

    public void AnswerCorrect(string msg){
        // Because of the Finished check, further correct answers in the same level give no more
        // coins or sounds.
        if (TheGame.Instance.CurrentState != GameState.Finished){
            TheGame.Instance.CurrentState = GameState.Finished;
            finishedMessage.text = msg;

            AudioManager.Instance.PlaySound(CorrectSound);

            //增加金币
            int coinCount = MyPlayerPrefs.GetInt("KEY_COIN_COUNT");
            // Each solved level adds one coin to the saved total.
            coinCount+=1;
            MyPlayerPrefs.SetInt("KEY_COIN_COUNT",coinCount);
            UpdateCoinsText();
            
            StartCoroutine(showFinishedPanel());           

        }

        
    }

    IEnumerator showFinishedPanel(){
        yield return new WaitForSeconds(1);
        finishedPanel.SetActive(true);

    }

    public void AnswerError(int count){
        //扣除启动
        AudioManager.Instance.PlaySound(errorSound);
        // count may be larger than the hearts left; 1 heart and a count of 2 give -1, which is
        // clamped to 0.
        currentHeartCount-=count;
        if (currentHeartCount < 0){
            currentHeartCount =0;
        }
        updateHeartDisplay();

        // The GameOver check keeps later errors from scheduling another over panel. Invoke finds
        // showOverPanel by name one second later, so renaming that method breaks the call.
        if (currentHeartCount == 0 && TheGame.Instance.CurrentState != GameState.GameOver){
            TheGame.Instance.CurrentState = GameState.GameOver;
            Invoke("showOverPanel",1);
        }
    }

    void showOverPanel(){
        overPanel.SetActive(true);
        ADManager.showBannerAD(true);
    }


    //---------------以下为按钮事件
    //暂停
    public void PauseGame(){
        AudioManager.Instance.PlayClickSound();
        ADManager.showBannerAD(true);
        pausePanel.SetActive(true);
       
        
    }
    //取消遮罩
    public void ResumeGame(){
        AudioManager.Instance.PlayClickSound();
        ADManager.HideBannerAd();
        pausePanel.SetActive(false);        
    }
    //提示 广告或者金币
    public void HelpGame(){
        AudioManager.Instance.PlayClickSound();
        getHelpPanel.SetActive(true);
    }

    public void GetCoins(){
        AudioManager.Instance.PlayClickSound();

        // The store prefab is parented to this object and refreshes the coin label through
        // OnCoinsAddedEvent.
        GameObject storeObject = Instantiate(Resources.Load("StoreDialog",typeof(GameObject)) as GameObject, transform);
        StoreDialog dialog = storeObject.GetComponent<StoreDialog>();
        dialog.OnCoinsAddedEvent.AddListener(UpdateCoinsText);
    }
    //关闭游戏
    public void CloseGame(){
        AudioManager.Instance.PlayClickSound();
        // The scene switch finishes on a later frame, so the ad call below still runs.
        SceneManager.LoadScene("StartScene");
        ADManager.ShowScreenAD();
        
    }
    //继续 广告或者金币
    public void ContinueGame(){
        AudioManager.Instance.PlayClickSound();
        CheckContinuePanel.SetActive(true);
        // Fills the continue panel's message and buttons from the current coin total and from
        // whether a reward ad is ready.
        overPanel.GetComponent<OverPanel>().initCheckContinuePanel();
        
    }
    //重玩
    public void RestartGame(){
       
        // Reloads the same saved index with full hearts.
        Destroy(currentLevel); 
        init();
        ADManager.ForceShowScreenAD(true);
    }

     //退回3关
    public void GoBackGame(){
        AudioManager.Instance.PlayClickSound();
        // Steps back three levels with a floor of 0, so from index 1 it goes to 0.
        currentLevelIndex        -=3;
        if (currentLevelIndex < 0){
            currentLevelIndex =0;
        }
        MyPlayerPrefs.SetInt("KEY_CURRENT_LEVEL",currentLevelIndex);
        Destroy(currentLevel); 
        init();
    }
    //下一关
    public void NextLevel(){
        AudioManager.Instance.PlayClickSound();

        // At the last index (49 when there are 50 levels) the coming-soon panel opens and nothing
        // is saved.
        if (currentLevelIndex >= totalLevelCount-1){ 
            CommingSoonPanel.SetActive(true);
            return;
        }
        currentLevelIndex++;
        MyPlayerPrefs.SetInt("KEY_CURRENT_LEVEL",currentLevelIndex);   
        // The best score stores the highest index reached, and only a new high is posted to the
        // leaderboard.
        int bestScore = MyPlayerPrefs.GetInt("KEY_BEST_SCORE");
        if (currentLevelIndex > bestScore){
            MyPlayerPrefs.SetInt("KEY_BEST_SCORE",currentLevelIndex);
            CrossPlatform.Instance.PostScore(currentLevelIndex,"YOUR_LEADERBOARD_ID");
        }
        Destroy(currentLevel); 
        init();  
              
        TheGame.Instance.CurrentState = GameState.Playing;        
        
    }

    public void UpdateCoinsText(){
        coinText.text = MyPlayerPrefs.GetInt("KEY_COIN_COUNT").ToString();
        
    }

    //即将到来---------------------
    public void ResetGame(){
        AudioManager.Instance.PlayClickSound();
        CommingSoonPanel.SetActive(false);
        // Returns to the first level; RestartGame then destroys the current level and reloads from
        // the saved index 0.
        currentLevelIndex        = 0;
        MyPlayerPrefs.SetInt("KEY_CURRENT_LEVEL",currentLevelIndex);
        RestartGame();
    }

    public void ShareGame(){
        AudioManager.Instance.PlayClickSound();
    }

   

}
