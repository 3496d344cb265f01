/*
 * Wins only when the field text is exactly "9"; surrounding spaces or other text fail.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game61 : GameBase
{
    public InputField inputField;

    public void ConfirmClick() {
        if(inputField.text == "9") {
            ShowWin(this.gameObject,0.8f,true);
        }else {
            ShowError(this.gameObject);
        }
    }
}
