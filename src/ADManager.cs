/*
 * Routes the game's ad requests to one of several ad wrapper singletons, but only after two checks
 * that skip ads when SettingsData reports ads off or a debug build. When the bUseTopOnSDK config
 * flag is true, AnyThinkCom handles banners, full-screen and rewarded ads. Otherwise the network
 * is drawn by weight from ConfigManager, and its ad unit ID is read from Config. Each weighted
 * draw is also written to a static field of an Android Java class. The last banner type drawn is
 * kept in sBannerType, so HideBanner reaches the same wrapper that ShowBanner used.
 */
using System;
using UnityEngine;

public class ADManager
{
    private static string logName = "ADManager";
    /// <summary>
    /// The TYPE_ values match the keys returned by ConfigManager's weighted draws; ConfigEntity
    /// falls back to 1, which here selects the default wrapper branches.
    /// </summary>
    public static int TYPE_CSJ = 1;
    public static int TYPE_GDT = 2;
    public static int TYPE_JOOMOB = 3;
    public static int TYPE_MD = 4;

    public ADManager()
    {
    }

    /// <summary>
    /// Stays -1 until ShowBanner draws a type; -1, 1 and 4 all reach the MyByteCode branches in
    /// ShowBanner and HideBanner. It is not updated on the bUseTopOnSDK path.
    /// </summary>
    private static int sBannerType = -1;

    //显示底部常驻Banner
    public static void ShowBanner()
    {
        if (!SettingsData.IsOpenAD()) return;
        if (SettingsData.IsDebug()) return;

        if (Config.GetConfig(Config.bUseTopOnSDK, false))
        {
            AnyThinkCom.GetInstance().LoadBannerAd();
            return;
        }

        // A fresh weighted draw on every call, so repeated calls can switch networks.
        sBannerType = GetBottomBannerType();
        // The csj ID is the default and is kept for every type other than TYPE_GDT and
        // TYPE_JOOMOB.
        string codeId = Config.GetConfig(Config.csjBannerID, "");

        if (sBannerType == ADManager.TYPE_GDT)
        {
            codeId = Config.GetConfig(Config.gdtBannerID, "");
            GDTCom.GetInstance().ShowBannerExpress(codeId, "600", "0");
        }
        else if (sBannerType == ADManager.TYPE_JOOMOB)
        {
            codeId = Config.GetConfig(Config.joomobBannerID, "");
            JooMobCom.GetInstance().ShowBannerExpress(codeId, "600", "0");
        }
        else
        {
            MyByteCode.GetInstance().ShowBannerExpress(codeId, "600", "0");
        }
    }

    //隐藏底部常驻Banner
    public static void HideBanner()
    {
        if (!SettingsData.IsOpenAD()) return;
        if (SettingsData.IsDebug()) return;

        if (Config.GetConfig(Config.bUseTopOnSDK, false))
        {
            AnyThinkCom.GetInstance().removeBannerAd();
            return;
        }

        // Uses the type from the latest ShowBanner rather than drawing again.
        if (sBannerType == ADManager.TYPE_GDT)
        {
            GDTCom.GetInstance().HideBannerExpress();
        }
        else if (sBannerType == ADManager.TYPE_JOOMOB)
        {
            JooMobCom.GetInstance().HideBannerExpress();
        }
        else
        {
            MyByteCode.GetInstance().HideBannerExpress();
        }
    }

    //显示ShowInteraction插屏
    public static void ShowInteraction()
    {
        if (!SettingsData.IsOpenAD()) return;
        if (SettingsData.IsDebug()) return;

        MyByteCode.GetInstance().HideBannerExpress();
    }

    //显示全屏广告
    public static void ShowFullVideo()
    {
        if (!SettingsData.IsOpenAD()) return;
        if (SettingsData.IsDebug()) return;

        if (Config.GetConfig(Config.bUseTopOnSDK, false))
        {
            AnyThinkCom.GetInstance().LoadFullAd();
            return;
        }

        Debug.Log(logName + ":ShowFullVideo");
        MyByteCode.GetInstance().LoadFullScreenVideoAd(Config.GetConfig(Config.csjFullID, ""));
        Debug.Log(logName + ":ShowFullVideo End");
    }

    public static void ShowRewardVideo(string codeId, int type, string strParam, System.Action<int, string> act)
    {
        // Drawn before the checks below, so the type is pushed to Java even when no ad will be
        // shown.
        int rewardType = GetRewardType();

        // With ads off or in debug the callback runs at once with the caller's arguments, so the
        // reward is granted without an ad.
        if (!SettingsData.IsOpenAD())
        {
            if (act != null)
                act(type, strParam);
            return;
        }
        if (SettingsData.IsDebug())
        {
            if (act != null)
                act(type, strParam);
            return;
        }

        if (Config.GetConfig(Config.bUseTopOnSDK, false))
        {
            // The callback and its two arguments are set on the wrapper before the show or load
            // call that uses them.
            AnyThinkCom.GetInstance().actionRewardCompleted = act;
            AnyThinkCom.GetInstance().paramRewardInt = type;
            AnyThinkCom.GetInstance().paramRewardString = strParam;
            // A loaded ad is shown directly; otherwise a load is started.
            if (AnyThinkCom.GetInstance().isReady())
            {
                AnyThinkCom.GetInstance().ShowRewardVideo();
            }
            else
            {
                AnyThinkCom.GetInstance().LoadRewardAd();
            }
            return;
        }

        string rewardId = Config.GetConfig(Config.csjRewardID, "");
        if (rewardType == ADManager.TYPE_GDT)
        {
            rewardId = Config.GetConfig(Config.gdtRewardID, "");

            Debug.Log(logName + ":ShowRewardVideo codeId:" + rewardId);
            GDTCom.GetInstance().actionRewardCompleted = act;
            GDTCom.GetInstance().paramRewardInt = type;
            GDTCom.GetInstance().paramRewardString = strParam;
            GDTCom.GetInstance().LoadRewardAd(rewardId);
        }
        else if (rewardType == ADManager.TYPE_JOOMOB)
        {
            rewardId = Config.GetConfig(Config.joomobRewardID, "");

            Debug.Log(logName + ":ShowRewardVideo codeId:" + rewardId);
            JooMobCom.GetInstance().actionRewardCompleted = act;
            JooMobCom.GetInstance().paramRewardInt = type;
            JooMobCom.GetInstance().paramRewardString = strParam;
            JooMobCom.GetInstance().LoadRewardAd(rewardId);
        }
        else if (rewardType == ADManager.TYPE_MD)
        {
            Debug.Log(logName + ":ShowRewardVideo codeId empty");
            MDCom.GetInstance().actionRewardCompleted = act;
            MDCom.GetInstance().paramRewardInt = type;
            MDCom.GetInstance().paramRewardString = strParam;
            // MDCom is given an empty ad unit ID; no Config key is read for this type.
            MDCom.GetInstance().LoadRewardAd("");
        }
        else
        {
            Debug.Log(logName + ":ShowRewardVideo codeId:" + rewardId);
            MyByteCode.GetInstance().actionRewardCompleted = act;
            MyByteCode.GetInstance().paramRewardInt = type;
            MyByteCode.GetInstance().paramRewardString = strParam;
            MyByteCode.GetInstance().LoadRewardAd(rewardId);
        }
        Debug.Log(logName + ":ShowRewardVideo End");
    }

    /// <summary>
    /// Writes the chosen key into the static int field "type" of the named Java class through
    /// Unity's Android bridge.
    /// </summary>
    public static void SetFutureTypeJava(int _type)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.pelviza.future.FutureManager");
        javaClass.SetStatic<int>("type", _type);
    }

    //底下Banner的类型
    public static int GetBottomBannerType()
    {
        int type = ConfigManager.getInstance().getBannerKeyByWeight();
        SetFutureTypeJava(type);
        return type;
    }

    //激励视频广告类型
    public static int GetRewardType()
    {
        int type = ConfigManager.getInstance().getRewardKeyByWeight();
        SetFutureTypeJava(type);
        return type;
    }
}
