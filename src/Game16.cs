/*
 * Runs a drag-and-drop puzzle that is won by dropping either of two marked pieces onto the other.
 * Start subscribes to both pieces' DropCom drop events. The pointer handlers turn a pressed
 * piece's raycast target off, so the drop lands on whatever lies beneath it, and turn it back on
 * at release.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
// 2.马路 点按钮 显示斑马线

public class Game16 : GameBase
{
    public Transform transTarget;
    public GameObject objOK1;
    public GameObject objOK2;
    bool hasWin;

    void Start()
    {
        objOK1.GetComponent<DropCom>().onAcitonDrop += OnDropOK;
        objOK2.GetComponent<DropCom>().onAcitonDrop += OnDropOK;
    }

    void Update()
    {
    }

    public void OnPointerDown(GameObject obj)
    {
        if (obj == objOK1 || obj == objOK2)
        {
            // Without this, the dragged piece would catch the pointer itself, and pointerEnter
            // could never be the other piece.
            obj.GetComponent<Image>().raycastTarget = false;
        }
    }

    public void OnPointerUp(GameObject obj)
    {
        if (obj == objOK1 || obj == objOK2)
        {
            obj.GetComponent<Image>().raycastTarget = true;
        }
    }

    public void OnPointerClickError(GameObject obj)
    {
        ShowError(obj);
    }

    public void OnDropOK(PointerEventData eventData)
    {
        if (eventData.pointerPress == objOK1 && eventData.pointerEnter == objOK2)
        {
            hasWin = true;
            // Slides objOK1 to transTarget over 0.2 s and only then announces the win.
            LeanTween.move(objOK1, transTarget.position, 0.2f).setOnComplete(() =>
            {
                ShowWin(objOK2, 0.8f, true);
            });
        }
        else if (eventData.pointerPress == objOK2 && eventData.pointerEnter == objOK1)
        {
            hasWin = true;
            LeanTween.move(objOK1, transTarget.position, 0.2f).setOnComplete(() =>
            {
                ShowWin(objOK2, 0.8f, true);
            });
        }
    }
}
