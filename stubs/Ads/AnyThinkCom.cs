// Stand-in for the project's AnyThinkCom ad SDK wrapper: there is no ad service here; it records the calls and a reward video "plays" at once.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class AnyThinkCom
{
    private static AnyThinkCom instance;

    public Action<int, string> actionRewardCompleted;
    public int paramRewardInt;
    public string paramRewardString;

    // Host-facing: what the game asked for.
    public bool bannerShown;
    public int fullShownCount;
    public int rewardShownCount;

    private bool rewardLoaded;

    public static AnyThinkCom GetInstance()
    {
        if (instance == null)
        {
            instance = new AnyThinkCom();
        }
        return instance;
    }

    [ModuleInitializer]
    internal static void RegisterWithEngineLoop()
    {
        EngineLoop.onReset += () => instance = null;
    }

    // Loads a banner and shows it when loaded.
    public void LoadBannerAd()
    {
        Debug.Log("AnyThinkCom: banner shown");
        bannerShown = true;
    }

    public void removeBannerAd()
    {
        bannerShown = false;
    }

    // Loads a full-screen video and shows it when loaded.
    public void LoadFullAd()
    {
        Debug.Log("AnyThinkCom: full-screen video shown");
        fullShownCount++;
    }

    public bool isReady()
    {
        return rewardLoaded;
    }

    // The load finishes at once and the waiting request is shown.
    public void LoadRewardAd()
    {
        rewardLoaded = true;
        ShowRewardVideo();
    }

    // Plays the loaded video to the end at once; the next one is loaded straight after, so isReady stays true.
    public void ShowRewardVideo()
    {
        if (!rewardLoaded)
        {
            return;
        }
        Debug.Log("AnyThinkCom: reward video played");
        rewardShownCount++;
        if (actionRewardCompleted != null)
        {
            actionRewardCompleted(paramRewardInt, paramRewardString);
        }
    }
}
