// Stand-in for the project's AnyThinkCom (TopOn) ad SDK wrapper: no ad service; see AdNetwork.
using UnityEngine;

public class AnyThinkCom : AdNetwork<AnyThinkCom>
{
    // Host-facing: what the game asked for.
    public int fullShownCount;

    private bool rewardLoaded;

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
        if (rewardLoaded)
        {
            PlayReward("");
        }
    }
}
