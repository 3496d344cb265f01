/*
 * Wires two buttons: the right one wins the round, and any other shows an error.
 */
using UnityEngine;
// 3.魔毯 探险队 沙漠 沙漠路线(左上) 右上

public class Game21 : GameBase
{
    void Start()
    {

    }


    void Update()
    {

    }

    public void ClickRight()
    {
        ShowWin(gameObject, 0.8f, true);
    }

    public void ClickError()
    {
        ShowError(gameObject);
    }
}
