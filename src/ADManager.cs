/// <summary>
/// Paces full-screen ads on top of CrossPlatform, with a remove-ads flag kept in MyPlayerPrefs that
/// blocks banners and interstitials but not explicit reward-ad requests. ShowScreenAD acts only on
/// every fourth call, and every third ad it shows becomes a reward ad when HasRewardAD reports one:
/// calls 4 and 8 show screen ads, and call 12 tries a reward ad, falling back to a screen ad.
/// ForceShowScreenAD(true) shows something on every call and tries a reward ad on every third call,
/// while false always shows a screen ad. The counters are static and held only in memory.
/// </summary>
public static class ADManager  {

    const string KEY_HAS_BUY_REMOVE_AD = "KEY_HAS_BUY_REMOVE_AD";

    private static int screenADForceShowedCount=0;
    private static int screenADShowedCount = 0;
    private static int showScreenADInvokeCount = 0;

    public static void CloseAllADForever()
    {
        MyPlayerPrefs.SetInt(KEY_HAS_BUY_REMOVE_AD, 1);
        
        CrossPlatform.Instance.HideBannerAD();
    }

    public static void HideBannerAd()
    {
        CrossPlatform.Instance.HideBannerAD();
    }

    public static void showBannerAD(bool isBottom)
    {
        if (MyPlayerPrefs.GetInt(KEY_HAS_BUY_REMOVE_AD) == 1)
        {
            return;
        }
        
        CrossPlatform.Instance.ShowBannerAD(isBottom);
    }
    public static void ForceShowScreenAD(bool isShowRewardAD)
    {
        if (MyPlayerPrefs.GetInt(KEY_HAS_BUY_REMOVE_AD) == 1)
        {
            return;
        }

        if (isShowRewardAD)
        {
            screenADForceShowedCount++;
            if (screenADForceShowedCount > 2)
            {
                screenADForceShowedCount = 0;
                if (CrossPlatform.Instance.HasRewardAD())
                {
                    CrossPlatform.Instance.ShowRewardAD();
                }
                else
                {
                    CrossPlatform.Instance.ShowScreenAD();
                }
            }
            else
            {
                CrossPlatform.Instance.ShowScreenAD();
            }
        }
        else
        {
            CrossPlatform.Instance.ShowScreenAD();
        }
    }

    public static void ShowScreenAD()
    {
        if (MyPlayerPrefs.GetInt(KEY_HAS_BUY_REMOVE_AD) == 1)
        {
            return;
        }

        showScreenADInvokeCount++;
        if (showScreenADInvokeCount > 3)
        {
            showScreenADInvokeCount = 0;
            screenADShowedCount++;
            if (screenADShowedCount > 2)
            {
                screenADShowedCount = 0;
                if (CrossPlatform.Instance.HasRewardAD())
                {
                    CrossPlatform.Instance.ShowRewardAD();
                }
                else
                {
                    CrossPlatform.Instance.ShowScreenAD();
                }
            }
            else
            {
                CrossPlatform.Instance.ShowScreenAD();
            }


        }
    }
    public static void ShowRewardAD(string taskName)
    {
        CrossPlatform.Instance.ShowRewardAD(taskName);
    }

    public static bool HasRewardAD()
    {
        return CrossPlatform.Instance.HasRewardAD();
    }
}
