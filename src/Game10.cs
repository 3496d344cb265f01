/*
 * A number puzzle where the add and reduce buttons edit a count shown in textNum, and ClickReduce
 * stops at zero. ClickOK wins when the count equals numAnswer and otherwise shows an error. Each
 * handler reads the count with int.Parse, so the text must stay numeric.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game10 : GameBase
{
    public Text textNum;
    public int numAnswer;

    void Start()
    {

    }

    void Update()
    {

    }

    public void ClickAdd()
    {
        textNum.text = (int.Parse(textNum.text) + 1).ToString();
    }

    public void ClickReduce()
    {
        var count = int.Parse(textNum.text);
        if (count <= 0)
        {
            return;
        }

        textNum.text = (count - 1).ToString();
    }

    public void ClickOK()
    {
        if (int.Parse(textNum.text) == numAnswer)
        {
            ShowWin(gameObject, 0.8f, true);
        }
        else
        {
            ShowError(gameObject);
        }
    }

    public void ClickClear()
    {
        textNum.text = "0";
    }
}
