/*
 * Turns a steering wheel by following the pointer around the wheel's center, and wins when a drag
 * ends with the wheel near a half turn. Start registers drag handlers on the wheel. OnBeginDrag
 * clears the reference point, and each OnDrag turns the wheel by the angle between the previous
 * and current pointer vectors, measured from the wheel center. OnEndDrag checks the resulting
 * rotation.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Game29 : GameBase
{
    public RectTransform CanvasObj;

    //转轮物体
    public RectTransform SteeringWheelObj;

    //当前坐标
    private Vector3 NowPos;
    //是否顺时针
    private bool isClockwise;
    //是否第一次点击
    private bool isFirstClick = true;

    //转动度数
    private float RoundSum = 0;
	// Use this for initialization
	void Start () {

        // Replaces any inspector value with this object's own RectTransform, which becomes the
        // space for pointer coordinates.
        CanvasObj = this.GetComponent<RectTransform>();

        MyEventTrigger eventTrigger = SteeringWheelObj.gameObject.AddComponent<MyEventTrigger>();
		eventTrigger.AddListener (EventTriggerType.BeginDrag, eventData => {
			OnBeginDrag((UnityEngine.EventSystems.PointerEventData)eventData);
		});
		eventTrigger.AddListener (EventTriggerType.Drag, eventData => {
			OnDrag((UnityEngine.EventSystems.PointerEventData)eventData);
		});
		eventTrigger.AddListener (EventTriggerType.EndDrag, eventData => {
			OnEndDrag((UnityEngine.EventSystems.PointerEventData)eventData);
		});
	}

	void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
	{
        // Each drag starts fresh: its first frame only sets the reference point.
        isFirstClick = true;
    }

	public void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
	{

        // Uses the mouse position from Input rather than from the event, and only while mouse
        // button 0 is held.
        if (Input.GetMouseButton(0))
        {

            Vector2 movePos;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(CanvasObj, Input.mousePosition,
                Camera.main, out movePos))
            {

                //对应中心点
                Vector3 center = CanvasObj.InverseTransformPoint(SteeringWheelObj.position);
                movePos.x = movePos.x - center.x;
                movePos.y = movePos.y - center.y;

                //移动坐标
                Vector3 Pos = new Vector3(movePos.x, movePos.y, 0);

                //如果是第一次,当前移动坐标就作为当前坐标
                if (isFirstClick)
                {
                    NowPos = Pos;
                    isFirstClick = false;
                }

                //利用差值判断是否顺时针
                Vector3 t = Vector3.Cross(Pos, NowPos);
                // Example: moving from (1,0) to (0,-1) gives a cross z of 0*0 - (-1)*1 = 1, so the
                // move is clockwise. A zero z, from collinear points, keeps the previous
                // direction.
                if (t.z > 0)
                {
                    isClockwise = true;
                }
                else if (t.z < 0)
                {
                    isClockwise = false;
                }

                //角度转化为旋转
                if (NowPos != Pos)
                {
                    if (isClockwise)
                    {
                        // Vector3.Angle is unsigned (0 to 180), so the sign comes from
                        // isClockwise, with clockwise as a negative z rotation; the example above
                        // turns the wheel by -90.
                        SteeringWheelObj.Rotate(new Vector3(0, 0, -Vector3.Angle(NowPos, Pos)));
                    }
                    else
                    {
                        SteeringWheelObj.Rotate(new Vector3(0, 0, Vector3.Angle(NowPos, Pos)));
                    }
                }


                NowPos = Pos;
            }
        }


    }
	public void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
	{
        //真实度数为负值 和 正值 分别是 170/190
        if ((SteeringWheelObj.eulerAngles.z >= 170 && SteeringWheelObj.eulerAngles.z <= 190) ||
            (SteeringWheelObj.eulerAngles.z >= -190 && SteeringWheelObj.eulerAngles.z <= -170))
        {
            LeanTween.delayedCall(0.2f, () =>
            {
                ShowWin(gameObject, 0.8f);
            });
        }

        Debug.Log("eulerAngles: "+ SteeringWheelObj.eulerAngles.z + "localEulerAngles: " + SteeringWheelObj.localEulerAngles.z);

    }
}
