/*
 * Fades an image by one step on each right click and wins after successCount of them. A wrong
 * click shows an error after 0.2 s, unless the game has been won in the meantime.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
// 3.魔毯 救人镜头 十分钟 颜色变淡 快速滴答 逐渐变亮

public class Game20 : GameBase
{
    public Image buttImg;
    public int successCount;
    int successIndex;
    bool hasWin;

    void Start()
    {
    }

    void Update()
    {
    }

    public void WrongClick(GameObject obj)
    {
        LeanTween.delayedCall(0.2f, () =>
        {
            if (!hasWin)
            {
                ShowError(obj.gameObject);
            }
        });
    }

    public void RightClick(GameObject obj)
    {
        successIndex++;
        // This scales the current alpha, so the fading compounds. With successCount 4 and alpha 1,
        // the clicks give 0.75, then 0.375, then about 0.094, then 0.
        float alphaNum = buttImg.color.a / successCount * (successCount - successIndex);
        buttImg.color = new Color(buttImg.color.r, buttImg.color.g, buttImg.color.b, alphaNum);
        CheckSuccess(obj);
    }

    public void CheckSuccess(GameObject obj)
    {
        if (successIndex >= successCount)
        {
            hasWin = true;
            ShowWin(obj, 0.8f, true);
        }
    }

    public void OnPointUpError(DragCom dragCom)
    {
        ShowError(dragCom.gameObject);
        dragCom.RevertPos();
    }
}
