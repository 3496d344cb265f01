/*
 * Number-entry puzzle: digits fill four slots from the right, and dragging objLine1 onto
 * transNegative sets a negative flag. With the flag set, exactly three digits "999" win. Without
 * it, a fourth digit shows an error and sends RESTART_GAME after 0.5 s. Both the digit path and
 * the flag path call CheckWin, so either order works.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;

public class Game116 : GameBase
{
    public GameObject[] objLineArray;
    public Text[] objTextArray;
    public GameObject objLine1;
    public Transform transNegative;

    private string strResultNum = "";
    private bool bNegative;
    // Use this for initialization
    void Start()
    {

    }

    //點擊按鍵
    public void ClickNum(int number)
    {
        // Four digits at most, one per slot.
        if (strResultNum.Length >= 4)
        {
            return;
        }
        strResultNum += number;
        HideNumbers();
        CheckWin();
    }

    //松開加号
    public void OnPointUpNegative()
    {
        LeanTween.move(objLine1, transNegative.position, 0.3f).setOnComplete(() =>
         {
             // The flag is set only when the move ends, then CheckWin runs so that digits typed
             // earlier still count.
             bNegative = true;
             objLine1.GetComponent<Image>().raycastTarget = false;
             CheckWin();
         });
    }

    //检查输赢
    private void CheckWin()
    {
        if (bNegative)
        {
            // With the flag set, a fourth digit does nothing here.
            if (strResultNum.Length == 3)
            {
                if (strResultNum.Equals("999"))
                {
                    ShowWin(gameObject, 0.8f);
                }
            }
        }
        else
        {
            if (strResultNum.Length == 4)
            {
                ShowError(gameObject);

                //重新开始游戏
                LeanTween.delayedCall(0.5f, () =>
                {
                    MessageDispatcher.SendMessage(Events.RESTART_GAME, 0f);
                });
            }
        }
    }

    //隐藏数字 
    private void HideNumbers()
    {
        // Example: "12" puts 1 in slot 3 and 2 in slot 2, hiding the lines in those slots.
        for (int i = 0; i < strResultNum.Length; i++)
        {
            // Fills slots from the right. Slot 3 takes the first digit.
            objLineArray[3 - i].SetActive(false);
            objTextArray[3 - i].gameObject.SetActive(true);
            objTextArray[3 - i].text = strResultNum[i].ToString();
        }

    }
}
