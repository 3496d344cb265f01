/*
 * Runs a find-the-spots game plus a separate rain animation. A click scores by revealing the
 * clicked item's "circle" child, and the game is won once successCount reveals have been counted.
 * RainClick plays its own timed sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
// 15.雨后 蚯蚓 生存环境 干燥  雨  地面 涓涓细流 生存环境 湿润

public class Game160 : GameBase
{
    public Image waterImg;
    public Image rainImg;
    public Image nomalCloudImg;
    public Image rainCloudImg;
    public Image earthwormImg;
    public Image earthShowImg;
    public int successCount;
    int successIndex;

    public void OnClick(GameObject obj)
    {
        // An item with no children is a wrong pick. Clicking an item whose circle already shows is
        // a repeated click and is also an error.
        if (obj.transform.childCount != 0)
        {
            GameObject childObj = obj.transform.Find("circle").gameObject;
            if (childObj.activeSelf == false)
            {
                childObj.SetActive(true);
                CheckSuccess();
            }
            else
            {
                ShowError(obj.gameObject);
            }
        }
        else
        {
            ShowError(obj.gameObject);
        }
    }

    public void RainClick()
    {
        // The nested 0.2 s delays set the order: the clouds swap at 0.2 s, rain and water appear
        // at 0.4 s, and the earthworm starts moving at 0.6 s.
        LeanTween.delayedCall(0.2f, () =>
        {
            nomalCloudImg.gameObject.SetActive(false);
            rainCloudImg.gameObject.SetActive(true);
            LeanTween.delayedCall(0.2f, () =>
            {
                rainImg.gameObject.SetActive(true);
                waterImg.gameObject.SetActive(true);
                LeanTween.delayedCall(0.2f, () =>
                {
                    LeanTween.move(earthwormImg.gameObject, earthShowImg.transform.position, 0.2f);
                });
            });
        });
    }

    public void CheckSuccess()
    {
        successIndex++;
        // With successCount 3, the third new circle wins. A successCount of 0 or less wins on the
        // first one.
        if (successIndex >= successCount)
        {
            ShowWin(gameObject, 0.8f, true);
        }
    }
}
