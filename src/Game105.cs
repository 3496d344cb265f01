/*
 * ClickOK wins when the uppercased input equals "G", so "g" also matches; surrounding spaces or
 * any other text show an error.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game105 : GameBase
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
        if(inputField.text.ToUpper().Equals("G"))
        {
            ShowWin(gameObject, 0.8f, true);
        }
        else
        {
            ShowError(gameObject);
        }
    }
}
