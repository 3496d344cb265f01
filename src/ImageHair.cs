/*
 * Moves a UI element with the pointer inside parentRectTransform. The press stores the gap between
 * the pointer and the element in parent local space. Each drag sets anchoredPosition to pointer
 * plus that gap, so the element keeps its grab point.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ImageHair : MonoBehaviour, IDragHandler, IPointerDownHandler
{
    public RectTransform parentRectTransform;
    private RectTransform _rectTransform;
    private Vector2 offset = Vector3.zero;

    void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
    }

    void Update()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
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
        // A pointer that can't be mapped onto the parent plane leaves the element where it is.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, drag, eventData.enterEventCamera, out localPosition))
        {
            _rectTransform.anchoredPosition = offset + localPosition;
        }
    }
}
