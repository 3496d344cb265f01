/*
 * Counts drops of draggable text or image items. Each drop spins the item away, and the fifth drop
 * wins. While an item is pressed its raycast target is off, so the drop reaches the target beneath
 * it; it is switched back on at release.
 */
using UnityEngine;
using UnityEngine.UI;
// 2.起名字 拖拽选择5个和 10 个 2b 济？时装张(漳）卷 月 人小06代古9①于十的几！

public class Game18 : GameBase
{
    int index;
    int count = 5;
    GameObject currentObj;

    public void PointDown(GameObject obj)
    {
        currentObj = obj;
        if (obj.GetComponent<Image>())
        {
            obj.GetComponent<Image>().raycastTarget = false;
        }
        else if (obj.GetComponent<Text>())
        {
            obj.GetComponent<Text>().raycastTarget = false;
        }
    }

    public void OnPointUpline(GameObject obj)
    {
        if (obj.GetComponent<Image>())
        {
            obj.GetComponent<Image>().raycastTarget = true;
        }
        else if (obj.GetComponent<Text>())
        {
            obj.GetComponent<Text>().raycastTarget = true;
        }
    }

    public void OnDropAnswer(GameObject obj)
    {
        index++;
        if (currentObj.GetComponent<Image>())
        {
            // Keeps the dropped item from taking pointer events again, so it can't be picked up
            // during its spin.
            currentObj.GetComponent<Image>().raycastTarget = false;
        }
        else if (currentObj.GetComponent<Text>())
        {
            currentObj.GetComponent<Text>().raycastTarget = false;
        }
        // The dropped item is kept here, as a new press may change currentObj before the spin.
        GameObject dropObj = currentObj;
        LeanTween.delayedCall(0.2f, () =>
        {
            LeanTween.rotateAround(dropObj.gameObject, Vector3.forward, 360f, 0.5f).setScale(0f).setOnComplete(() =>
            {
                dropObj.SetActive(false);
                // index counts every drop, not distinct items. With count 5, the win fires in the
                // spin callback of the fifth drop.
                if (index >= count)
                {
                    ShowWin(gameObject, 0.8f, true);
                }
            });
        });
    }
}
