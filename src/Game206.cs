/*
 * Handles a colour-matching drop puzzle with six drop targets that all report to OnDropEvent. The
 * game is won only when the blue and yellow pieces are dropped on each other, in either order. The
 * pair is then hidden and replaced by objGreen, placed where the piece that was dropped on stood.
 * Any other drop shows an error and sends the dragged piece back through its DragCom.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
//20-6.前笔 后笔  拖拽到合适坐标重合

public class Game206 : GameBase
{
    public DropCom blueDropCom;
    public DropCom yellowDropCom;
    public DropCom blackDropCom;
    public DropCom pinkDropCom;
    public DropCom ziSeDropCom;
    public DropCom redDropCom;

    public GameObject objGreen;
    // Use this for initialization
    private void Awake()
    {
        // All six targets share one handler, which tells the pieces apart by name.
        blueDropCom.onAcitonDrop += OnDropEvent;
        yellowDropCom.onAcitonDrop += OnDropEvent;
        blackDropCom.onAcitonDrop += OnDropEvent;
        pinkDropCom.onAcitonDrop += OnDropEvent;
        ziSeDropCom.onAcitonDrop += OnDropEvent;
        redDropCom.onAcitonDrop += OnDropEvent;

    }
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClickError()
    {
        ShowError(gameObject);
    }

    public void OnDropEvent(PointerEventData pointerEventData)
    {
        // The match is made by object name, so the pieces must keep the names ImageBlue and
        // ImageYellow.
        if (pointerEventData.pointerDrag.name.Equals("ImageBlue") &&
            pointerEventData.pointerEnter.name.Equals("ImageYellow"))
        {
            ShowGreen(pointerEventData.pointerEnter.transform.localPosition);
            ShowWin(gameObject, 0.8f, true);
        }
        else if (pointerEventData.pointerDrag.name.Equals("ImageYellow") &&
            pointerEventData.pointerEnter.name.Equals("ImageBlue"))
        {
            ShowGreen(pointerEventData.pointerEnter.transform.localPosition);
            ShowWin(gameObject, 0.8f, true);
        }
        else
        {
            ShowError(gameObject);
            pointerEventData.pointerDrag.GetComponent<DragCom>().RevertPos();
        }
    }

    void ShowGreen(Vector3 localPosV3)
    {
        objGreen.transform.localPosition = localPosV3;
        blueDropCom.gameObject.SetActive(false);
        yellowDropCom.gameObject.SetActive(false);
        objGreen.SetActive(true);
    }
}
