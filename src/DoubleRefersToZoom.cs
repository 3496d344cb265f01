/*
 * Scales this UI object with a two-finger pinch or with step buttons, and moves it by pointer drag
 * within its RectTransform plane. Update compares each frame's finger spacing with the spacing
 * stored from the previous frame and turns the change into a uniform scale step, while ClickAdd
 * and ClickReduce step by 0.1. Every scaling path raises onScaleEvent. The drag methods share
 * m_offset, which OnBeginDrag sets so that later drag calls keep the grab point under the pointer.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DoubleRefersToZoom : MonoBehaviour
{
    public UnityEvent onScaleEvent;
    public float minSize;
    public float maxSize;
    RectTransform m_rect;
    Vector3 m_offset;
    Touch oldTouch1;  //上次触摸点1(手指1)
    Touch oldTouch2;  //上次触摸点2(手指2)

    public bool isPrecision=true;
    /// <summary>
    /// Static, so every instance and any other class share one flag. It is true only while two
    /// touches are down and neither has ended or been cancelled.
    /// </summary>
    public static bool bScaleing;

    void Start()
    {
        m_rect = this.transform.GetComponent<RectTransform>();
    }

    void Update()
    {

        if (Input.touchCount <= 0)
        {
            return;
        }

        if(Input.touchCount==1)
        {
            bScaleing = false;
        }

        if (2 == Input.touchCount)    //双手指
        {
            //多点触摸, 放大缩小  
            Touch newTouch1 = Input.GetTouch(0);
            Touch newTouch2 = Input.GetTouch(1);

            //第2点刚开始接触屏幕, 只记录，不做处理  
            if (newTouch2.phase == TouchPhase.Began)
            {
                oldTouch2 = newTouch2;
                oldTouch1 = newTouch1;
                return;
            }

            if(newTouch2.phase == TouchPhase.Ended
                || newTouch2.phase == TouchPhase.Canceled
                || newTouch1.phase == TouchPhase.Ended
                || newTouch1.phase == TouchPhase.Canceled)
            {
                bScaleing = false;
            }
            else
            {
                bScaleing = true;
            }

            //计算老的两点距离和新的两点间距离，变大要放大模型，变小要缩放模型  
            float oldDistance = Vector2.Distance(oldTouch1.position, oldTouch2.position);
            float newDistance = Vector2.Distance(newTouch1.position, newTouch2.position);

            //两个距离之差，为正表示放大手势， 为负表示缩小手势  
            float offset = (newDistance - oldDistance) / 100f;

            Vector3 localScale = transform.localScale;
            Vector3 scale = new Vector3(localScale.x + offset, localScale.y + offset, localScale.z + offset);
            ////在这里限制最大和最小的缩放大小  
            if (scale.x > minSize && scale.y > minSize && scale.z > minSize)
            {
                transform.localScale = scale;

                //限制放大
                if (scale.x > maxSize && scale.y > maxSize && scale.z > maxSize)
                {
                    transform.localScale = new Vector3(maxSize, maxSize, maxSize);
                }
            }

            // Raised on every two-touch frame after the began frame, even when the scale was left
            // unchanged.
            onScaleEvent.Invoke();

            //记住最新的触摸点，下次使用  
            oldTouch1 = newTouch1;
            oldTouch2 = newTouch2;
        }

    }

    //鼠标按住开始拖动时
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (isPrecision)
        {
            Vector3 globalMousePos;
            // Keeps the offset from the pointer's world point to the object's position so the
            // object does not jump to the pointer.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(m_rect, eventData.position, eventData.pressEventCamera, out globalMousePos);
            m_offset = transform.position - globalMousePos;
        }
        else
        {
            m_offset = Vector3.zero;
                
        }
        SetDraggedPosition(eventData);
    }

    //鼠标按住拖动时
    public void OnDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);
    }

    //鼠标拖动结束开始
    public void OnEndDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);
    }

    private void SetDraggedPosition(PointerEventData eventData)
    {
        var rt = m_rect ;
        Vector3 globalMousePos;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            rt.position = globalMousePos + m_offset;
        }
    }

    public void ClickAdd()
    {
        var curSize = transform.localScale.x;
        curSize += 0.1f;
        if(curSize> maxSize)
        {
            curSize = maxSize;
        }

        // Steps by 0.1 and clamps at maxSize.
        transform.localScale = new Vector3(curSize, curSize, curSize);

        onScaleEvent.Invoke();
    }

    public void ClickReduce()
    {
        var curSize = transform.localScale.x;
        curSize -= 0.1f;
        if(curSize<minSize)
        {
            curSize = minSize;
        }

        // Steps by 0.1 and clamps at minSize.
        transform.localScale = new Vector3(curSize, curSize, curSize);

        onScaleEvent.Invoke();
    }
}
