/*
 * Treats btns as two pairs, 0-1 and 2-3. A correct click on either button of a pair disables both
 * buttons and shows their child marks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game99 : GameBase
{
    public Button[] btns;

    int index = 0;

    public void ClickRight(GameObject objBtn)
    {
        if (objBtn == btns[0].gameObject || objBtn == btns[1].gameObject)
        {
            btns[0].interactable = false;
            btns[0].transform.GetChild(0).gameObject.SetActive(true);

            btns[1].interactable = false;
            btns[1].transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            btns[2].interactable = false;
            btns[2].transform.GetChild(0).gameObject.SetActive(true);

            btns[3].interactable = false;
            btns[3].transform.GetChild(0).gameObject.SetActive(true);
        }

        // index counts correct clicks; after two, for example btns[1] then btns[3], the win panel
        // opens 0.5 seconds later.
        index++;
        if (index >= 2)
        {
            LeanTween.delayedCall(0.5f, () => UIPanelWin.Show(levelInfo, curLevel));
        }
    }
}
