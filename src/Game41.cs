/*
 * Both taps must land close together. Each handler sets its flag and schedules CheckSuccess 0.1 s
 * later; if both flags are set by then, the backgrounds swap and the level is won, otherwise both
 * flags reset and an error shows.
 */
using UnityEngine;

public class Game41 : GameBase
{
    public GameObject bg1;
    public GameObject bg2;
    private bool isMom;
    private bool isGF;
    public void MomClick()
    {
        isMom = true;
        Invoke("CheckSuccess",0.1f);
    }
    public void gfClick()
    {
        isGF = true;
        Invoke("CheckSuccess",0.1f);
    }

    public void CheckSuccess()
    {
        if(isMom &&isGF)
        {
            bg1.gameObject.SetActive(false);
            bg2.gameObject.SetActive(true);
            ShowWin(this.gameObject,0.8f,true);
        }
        else
        {
            isMom=false;
            isGF=false;
            ShowError(this.gameObject);
        }
    }
}
