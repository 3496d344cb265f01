/*
 * Two handlers that show win or error feedback on this object.
 */
using UnityEngine;

public class Game122 : GameBase
{
    public void ClickRight()
    {
        ShowWin(gameObject, 0.8f);
    }

    public void ClickError()
    {
        ShowError(gameObject);
    }
}
