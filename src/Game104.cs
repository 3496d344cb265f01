/*
 * ClickOK wins when the lowercased input equals "hfi", so any letter case matches; any other text
 * shows an error.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game104 : GameBase
{
    public InputField inputField;

    void Start()
    {
    }

    void Update()
    {

    }

    public void ClickOK()
    {
        if (inputField.text.ToLower()=="hfi")
        {
            ShowWin(gameObject, 0.8f, true);
        }
        else
        {
            ShowError(gameObject);
        }
    }
}
