/*
 * Keeps a non-negative counter in a text label with add, subtract and clear buttons, and wins when
 * OK is pressed at 16; any other value shows an error.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game24 : GameBase
{
    public Text textNumber;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ClickAdd()
    {
        // int.Parse throws if the label text is not an integer, so the label must start as one.
        int number = int.Parse(textNumber.text);
        number++;
        textNumber.text = number.ToString();
    }

    public void ClickReduce()
    {
        int number = int.Parse(textNumber.text);
        number--;
        if(number < 0)
        {
            number = 0;
        }
        textNumber.text = number.ToString();
    }

    public void ClickClear()
    {
        textNumber.text = "0";
    }

    public void ClickOK()
    {
        if (int.Parse(textNumber.text) == 16)
        {
            ShowWin(gameObject, 0.8f);
        }
        else
        {
            ShowError(gameObject);
        }
    }
}
