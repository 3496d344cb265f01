/*
 * Wins when the input field holds exactly "1024" on confirm, with no trimming; anything else shows
 * an error.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game103 : GameBase
{
    public InputField inputField;

    public void ConfirmClick()
    {
        if(inputField.text=="1024")
        {
            ShowWin(gameObject, 0.8f, true);
        }
        else
        {
            ShowError(gameObject);
        }
    }
}
