/*
 * Generic drag helper that moves a UI element under the pointer and reports press, release and
 * click through inspector events. A press can turn off the Image raycast and lift the element to
 * the last sibling, and a drag moves it by the stored offset. A release undoes both, fires
 * onEventPointUp, and fires onEventClick only if no drag moved the element. RevertPos returns it
 * to the position read in Start.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragCom : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public RectTransform parentRectTransform;
    private RectTransform _rectTransform;
    private Vector2 offset = Vector3.zero;
    private Vector2 originalPos;
    public UnityEvent onEventPointDown,onEventPointUp,onEventClick;
    private bool hasDrag;
    public bool bDisableRaycast;
    void Start ()
    {
        _rectTransform = GetComponent<RectTransform>();
		// Home position for RevertPos, read once in Start.
		originalPos = _rectTransform.anchoredPosition;
        // With no parent assigned, the element's own parent rect is used as the drag plane.
        if (parentRectTransform == null)
            parentRectTransform = _rectTransform.parent as RectTransform;
    }

    private void Update()
    {
        
    }


    public void OnPointerDown(PointerEventData eventData)
    {
        // With the raycast off, the pointer reaches objects beneath the dragged Image, so a drop
        // target under it can receive the drop; this needs an Image on this object.
        if (bDisableRaycast)
        {
            TurnOffRaycast();
        }
        
        if (bSetSiblingIndex)
        {
            SaveSiblingIndexAndSetLast();
        }

        onEventPointDown.Invoke();
        Vector2 down = eventData.position;
        Vector2 localPosition = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, down, eventData.enterEventCamera, out localPosition))
        {
            offset = _rectTransform.anchoredPosition - localPosition;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 drag = eventData.position;
        Vector2 localPosition = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, drag, eventData.enterEventCamera, out localPosition))
        {
            _rectTransform.anchoredPosition = offset + localPosition;
            // Set only after a successful move, so a press without movement still counts as a
            // click on release.
            hasDrag = true;
        }
    }
    
    public void OnPointerUp(PointerEventData eventData)
    {
        if (bDisableRaycast)
        {
            TurnOnRaycast();
        }

        if (bSetSiblingIndex)
        {
            RevertSiblingIndex();
        }
        onEventPointUp.Invoke();

        if (!hasDrag)
        {
            onEventClick.Invoke();
        }

        // Reset for the next press.
        hasDrag = false;
    }

    public void RevertPos()
    {
        _rectTransform.anchoredPosition = originalPos;
    }

    private void TurnOnRaycast()
    {
        GetComponent<Image>().raycastTarget = true;
    }
    
    private void TurnOffRaycast()
    {
        GetComponent<Image>().raycastTarget = false;
    }

    private int indexSibling;
    public bool bSetSiblingIndex;
    private void SaveSiblingIndexAndSetLast()
    {
        indexSibling = transform.GetSiblingIndex();
        // The last sibling is drawn on top of its siblings while dragged; indexSibling restores
        // the old order on release.
        transform.SetAsLastSibling();
    }
    
    private void RevertSiblingIndex()
    {
        transform.SetSiblingIndex(indexSibling);
    }
}
