/*
 * Confirm wins only when the input text is exactly "9"; anything else, empty included, shows an
 * error.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game118 : GameBase
{
    public InputField inputField;
    public void ConfirmClick()
    {
        if (inputField.text == "9")
        {
            ShowWin(gameObject, 0.8f);
        }
        else
        {
            ShowError(gameObject);
        }
    }
}
