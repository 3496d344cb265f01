// Stand-in for the project's MDCom ad SDK wrapper: there is no ad service here; it records the calls and a reward video "plays" at once.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class MDCom
{
    private static MDCom instance;

    public Action<int, string> actionRewardCompleted;
    public int paramRewardInt;
    public string paramRewardString;

    // Host-facing: what the game asked for.
    public int rewardShownCount;
    public string lastRewardCodeId;

    public static MDCom GetInstance()
    {
        if (instance == null)
        {
            instance = new MDCom();
        }
        return instance;
    }

    [ModuleInitializer]
    internal static void RegisterWithEngineLoop()
    {
        EngineLoop.onReset += () => instance = null;
    }

    // Loads and plays a reward video, which is watched to the end at once.
    public void LoadRewardAd(string codeId)
    {
        Debug.Log("MDCom: reward video " + codeId + " played");
        rewardShownCount++;
        lastRewardCodeId = codeId;
        if (actionRewardCompleted != null)
        {
            actionRewardCompleted(paramRewardInt, paramRewardString);
        }
    }
}
