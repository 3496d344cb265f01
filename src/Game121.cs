/*
 * Passes ButtonChicken's taps to the win and error feedback, and shows the small chicken where the
 * shaken button stands.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game121 : GameBase
{
    public RectTransform rectTransformSmallChicken;

    void Start()
    {
    }

    void Update()
    {
    }

    public void ClickRight(GameObject objBtn)
    {
        ShowWin(objBtn, 0.8f);
    }

    public void ClickError(GameObject objBtn)
    {
        ShowError(objBtn);
    }

    //显示小鸡
    public void ShowSmallChicken(Vector2 posV2)
    {
        // The position is copied as is, so it matches the button on screen only when both share
        // the same parent and anchors.
        rectTransformSmallChicken.anchoredPosition = posV2;
        rectTransformSmallChicken.gameObject.SetActive(true);
    }
}
