/*
 * Wins 0.2 s after a scale callback finds the x scale at 3 or more; each such call schedules its
 * own win.
 */
using UnityEngine;

public class Game130 : GameBase
{
    public void OnScale(GameObject obj)
    {
        if (obj.transform.localScale.x>=3)
        {
            LeanTween.delayedCall(0.2f, ()=> {
                ShowWin(obj, 0.8f);
            });
        }
    }
}
