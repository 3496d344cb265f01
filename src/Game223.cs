/*
 * Grows or shrinks an image's height as the player drags it up or down, and wins once a drag ends
 * with the image at least 270 tall. Start hooks the image's begin drag, drag and end drag events
 * through MyEventTrigger. OnBeginDrag records the pointer start, and OnDrag compares the current
 * pointer with that point to pick a direction and then moves the reference on. SetImageHeight
 * applies one clamped step. Clicking the tree shows an error unless the game has been won.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Game223 : GameBase
{
    public Image tree;
    public Image image;
    public float moveSpeed;
    public float maxH;
    public float minH;

    private RectTransform imageRect;
    private bool hasWin;
    
    // Use this for initialization
    void Start ()
    {
        imageRect = image.GetComponent<RectTransform>();

        MyEventTrigger eventTrigger = MyEventTrigger.Get(image.gameObject);
        eventTrigger.AddListener(EventTriggerType.BeginDrag, eventData => { OnBeginDrag((PointerEventData)eventData); });
        eventTrigger.AddListener(EventTriggerType.Drag, eventData => { OnDrag((PointerEventData)eventData); });
        eventTrigger.AddListener(EventTriggerType.EndDrag, eventData => { OnEndDrag((PointerEventData)eventData); });

    }

    private Vector3 _startTouchPos;
    
    private PointerEventData _pointerEventData;
    
    void OnBeginDrag(PointerEventData eventData)
    {
        _pointerEventData = eventData;
        _startTouchPos = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        
        // Reads the position from the event object saved in OnBeginDrag, not from the parameter;
        // an equal y changes nothing.
        if(_pointerEventData.position.y > _startTouchPos.y)
        {
            SetImageHeight(true);
        }
        else if(_pointerEventData.position.y < _startTouchPos.y)
        {
            SetImageHeight(false);
        }

        _startTouchPos = _pointerEventData.position;
    }

    public void SetImageHeight(bool isTall)
    {
        float height = 0;
        if (isTall)
        {
            height = imageRect.rect.height + moveSpeed;
        }
        else
        {
            height = imageRect.rect.height - moveSpeed;
        }

        // Example: height 295, moveSpeed 10 and maxH 300 give 305, which is clamped to 300.
        height = Mathf.Clamp(height, minH, maxH);
        imageRect.sizeDelta = new Vector2(imageRect.rect.width, height);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (imageRect.rect.height >= 270)
        {
            CheckSuccess(image.gameObject);
        }
    }

    public void ClickTree()
    {
        // The check runs after 0.2 seconds, so a win recorded within that delay suppresses the
        // error.
        LeanTween.delayedCall(0.2f, () =>
        {
            if (!hasWin)
            {
                ShowError(tree.gameObject);
            }
        });
    }

    public void CheckSuccess(GameObject obj)
    {
        hasWin = true;
        ShowWin(obj, 0.8f);
    }

}
