/*
 * Drags a UI element within parentRectTransform. The press stores the pointer-to-element offset in
 * parent local space, and each drag event sets anchoredPosition to pointer plus that offset, so
 * the element moves without jumping. The click handler only clears the drag flag and does nothing
 * else.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonTomatoChip : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerClickHandler
{
    public RectTransform parentRectTransform;
    private RectTransform _rectTransform;
    private Vector2 offset = Vector3.zero;
    private bool hasDrag;
    void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (hasDrag)
        {
            hasDrag = false;
            return;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Vector2 screenPos = eventData.position;
        Vector2 localPosition = Vector2.zero;
        // If the point can't be mapped onto the parent plane, offset keeps its previous value.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, screenPos, eventData.enterEventCamera, out localPosition))
        {
            offset = _rectTransform.anchoredPosition - localPosition;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        hasDrag = true;
        Vector2 screenPos = eventData.position;
        Vector2 localPosition = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, screenPos, eventData.enterEventCamera, out localPosition))
        {
            _rectTransform.anchoredPosition =offset + localPosition;
        }
    }
}
