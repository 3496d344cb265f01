// Stand-in for the project's MyByteCode ad SDK wrapper: no ad service; see AdNetwork.
using UnityEngine;

public class MyByteCode : AdNetwork<MyByteCode>
{
    // Host-facing: what the game asked for.
    public int fullShownCount;
    public string lastFullCodeId;

    // Loads and shows a full-screen video.
    public void LoadFullScreenVideoAd(string codeId)
    {
        Debug.Log("MyByteCode: full-screen video " + codeId + " shown");
        fullShownCount++;
        lastFullCodeId = codeId;
    }
}
