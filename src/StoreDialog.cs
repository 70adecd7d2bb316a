/*
 * Runs a coin store dialog. While enabled, it listens for the platform's purchase and
 * rewarded-video callbacks, shows a banner ad, and reveals the watch-ad button if a reward ad is
 * available. Button handlers start a purchase or an ad through CrossPlatform. The matching
 * callback adds coins to the saved KEY_COIN_COUNT, raises OnCoinsAddedEvent and shows a result
 * message for two seconds. Disabling removes the subscriptions and hides the banner and button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public class StoreDialog : MonoBehaviour
{

    /// <summary>
    /// Raised after each coin grant. OnDisable clears its listeners, so subscribers must add them
    /// again each time the dialog is enabled.
    /// </summary>
    public UnityEvent OnCoinsAddedEvent;

    public GameObject ResultMsg;
    public Text ResultMsgText;


    public GameObject btWatchAD;
    void OnEnable()
    {
        CrossPlatform.Instance.OnBuyItemFinishedEvent.AddListener(OnBuyItemFinished);
        CrossPlatform.Instance.OnRewardVideoCompleteEvent.AddListener(OnWatchVideoFinished);

        ADManager.showBannerAD(true);
        if (ADManager.HasRewardAD())
        {
            btWatchAD.SetActive(true);
        }
    }

    void OnDisable()
    {
        CrossPlatform.Instance.OnBuyItemFinishedEvent.RemoveListener(OnBuyItemFinished);
        CrossPlatform.Instance.OnRewardVideoCompleteEvent.RemoveListener(OnWatchVideoFinished);
        OnCoinsAddedEvent.RemoveAllListeners();
        ADManager.HideBannerAd();
        // Hidden on disable so that OnEnable shows it again only when HasRewardAD reports an ad.
        btWatchAD.SetActive(false);
    }


    public void CloseStoreDialog()
    {
        AudioManager.Instance.PlayClickSound();
        // Destroying the object triggers OnDisable, which removes the platform listeners before
        // the dialog goes away.
        Destroy(gameObject);
        Resources.UnloadUnusedAssets();
    }

    public void BuyItem100Coins()
    {
        AudioManager.Instance.PlayClickSound();
        CrossPlatform.Instance.BuyItem("com.vellabex.game.brainmecrazy.100coins", "");
    }

    public void BuyItem700Coins()
    {
        AudioManager.Instance.PlayClickSound();
        CrossPlatform.Instance.BuyItem("com.vellabex.game.brainmecrazy.700coins", "");
    }

    public void WatchVideoGetCoins()
    {
        AudioManager.Instance.PlayClickSound();
        CrossPlatform.Instance.ShowRewardAD("default");

    }

    /// <summary>
    /// Adds a flat 20 coins whatever taskName is, so a stored 50 becomes 70.
    /// </summary>
    public void OnWatchVideoFinished(string taskName)
    {
        var count = MyPlayerPrefs.GetInt("KEY_COIN_COUNT");
        count += 20;
        MyPlayerPrefs.SetInt("KEY_COIN_COUNT", count);

        OnCoinsAddedEvent.Invoke();

        // Stopping any earlier hide coroutine keeps it from closing this new message early.
        StopAllCoroutines();
        ResultMsg.SetActive(true);
        ResultMsgText.text = "成功获得20个金币";
        StartCoroutine(HideResultMsg());
    }

    public IEnumerator HideResultMsg()
    {
        yield return new WaitForSeconds(2);
        ResultMsg.SetActive(false);
    }

    public void OnBuyItemFinished(string itemId)
    {
        // Expects "productId:status". Only status 1 credits coins: the 700-coin ID with ":1" adds
        // 700, and any other status or ID does nothing.
        var itemSp = itemId.Split(':');
        if ("com.vellabex.game.brainmecrazy.100coins".Equals(itemSp[0]) && int.Parse(itemSp[1]) == 1)
        {

            var count = MyPlayerPrefs.GetInt("KEY_COIN_COUNT");
            count += 100;
            MyPlayerPrefs.SetInt("KEY_COIN_COUNT", count);

            OnCoinsAddedEvent.Invoke();

            StopAllCoroutines();
            ResultMsg.SetActive(true);
            ResultMsgText.text = "成功获得100个金币";
            StartCoroutine(HideResultMsg());


        }
        else if ("com.vellabex.game.brainmecrazy.700coins".Equals(itemSp[0]) && int.Parse(itemSp[1]) == 1)
        {

            var count = MyPlayerPrefs.GetInt("KEY_COIN_COUNT");
            count += 700;
            MyPlayerPrefs.SetInt("KEY_COIN_COUNT", count);

            OnCoinsAddedEvent.Invoke();

            StopAllCoroutines();
            ResultMsg.SetActive(true);
            ResultMsgText.text = "成功获得700个金币";
            StartCoroutine(HideResultMsg());

        }
    }



}
