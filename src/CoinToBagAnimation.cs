/*
 * Spawns a coin prefab under the scene's "Canvas" object and points its GoldAddAni2 from
 * transStart to transTargetBag. The bag pulses once per coin that lands, and actionCompelete runs
 * after the last coin.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class CoinToBagAnimation : MonoBehaviour
{
    public GameObject prefabCoins;
    public Transform transStart;
    public Transform transTargetBag;
    public Action actionCompelete;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void StartAnimation()
    {
        // The fields below are set right after Instantiate, before the prefab's Start runs and
        // calls Play, so Play sees them.
        GameObject uiParent = GameObject.Find("Canvas");
        GameObject gameObjectWithStartPos = Instantiate(prefabCoins, uiParent.transform);
        var goldAnimation = gameObjectWithStartPos.GetComponent<GoldAddAni2>();
        goldAnimation.transStart = transStart;
        goldAnimation.transTarget = transTargetBag;
        goldAnimation.actionOneGoldCompelete = ActionBagHandle;
        goldAnimation.action = () =>
        {
            Debug.Log("播放完毕");
            if (actionCompelete != null)
                actionCompelete();
        };
    }

    public void ActionBagHandle()
    {
        // Shrinks the bag to 0.8 over 0.1 s and then snaps it back to scale 1.
        LeanTween.scale(transTargetBag as RectTransform, Vector3.one * 0.8f, 0.1f)
        .setOnComplete(() =>
        {
            transTargetBag.transform.localScale = Vector3.one;
        });
    }
}
