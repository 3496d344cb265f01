/*
 * Makes two images draggable. Start attaches a MyEventTrigger with begin, drag and end callbacks
 * to each. While an image is dragged it ignores raycasts and follows the mouse on this object's
 * plane. A drag that ends over either image runs CheckSuccess, which wins only when targetTrans is
 * scaled to at least 2 on both axes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game63 : GameBase
{
    // 外部参数设置
    public RectTransform _rectTransform;       //当前图片的RectTransform组件
    private Vector2 offset = new Vector2(0, 0);

    public RectTransform moveTrans;
    public RectTransform targetTrans;

    private bool hasDrag;
    private bool hasWin;
    void Start()
    {
        // Replaces any RectTransform set in the inspector with this object's own.
        _rectTransform = GetComponent<RectTransform>();
        MyEventTrigger moveTransTrigger = moveTrans.gameObject.AddComponent<MyEventTrigger>();
        moveTransTrigger.AddListener(EventTriggerType.BeginDrag, (eventData) =>
        {
            OnBeginDrag((PointerEventData)eventData, moveTrans);
        });
        moveTransTrigger.AddListener(EventTriggerType.Drag, (eventData) => {
            OnDrag((PointerEventData)eventData,moveTrans);
        });
        moveTransTrigger.AddListener(EventTriggerType.EndDrag, (eventData) => {
            OnEndDrag((PointerEventData)eventData,moveTrans);
        });

        MyEventTrigger targetTransTrigger = targetTrans.gameObject.AddComponent<MyEventTrigger>();
        targetTransTrigger.AddListener(EventTriggerType.BeginDrag, (eventData) =>
        {
            OnBeginDrag((PointerEventData)eventData, targetTrans);
        });
        targetTransTrigger.AddListener(EventTriggerType.Drag, (eventData) => {
            OnDrag((PointerEventData)eventData, targetTrans);
        });
        targetTransTrigger.AddListener(EventTriggerType.EndDrag, (eventData) => {
            OnEndDrag((PointerEventData)eventData, targetTrans);
        });
    }

    private void OnBeginDrag(PointerEventData eventData, RectTransform rectTrans)
    {
        // Without its raycast, the dragged image lets the pointer hit whatever lies beneath it,
        // which is what pointerEnter reports at the end of the drag.
        rectTrans.GetComponent<Image>().raycastTarget = false;
    }

    /// 当鼠标拖动
    public void OnDrag(PointerEventData eventData, RectTransform rectTrans)
    {
        Vector3 worldPos;
        // Reads Input.mousePosition and Camera.main, not the event's position and camera, and
        // projects onto the plane of _rectTransform.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_rectTransform, Input.mousePosition, Camera.main, out worldPos))
        {
            rectTrans.transform.position = worldPos;
        }
    }

    public void OnEndDrag(PointerEventData eventData, RectTransform rectTrans)
    {
        // The check runs only when the drag ends over moveTrans or targetTrans.
        if(eventData.pointerEnter == moveTrans.gameObject || eventData.pointerEnter == targetTrans.gameObject) {
            Debug.Log(eventData.pointerEnter);
            CheckSuccess(eventData.pointerEnter.gameObject);
        }

        // Raycasts come back on after the check, so the image can be picked up again.
        rectTrans.GetComponent<Image>().raycastTarget = true;
    }

    public void CheckSuccess(GameObject obj)
    {
         // Example: a scale of 2.0×2.0 wins and 2.0×1.9 does not.
         if(targetTrans.localScale.x >= 2 && targetTrans.localScale.y >= 2)
         {
            hasWin = true;
            ShowWin(obj,0.8f,true);
         }
    }
}
