/*
 * Builds an answer from the names of pressed buttons in a text box, capped at 15 characters. On
 * confirm, "965" swaps the question image and wins; anything else shows an error and clears the
 * box.
 */
using UnityEngine;
using UnityEngine.UI;
// 1.计算机 编写程序  BIN 键 0 1 + - * / C的按键  9 6 〈

public class Game17 : GameBase
{
    //密码应答最大长度
    private const int MAX_ANSWER_LENGTH = 15;
    public Text showText;
    string answerStr;
    public Sprite sprite965;
    public Image imageQuestion;

    public void NumberClick(GameObject obj)
    {
        answerStr = showText.text + obj.name;
        // For example, 15 shown characters plus a one-character name make 16, which is cut back to
        // 15, so further presses change nothing.
        int length = answerStr.Length > MAX_ANSWER_LENGTH ? MAX_ANSWER_LENGTH : answerStr.Length;
        answerStr = answerStr.Substring(0, length);
        showText.text = answerStr;
    }

    public void ConfirmClick()
    {
        if (answerStr == "965")
        {
            imageQuestion.sprite = sprite965;
            ShowWin(gameObject, 1.5f, true);
        }
        else
        {
            ShowError(gameObject);
            ClearClick();
        }
    }

    public void ClearClick()
    {
        answerStr = "";
        showText.text = "";
    }
}
