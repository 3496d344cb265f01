/*
 * OK wins only for input text exactly "3"; any other text, spaces included, shows an error.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game124 : GameBase
{
    public InputField input;

    void Start()
    {
    }

    void Update()
    {
    }

    public void ClickOK()
    {
        if (input.text.Equals("3"))
        {
            ShowWin(gameObject, 0.8f);
        }
        else
        {
            ShowError(gameObject);
        }
    }
}
