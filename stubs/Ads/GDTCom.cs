// Stand-in for the project's GDTCom ad SDK wrapper: there is no ad service here; it records the calls and a reward video "plays" at once.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class GDTCom
{
    private static GDTCom instance;

    public Action<int, string> actionRewardCompleted;
    public int paramRewardInt;
    public string paramRewardString;

    // Host-facing: what the game asked for.
    public bool bannerShown;
    public string lastBannerCodeId;
    public int rewardShownCount;
    public string lastRewardCodeId;

    public static GDTCom GetInstance()
    {
        if (instance == null)
        {
            instance = new GDTCom();
        }
        return instance;
    }

    [ModuleInitializer]
    internal static void RegisterWithEngineLoop()
    {
        EngineLoop.onReset += () => instance = null;
    }

    public void ShowBannerExpress(string codeId, string width, string height)
    {
        Debug.Log("GDTCom: banner " + codeId + " shown");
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
        Debug.Log("GDTCom: reward video " + codeId + " played");
        rewardShownCount++;
        lastRewardCodeId = codeId;
        if (actionRewardCompleted != null)
        {
            actionRewardCompleted(paramRewardInt, paramRewardString);
        }
    }
}
