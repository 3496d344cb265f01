/*
 * A sequence puzzle where every piece in trans must be dragged onto targetTrans, which destroys
 * the piece and counts it. Only after that do pig button clicks count, and the third counted click
 * hides the button and shows pigBreakImg. CheckSuccess wins only after that break and with the
 * input exactly "12", showing the win at rightPoint. Otherwise it shows an error at the input
 * field.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Game108 : GameBase
{
    public RectTransform _rectTransform;
    public UIButton pigBtn;
    public Image pigBreakImg;
    public InputField inputField;
    public Transform targetTrans;
    public Transform[] trans;

    public GameObject rightPoint;

    bool hasWin;

    bool isBreak;

    int dragCount;

    int clickIndex;

    /// <summary>
    /// Number of counted clicks needed to break the pig.
    /// </summary>
    int clickCount =3;
    void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
        pigBtn.onClick.AddListener(OnPigClick);

        for (int i = 0; i < trans.Length; i++)
        {
            RectTransform _tempRect = trans[i].GetComponent<RectTransform>();

            MyEventTrigger myEventTrigger = trans[i].gameObject.AddComponent<MyEventTrigger>();
            myEventTrigger.AddListener(EventTriggerType.BeginDrag, (eventData) =>
            {
                this.OnBeginDrag((PointerEventData)eventData, _tempRect);
            });
            myEventTrigger.AddListener(EventTriggerType.Drag, (eventData) =>
            {
                this.OnDrag((PointerEventData)eventData, _tempRect);
            });
            myEventTrigger.AddListener(EventTriggerType.EndDrag, (eventData) =>
            {
                this.OnEndDrag((PointerEventData)eventData, _tempRect);
            });
        }
    }

    private void OnBeginDrag(PointerEventData eventData, RectTransform rectTrans)
    {
        // Turning off the piece's raycast lets the pointer see what lies beneath it, so
        // pointerEnter at drag end can be targetTrans.
        rectTrans.GetComponent<Image>().raycastTarget = false;
    }

    /// <summary>
    /// 拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData, RectTransform rectTrans)
    {
        Vector3 globalMousePos;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(this._rectTransform, Input.mousePosition, Camera.main, out globalMousePos))
        {
            rectTrans.transform.position = globalMousePos;
        }
    }

    public void OnEndDrag(PointerEventData eventData, RectTransform rectTrans)
    {
        // A piece dropped anywhere else stays where it was released and becomes hit-testable
        // again, so it can be dragged anew.
        if (eventData.pointerEnter== targetTrans.gameObject)
        {
            dragCount++;
            Destroy(rectTrans.gameObject);
        }
        else
        {
            rectTrans.GetComponent<Image>().raycastTarget = true;
        }
    }

    void OnPigClick()
    {
        if(!isBreak)
        {
            // Clicks made before all pieces are delivered are ignored, not stored. With clickCount
            // at 3, the break happens on the third click after that point.
            if(dragCount==trans.Length)
            {
                clickIndex++;
                if (clickIndex >= clickCount)
                {
                    isBreak = true;

                    pigBtn.gameObject.SetActive(false);
                    pigBreakImg.gameObject.SetActive(true);
                }
            }
        }
    }

    public void CheckSuccess()
    {
        if(isBreak && inputField.text=="12")
        {
            hasWin = true;
            ShowWin(rightPoint, 0.8f, true);
        }
        else
        {
            ShowError(inputField.gameObject);
        }
    }
}
