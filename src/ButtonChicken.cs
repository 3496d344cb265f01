/*
 * Turns a UI element into a drag-and-tap puzzle piece for Game121. OnPointerDown stores the offset
 * between the pointer and the element, and OnDrag moves the element by that offset while counting
 * wide swings. OnPointerClick reports a plain tap to Game121 as right or wrong, and a click that
 * ends a drag is swallowed. Shaking far enough while bBornChicken is set calls ShowSmallChicken
 * once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonChicken : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerClickHandler
{
    public Game121 game121;
    public bool bBornChicken;
    public RectTransform parentRectTransform;
    private RectTransform _rectTransform;
    /// <summary>
    /// The offset between pointer and element, taken at press, so the element keeps its grab point
    /// instead of jumping under the pointer.
    /// </summary>
    private Vector2 offset = Vector3.zero;
    private bool hasDrag;
    private Vector2 originalPosition = Vector2.zero;
    private float distance = 50f;
    private int shakeCount;

    void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
    }

    void Update()
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A click resets the shake count and the reference point, so each new drag starts counting
        // from zero.
        shakeCount = 0;
        originalPosition = Vector2.zero;
        if (hasDrag)
        {
            hasDrag = false;
            return;
        }

        // A tap counts as right only when the pressed object is named "ButtonSmall"; any other
        // name counts as an error.
        if (eventData.pointerPress.name.Equals("ButtonSmall"))
        {
            game121.ClickRight(gameObject);
        }
        else
        {
            game121.ClickError(gameObject);
        }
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
        hasDrag = true;
        Vector2 drag = eventData.position;
        Vector2 localPosition = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, drag, eventData.enterEventCamera, out localPosition))
        {
            _rectTransform.anchoredPosition = offset + localPosition;
            // Zero doubles as "not set", so the first drag position after a reset becomes the
            // reference point.
            if (originalPosition.Equals(Vector2.zero))
            {
                originalPosition = _rectTransform.anchoredPosition;
            }

            if (bBornChicken && ShakeCheck(_rectTransform.anchoredPosition))
            {
                // Cleared before the call so the small chicken appears only once.
                bBornChicken = false;
                game121.ShowSmallChicken(_rectTransform.anchoredPosition);
            }
        }
    }

    //检查摇晃次数
    private bool ShakeCheck(Vector2 v2Pos)
    {
        // A swing counts each time the element ends more than distance (50) units from the last
        // counted point, which then becomes the new reference. The 9th swing returns true; nine
        // 60-unit hops back and forth are enough.
        if (Vector2.Distance(originalPosition, v2Pos) > distance)
        {
            shakeCount++;
            originalPosition = v2Pos;
            if (shakeCount > 8)
            {
                return true;
            }
        }
        return false;
    }
}
