/*
 * Lets the player turn a steering wheel by dragging, and wins if the wheel is left between 2 and
 * 95 degrees. An event trigger on the wheel routes drag begin, drag and drag end to this class.
 * Each drag step measures how far the pointer's angle around the wheel center changed, and rotates
 * the wheel by that amount. OnStartClick spins the wheel and leaves it at 105 degrees, just
 * outside the winning range.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
//推一推拖拽游戏(游戏21-1):方向、水平、垂直、赛车方向盘。



public class Game221 : GameBase
{
    public RectTransform CanvasObj;
    public RectTransform SteeringWheelObj;

    Vector3 NowPos;
    bool isClockwise = false;
    float RoundSum = 0;
    bool isFirstClick = true;


    void Start()
    {
        // Replaces any inspector value with this object's own RectTransform, which serves as the
        // space for pointer positions.
        CanvasObj = this.GetComponent<RectTransform>();
        var t = SteeringWheelObj.gameObject.AddComponent<MyEventTrigger>();
        t.AddListener(EventTriggerType.BeginDrag, (eventData) => { this.OnBeginDrag((PointerEventData)eventData); });
        t.AddListener(EventTriggerType.Drag, (eventData) => { this.OnDrag((PointerEventData)eventData); });
        t.AddListener(EventTriggerType.EndDrag, (eventData) => { this.OnEndDrag((PointerEventData)eventData); });
    }

    void OnBeginDrag(PointerEventData eventData)
    {
        // Each drag takes a fresh starting point, so no jump occurs.
        isFirstClick = true;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (Input.GetMouseButton(0))
        {
            Vector2 v2;
            // Pointer position in canvas-local space, then offset by the wheel's point in that space.
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(CanvasObj, Input.mousePosition, Camera.main, out v2))
            {
                Vector3 center = CanvasObj.InverseTransformPoint(SteeringWheelObj.position);
                v2.x = v2.x - center.x;
                v2.y = v2.y - center.y;

                Vector3 MousePos = new Vector3(v2.x, v2.y, 0);

                if (isFirstClick)
                {
                    NowPos = MousePos;
                    isFirstClick = false;
                }
                else
                {
                    Vector3 cros = Vector3.zero;
                    // The z of the cross product gives the turn direction. For example, moving
                    // from (1,0) to (0,-1) gives z = 1, so the move is clockwise and the wheel
                    // turns by -90 degrees.
                    cros = Vector3.Cross(MousePos, NowPos);

                    // A zero z, as when the pointer moves straight toward or away from the center,
                    // keeps the previous direction.
                    if (cros.z > 0)
                    {
                        isClockwise = true;
                    }
                    else if (cros.z < 0)
                    {
                        isClockwise = false;
                    }
                    if (NowPos != MousePos)
                    {
                        if (isClockwise)
                        {
                            // Vector3.Angle is unsigned, so the sign of the turn comes from
                            // isClockwise.
                            SteeringWheelObj.Rotate(new Vector3(0, 0, -Vector3.Angle(NowPos, MousePos)));
                        }
                        else
                        {
                            SteeringWheelObj.Rotate(new Vector3(0, 0, Vector3.Angle(NowPos, MousePos)));
                        }
                    }
                    NowPos = MousePos;
                }

                NowPos = MousePos;
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // eulerAngles.z is read in the range 0 to 360, so a wheel turned slightly clockwise reads
        // near 360 and does not win.
        if (SteeringWheelObj.eulerAngles.z >= 2 && SteeringWheelObj.eulerAngles.z <= 95)
        {
            LeanTween.delayedCall(0.2f, () =>
            {
                ShowWin(gameObject, 0.8f, true);
            });
        }
        Debug.Log("eulerAngles: " + (SteeringWheelObj.eulerAngles.z) + "localEulerAngles: " + SteeringWheelObj.localEulerAngles.z);
    }

    public void OnStartClick()
    {
        LeanTween.rotateAround(SteeringWheelObj.gameObject, Vector3.forward, 360f, 0.3f).setLoopCount(5).setOnComplete(() =>
           {
               SteeringWheelObj.eulerAngles = new Vector3(0, 0, 105);
           });
    }

    public void OnAdClick()
    {

    }
}
