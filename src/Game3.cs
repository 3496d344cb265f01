/*
 * Wins when the sun has been moved more than 360 local units left or right of center.
 */
using UnityEngine;

public class Game3 : GameBase
{
    public RectTransform rectTransSun;

	public void CheckWin()
    {
        if(rectTransSun.localPosition.x < -360 || rectTransSun.localPosition.x > 360)
        {
            ShowWin(gameObject, 1f);
        }
    }
}
