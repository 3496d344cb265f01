/*
 * Lets the player count up or down to an answer, never below zero, and checks it on OK against the
 * text 11.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game32 : GameBase
{
    public Text textNum;
    public GameObject objImageQuestion;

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
        if (iNum <= 0) return;
        textNum.text = (iNum - 1).ToString();
    }

    public void ClickOK()
    {
        if (textNum.text.Equals("11"))
        {
            // Instead of ShowWin, plays the success mark at the question image and opens the win
            // panel for the current level half a second later; a wrong answer plays the error mark
            // there.
            UIPanelGame.Instance.PlayOK(objImageQuestion.transform.position);
            LeanTween.delayedCall(0.5f, () =>
            {
                UIPanelWin.Show(levelInfo, curLevel);
            });
        }
        else
        {
            UIPanelGame.Instance.PlayError(objImageQuestion.transform.position);
        }
    }

    public void ClickClear()
    {
        textNum.text = "0";
    }
}
