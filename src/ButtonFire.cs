/*
 * Lets the player drag fire images around a UI and merge them. Pressing a fire broadcasts
 * LEVEL_START_DRAG_FIRE, so every ButtonFire re-sorts its own Canvas and the pressed one draws on
 * top. OnPointerDown stores the grab offset, and OnDrag then uses it to move the image. Dropping
 * one fire on another hides the dragged fire and enlarges the target. A tap without a drag asks
 * Game62 whether exactly one fire is still active, then shows a win or an error.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.ootii.Messages;

public class ButtonFire : MonoBehaviour,
    IDragHandler,
    IPointerDownHandler,
    IPointerClickHandler,
    IPointerUpHandler,
    IEndDragHandler,
    IDropHandler
{
    // 外部参数设置
    public Game62 game62;
    public RectTransform parentRectTransform;   //当前图片父物体的RectTransform组件
    private RectTransform _rectTransform;       //当前图片的RectTransform组件
    /// <summary>
    /// Offset from the pointer to anchoredPosition, in the parent's local space. Example: anchored
    /// (100,50) and pointer (90,40) give (10,10); dragging the pointer to (200,0) then places the
    /// image at (210,10).
    /// </summary>
    private Vector2 offset = new Vector2(0, 0);

    /// <summary>
    /// Set by OnDrag and cleared on pointer-up or click, so the release that ends a drag is not
    /// scored as a tap.
    /// </summary>
    private bool hasDrag;
    void Start () {
        _rectTransform = GetComponent<RectTransform> ();

        // Registered in Start and removed in OnDestroy; every live ButtonFire receives each press
        // message, including its own.
        MessageDispatcher.AddListener(Events.LEVEL_START_DRAG_FIRE, OnEventDragFire);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.LEVEL_START_DRAG_FIRE, OnEventDragFire);
    }

    // Update is called once per frame
    void Update () {

    }

    public void OnEventDragFire(IMessage message) {
        ButtonFire buttonFire = message.Data as ButtonFire;
        // Requires a Canvas on this same object; the sortingOrder written below only takes effect
        // while that canvas overrides sorting.
        Canvas canvas = GetComponent<Canvas>();
        // The message data is the fire that was pressed: that one gets order 2 and all others get
        // 1.
        if(buttonFire != this) {
            canvas.sortingOrder = 1;
        }else {
            canvas.sortingOrder = 2;
        }
    }

    public void OnPointerClick(PointerEventData eventData) {
        // Swallows the click that follows a drag, and resets the flag for the next tap.
        if(hasDrag) {
            hasDrag = false;
            return;
        }
        if(game62.CheckOK()) {
            game62.ShowWin(this.gameObject);
        }else {
            game62.ShowError(this.gameObject);
        }
    }

    /// 当鼠标按下
    public void OnPointerDown (PointerEventData eventData) {
        // With raycasts off, the pointer's raycast passes through this fire to the one beneath it,
        // which is how that fire receives OnDrop.
        GetComponent<Image>().raycastTarget = false;
        MessageDispatcher.SendMessageData(Events.LEVEL_START_DRAG_FIRE,this,0f);

        Vector2 touchPos = eventData.position;  //单击位置
        Vector2 objPos;      //图片坐标
        // If the screen point can't be mapped onto the parent plane, the offset from the previous
        // press is kept.
        bool isRect = RectTransformUtility.ScreenPointToLocalPointInRectangle (parentRectTransform, touchPos, eventData.enterEventCamera, out objPos);
        if (isRect) {
            //计算两个坐标点的偏移量（位置=坐标减去偏移量）
            offset = _rectTransform.anchoredPosition - objPos;
        }
    }

    /// 当鼠标抬起
    public void OnPointerUp(PointerEventData eventData)
    {
        GetComponent<Image>().raycastTarget = true;
        // Pointer-up runs the click check for a plain tap: raycasts are off since the press, so the
        // release's raycast misses this fire and the event system sends it no click.
        if(!hasDrag) {
            // Passing null is fine because OnPointerClick never reads its event data.
            OnPointerClick(null);
        }else {
            hasDrag=false;
        }

        Debug.Log("OnPointerUp " + name);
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

    /// 当拖动结束
    public void OnEndDrag(PointerEventData eventData)
    {
        Debug.Log("OnEndDrag " + name);
    }

    /// 当放置时
    public void OnDrop(PointerEventData eventData)
    {
        // pointerDrag is the fire being dragged; pointerEnter is the object under the pointer,
        // which is the drop target.
        ButtonFire drag = eventData.pointerDrag.GetComponent<ButtonFire>();
        ButtonFire drop = eventData.pointerEnter.GetComponent<ButtonFire>();
        if (drop != null && drag != null) {
            // The target grows to 1.2 times the larger of the two x scales. Example: drop 1.0 and
            // drag 1.5 give 1.8.
            float newScale = drop.transform.localScale.x > drag.transform.localScale.x ? drop.transform.localScale.x * 1.2f : drag.transform.localScale.x * 1.2f;
            // Hiding the dragged fire lowers the active count that Game62.CheckOK tests.
            drag.gameObject.SetActive(false);
            drop.transform.localScale = new Vector3(newScale,newScale);
        }
        Debug.Log("OnDrop " + name);
    }
}
