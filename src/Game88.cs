/*
 * Runs a three-item drag puzzle. Start attaches drag listeners to each item, and the drag handlers
 * move the picked item under the pointer. OnEndDrag then snaps the item to its matching target or
 * sends it back. A drop counts only when the pointer ends over transTargets[i] while items[i] is
 * being dragged. Each success sets one flag, and CheckWin fires the win once all three are set.
 * currentObj and oldPos carry state from the start of one drag to its end.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;


public class Game88 : GameBase
{
    public RectTransform _rectTransform;

    public Transform[] items;
    public Transform[] transTargets;

    private bool hasWin = false;

    void Start()
    {
        for (int i = 0; i < items.Length; i++)
        {
            MyEventTrigger myEventTrigger = items[i].gameObject.AddComponent<MyEventTrigger>();
            myEventTrigger.AddListener(EventTriggerType.BeginDrag, (BaseEventData eventData) => { OnBeginDrag((PointerEventData)eventData); });
            myEventTrigger.AddListener(EventTriggerType.Drag, (BaseEventData eventData) => { OnDrag((PointerEventData)eventData); });
            myEventTrigger.AddListener(EventTriggerType.EndDrag, (BaseEventData eventData) => { OnEndDrag((PointerEventData)eventData); });
        }

        // The first item's child stays hidden until that item is placed on its target.
        items[0].GetChild(0).gameObject.SetActive(false);
    }


    private GameObject currentObj;
    private Vector3 oldPos;
    private void OnBeginDrag(PointerEventData eventData)
    {
        currentObj = eventData.pointerEnter.gameObject;

        if (!items.Contains(currentObj.transform))
        {
            return;
        }

        oldPos = currentObj.transform.position;
        // Turning off raycasting on the dragged image lets the pointer at drop time report the
        // target under it, not the item itself.
        currentObj.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(
            _rectTransform,
            Input.mousePosition,
            Camera.main,
            out var worldPos))
        {
            currentObj.transform.position = worldPos;
        }
    }

    private bool ites1Success;
    private bool ites2Success;
    private bool ites3Success;

    public void OnEndDrag(PointerEventData eventData)
    {
        var rectTrans = eventData.pointerEnter != null ? eventData.pointerEnter.transform : null;

        Debug.Log($"rectTrans: {rectTrans}" + $"currentObj: {currentObj}");

        // A successful drop leaves raycastTarget off, so the placed item no longer catches pointer
        // events.
        if (rectTrans == transTargets[0] && currentObj == items[0].gameObject)
        {
            ites1Success = true;

            items[0].GetChild(0).gameObject.SetActive(true);
            LeanTween.move(currentObj, transTargets[0].position, 0.2f);
        }
        else if (rectTrans == transTargets[1] && currentObj == items[1].gameObject)
        {
            ites2Success = true;
            LeanTween.move(currentObj, transTargets[1].position, 0.2f);
        }
        else if (rectTrans == transTargets[2] && currentObj == items[2].gameObject)
        {
            ites3Success = true;
            LeanTween.move(currentObj, transTargets[2].position, 0.2f);
        }
        else
        {
            ShowError(currentObj.gameObject);
            // Only a miss restores raycasting, so the item can be picked up again after it returns
            // to oldPos.
            currentObj.GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
            LeanTween.move(currentObj, oldPos, 0.2f);
        }

        CheckWin();
    }

    void CheckWin()
    {
        if (ites1Success && ites2Success && ites3Success)
        {
            LeanTween.delayedCall(0.2f, () => ShowWin(this.gameObject, 0.8f));
        }
    }
}
