/*
 * Turns a drag into one of four swipe directions and raises the matching UnityEvent. OnBeginDrag
 * keeps the event data and the start point. Each OnDrag call compares the current position with
 * that point, checking horizontal before vertical, then moves the start point to the current
 * position. OnEndDrag resets the reported direction to None.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class DragGesture : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// 定义拖动的方向
    /// </summary>
    public enum DragType
    {
        None,   // 无
        Left,   // 左
        Right,  // 右
        Up,     // 上
        Down,   // 下
    }

    public UnityEvent DragLeftEvent;
    public UnityEvent DragRightEvent;
    public UnityEvent DragUpEvent;
    public UnityEvent DragDownEvent;

    /// <summary>
    /// Minimum movement in screen pixels along one axis before a direction counts.
    /// </summary>
    public float moveDistances = 10f;
    private Vector3 _startTouchPos;         // 触摸到物体的初始点
    private PointerEventData _pointerEventData;  // 指针事件数据
    private DragType _dragType;             // 拖动的方向

    void Start()
    {
    }

    public DragType GetDragDir()
    {
        return _dragType;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        _pointerEventData = eventData;
        _startTouchPos = _pointerEventData.position;
    }

    public bool CheckDistances()
    {
        // Only the x difference is measured, in screen pixels, against moveDistances; the vertical
        // swipes measure the y difference the same way.
        return Mathf.Abs((_pointerEventData.position.x - _startTouchPos.x))>moveDistances;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // 对比拖动的方向与移动距离
        if (_pointerEventData.position.x > _startTouchPos.x && CheckDistances()) // 往右边滑动
        {
            Debug.Log("往右边滑动");
            _dragType = DragType.Right;
            if (DragRightEvent != null)
                DragRightEvent.Invoke();

        }
        else if (_pointerEventData.position.x < _startTouchPos.x && CheckDistances())// 往左边滑动
        {
            Debug.Log("往左边滑动");
            _dragType = DragType.Left;
            if (DragLeftEvent != null)
                DragLeftEvent.Invoke();

        }
        else if (_pointerEventData.position.y > _startTouchPos.y && Mathf.Abs(_pointerEventData.position.y - _startTouchPos.y) > moveDistances)
        {
            _dragType = DragType.Up;

            if (DragUpEvent != null)
                DragUpEvent.Invoke();

        }
        else if (_pointerEventData.position.y < _startTouchPos.y && Mathf.Abs(_pointerEventData.position.y - _startTouchPos.y) > moveDistances)
        {
            _dragType = DragType.Down;

            if (DragDownEvent != null)
                DragDownEvent.Invoke();

        }

        // The start point is reset on every call, even when no direction passed. The threshold
        // therefore applies to movement since the previous drag call, so a slow drag below
        // moveDistances per call never fires an event.
        _startTouchPos = _pointerEventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        _dragType = DragType.None;
    }
}
