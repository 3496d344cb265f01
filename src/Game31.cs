/*
 * Keeps a counter in a label that add and subtract change by one, never below zero, and wins when
 * OK is pressed on the inspector-set numAnswer.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game31 : GameBase
{
    public Text textNum;
    public int numAnswer;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClickAdd()
    {
        textNum.text = (int.Parse(textNum.text) + 1).ToString();
    }
    public void ClickReduce()
    {
        int iNum = int.Parse(textNum.text);
        // At zero the press is ignored, so the label never shows a negative number.
        if (iNum <= 0) return;
        textNum.text = (iNum - 1).ToString();
    }

    public void ClickOK()
    {
        if (int.Parse(textNum.text) == numAnswer)
        {
            ShowWin(gameObject, 0.8f);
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
