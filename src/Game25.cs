/*
 * Lets inspector-wired clicks report a win or an error on the clicked object.
 */
using UnityEngine;

public class Game25 : GameBase
{
	public void SuccessClick (GameObject obj)
    {
        ShowWin(obj, 0.8f);
    }

    public void ErrorClick (GameObject obj)
    {
        ShowError(obj);
    }
}
