/*
 * Lets the player drag the sun image inside its parent, keeping the grab offset stored at press
 * time. On each release it asks Game47.CheckWin, which wins once the sun's local x is below -400
 * or above 400.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ImageSun : MonoBehaviour,
        IDragHandler,
        IPointerDownHandler,
        IPointerUpHandler
{
    // 外部参数设置
    public Game47 game47;
    public RectTransform parentRectTransform;   //当前图片父物体的RectTransform组件
    private RectTransform _rectTransform;       //当前图片的RectTransform组件
    private Vector2 offset = new Vector2(0, 0);

    private bool hasDrag;
    void Start () {
        _rectTransform = GetComponent<RectTransform> ();
    }

    // Update is called once per frame
    void Update () {

    }

    /// 当鼠标按下
    public void OnPointerDown (PointerEventData eventData) {
        Vector2 touchPos = eventData.position;  //单击位置
        Vector2 objPos;      //图片坐标
        // Stores anchoredPosition minus the pointer's local point. Example: (0,300) and (20,280)
        // give (-20,20), so later drags keep the same grip.
        bool isRect = RectTransformUtility.ScreenPointToLocalPointInRectangle (parentRectTransform, touchPos, eventData.enterEventCamera, out objPos);
        if (isRect) {
            //计算两个坐标点的偏移量（位置=坐标减去偏移量）
            offset = _rectTransform.anchoredPosition - objPos;
        }
    }


    /// 当鼠标拖动
    public void OnDrag(PointerEventData eventData) {
        hasDrag = true;
        Vector2 touchPos = eventData.position;  //拖动位置
        Vector2 objPos;      //图片坐标
        bool isRect = RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, touchPos, eventData.enterEventCamera, out objPos);
        if (isRect) {
            _rectTransform.anchoredPosition = offset + objPos;
        }
    }

    /// <summary>
    /// Runs on every release, even one with no drag.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData) {
        game47.CheckWin();
    }
}
