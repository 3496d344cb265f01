// Stand-in base for the ad SDK wrappers (GDTCom, JooMobCom, MyByteCode, MDCom, AnyThinkCom): there is no ad service here; each records the calls and a reward video "plays" at once.
using System;
using UnityEngine;

public class AdNetwork<T> where T : AdNetwork<T>, new()
{
    private static T instance;

    public Action<int, string> actionRewardCompleted;
    public int paramRewardInt;
    public string paramRewardString;

    // Host-facing: what the game asked for.
    public bool bannerShown;
    public string lastBannerCodeId;
    public int rewardShownCount;
    public string lastRewardCodeId;

    static AdNetwork()
    {
        EngineLoop.onReset += () => instance = null;
    }

    public static T GetInstance()
    {
        if (instance == null)
        {
            instance = new T();
        }
        return instance;
    }

    public void ShowBannerExpress(string codeId, string width, string height)
    {
        Debug.Log(typeof(T).Name + ": banner " + codeId + " shown");
        bannerShown = true;
        lastBannerCodeId = codeId;
    }

    public void HideBannerExpress()
    {
        bannerShown = false;
    }

    // Loads and plays a reward video, which is watched to the end at once.
    public void LoadRewardAd(string codeId)
    {
        PlayReward(codeId);
    }

    protected void PlayReward(string codeId)
    {
        Debug.Log(typeof(T).Name + ": reward video " + codeId + " played");
        rewardShownCount++;
        lastRewardCodeId = codeId;
        if (actionRewardCompleted != null)
        {
            actionRewardCompleted(paramRewardInt, paramRewardString);
        }
    }
}
