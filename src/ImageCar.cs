/*
 * Drags a UI element inside the local space of parentRectTransform. OnPointerDown records the gap
 * between the element's anchored position and the pointer's local point. Each OnDrag adds that gap
 * back, so the grab point stays under the pointer instead of the element jumping. If the screen
 * point cannot be converted, the position is left unchanged.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ImageCar : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    Vector2 offset;
    bool hasDrag;
    RectTransform _rectTransform;
    public RectTransform parentRectTransform;

    void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
    }

    void Update()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Vector2 screenPos = eventData.position;
        Vector2 localPos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, screenPos, eventData.enterEventCamera, out localPos))
        {
            offset = _rectTransform.anchoredPosition - localPos;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Debug.Log("OnPointerUp " + name);
    }

    public void OnDrag(PointerEventData eventData)
    {
        hasDrag = true;
        Vector2 screenPos = eventData.position;
        Vector2 localPos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, screenPos, eventData.enterEventCamera, out localPos))
        {
            _rectTransform.anchoredPosition = offset + localPos;
        }
    }
}
