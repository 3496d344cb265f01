using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using com.ootii.Messages;

#region Game64

/// <summary>
/// Raises eventCollider only when a 2D collision starts with an object named exactly "ImageGirl".
/// Contacts with any other object are ignored. The name comparison is case sensitive, so renaming
/// that scene object stops the event.
/// </summary>
public class Game64Cake : MonoBehaviour
{
    public UnityEngine.Events.UnityEvent eventCollider;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.name == "ImageGirl")
        {
            eventCollider.Invoke();
        }
    }
}
/// <summary>
/// Same check as Game64Cake, but each instance has its own eventCollider, so the wall's Inspector
/// listeners are separate from the cake's.
/// </summary>
public class Game64Wall : MonoBehaviour
{
    public UnityEngine.Events.UnityEvent eventCollider;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.name == "ImageGirl")
        {
            eventCollider.Invoke();
        }
    }
}
#endregion

#region Game66

/// <summary>
/// Wins when the per-frame change in Input.acceleration.y exceeds distance. It then vibrates, swaps
/// the sleeping art for the awake art and calls ShowWin.
/// </summary>
public class Game66 : GameBase
{
	/// <summary>
	/// Holds last frame's reading. It starts at 0, so on the first frame the delta equals the raw
	/// reading.
	/// </summary>
	private float old_y;
	private float new_y;
	private float currentDistance;
	/// <summary>
	/// Compared against a single frame's change, not a running total. A slow tilt made of small
	/// per-frame steps never crosses it.
	/// </summary>
	public float distance;

	private bool hasWin;

	public GameObject objSleepRoot;
	public GameObject objWakupRoot;

	// Start is called before the first frame update
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
		// Once won, skipping the rest stops repeated vibration and repeated ShowWin calls on later
		// frames.
		if (hasWin) {
			return;
		}
		new_y = Input.acceleration.y;
		// Example: y moves from -0.2 to 0.5 in one frame, giving a delta of 0.7; with distance 0.5
		// that wins.
		currentDistance = new_y - old_y;
		old_y = new_y;

		if (currentDistance > distance) {
			Handheld.Vibrate ();
			hasWin = true;
			ShowWakupState ();
			ShowWin (gameObject, 1.5f, true);
		}
	}

	public void ClickError()
	{
		ShowError (gameObject);
	}

	public void ShowWakupState()
	{
		objSleepRoot.SetActive (false);
		objWakupRoot.SetActive (true);
	}
}
#endregion

#region Game67

/// <summary>
/// The player taps number buttons in the order stored in correctOrder. A wrong tap shows an error,
/// and 0.5 s later the title and button layout are reset and the positions reassigned.
/// </summary>
public class Game67 : GameBase
{
	public List<GameObject> listNumsObj; 

    /// <summary>
    /// Filled in Awake, which runs before Start, so the first ResetState already has positions to
    /// reassign.
    /// </summary>
    private List<Vector3> listPosInit;

	/// <summary>
	/// ClickNum compares the tapped value with the entry at curIndex, so each button's click
	/// argument must be one of these values.
	/// </summary>
	private int[] correctOrder = { 1, 6, 8, 2, 20, 17, 60, 33 };

	/// <summary>
	/// Counts the correct taps so far. Eight correct taps means the puzzle is solved.
	/// </summary>
	private int curIndex;

	void Awake ()
	{
        listPosInit = new List<Vector3>(listNumsObj.Count);
        for (int i = 0; i < listNumsObj.Count; i++)
        {
            listPosInit.Add(listNumsObj[i].transform.localPosition);
         
        }
    }

	// Start is called before the first frame update
	void Start ()
	{
		ResetState ();
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void ClickNum(int number)
	{
		// Example: after taps 1 and 6, curIndex is 2 and 8 is expected next. Tapping 2 instead
		// errors and schedules a reset.
		if (correctOrder [curIndex] == number) {
			curIndex++;
			// After the second correct tap, the title shrinks to the text before the first '|'.
			if (curIndex == 2) {
				HideTitleNumbers ();
			}

			if (curIndex == 8) {
				ShowWin (gameObject, 0.8f, true);
			}
		} else {
			ShowError (gameObject);
			// The delay lets the error feedback show before the layout changes under the player.
			LeanTween.delayedCall (0.5f, () => {
				ResetState ();
			});
		}
	}

	/// <summary>
	/// Hidden buttons come back on the next ResetState, because it reactivates every entry in
	/// listNumsObj.
	/// </summary>
	public void ClickHideBtn(GameObject obj)
	{
		obj.SetActive (false);
	}

	public void ResetState()
	{
		curIndex = 0;

		ShowTitle ();

        // The list is passed to MyUtility.Reshuffle and then applied by index. This pairs
        // listPosInit[i] with listNumsObj[i], so both lists must have the same length.
        MyUtility.Reshuffle(listPosInit);
        for (int i = 0; i < listPosInit.Count; i++)
        {
            listNumsObj[i].transform.localPosition = listPosInit[i];
        }

        for (int i = 0; i < listNumsObj.Count; i++)
        {
            listNumsObj[i].SetActive(true);
        }
    }

    private void HideTitleNumbers()
    {
        // The question must contain '|'; only the part before the first one is kept. For example,
        // "A|B" becomes "A".
        var index = levelInfo.question.IndexOf('|');
        textQuestion.text = levelInfo.question.Substring(0, index);
    }

    private void ShowTitle()
    {
        // Every '|' becomes a line break, so the full question shows on several lines.
        textQuestion.text = levelInfo.question.Replace("|", "\n");
    }
}
#endregion

#region Game69

/// <summary>
/// A staged drag puzzle. Dropping the noodle on bowl 1 swaps in bowl 2, OndrogBow2 runs a 1 s pour
/// that leads to bowl 3, and pressing bowl 3 shows bowl 4 and wins. Dropping water too early gives
/// an error.
/// </summary>
public class Game69 : GameBase
{
	public GameObject objNoodle;
	public GameObject objBow1;
	public GameObject objBow2;
	public GameObject objBow3;
	public GameObject objBow4;

	public GameObject objWater1;
	public GameObject objWater2;

	// Start is called before the first frame update
	void Start ()
	{
		// Subscribed here and removed in OnDestroy. objBow1 must carry a DropCom component.
		objBow1.GetComponent<DropCom> ().onAcitonDrop += OnDropBow1;
	}

	void OnDestroy()
	{
		objBow1.GetComponent<DropCom> ().onAcitonDrop -= OnDropBow1;

	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void OnDropBow1(UnityEngine.EventSystems.PointerEventData pointerEventData)
	{
		// pointerDrag is the object being dragged, matched by name. Drops of any other object are
		// ignored.
		if (pointerEventData.pointerDrag.name.Equals ("ButtonWater1")) {
			ShowError (gameObject);
			objWater1.GetComponent<DragCom> ().RevertPos ();
		} else if (pointerEventData.pointerDrag.name.Equals("ButtonNoodle")) {
			// objBow1 is deactivated, so it stops taking drops after this step.
			objNoodle.SetActive (false);
			objBow2.SetActive (true);
			objBow1.SetActive (false);
		}
	}

	public void OndrogBow2()
	{
		// The empty delayedCall works as a 1 s timer. setOnStart shows the pouring water, and
		// setOnComplete swaps bowl 2 for bowl 3 and hides that water.
		LeanTween.delayedCall (1, () => {
			
		}).setOnStart (() => {
			objWater2.SetActive (true);
			objWater1.SetActive (false);
		}).setOnComplete(()=>{
			objBow2.SetActive(false);
			objBow3.SetActive(true);
			objWater2.SetActive(false);
		});
	}

	public void OnDropBG()
	{
		// A background drop counts as an error only while bowl 2 is not yet shown.
		if (!objBow2.activeSelf) {
			objWater1.GetComponent<DragCom> ().RevertPos ();
			ShowError(gameObject);
		}
	}

	public void OnPressBow3()
	{
		objBow4.SetActive (true);
		objBow3.SetActive (false);
		ShowWin (gameObject, 0.8f, true);
	}
}
#endregion

#region Game7

/// <summary>
/// Tapping items builds up picked numbers. The confirm button compares the sorted picks with
/// {3,3,6}, then wins, or shows an error and shuffles the items.
/// </summary>
public class Game7 : GameBase
{
	/// <summary>
	/// Each item's name must parse as an int. Its children are markers revealed one per tap.
	/// </summary>
	public Transform[] items;

	private List<Vector3> itemPos = new List<Vector3> ();

	/// <summary>
	/// Maps a tapped number to the number of extra taps on it. The first tap stores 0, and each
	/// later tap adds 1.
	/// </summary>
	private Dictionary<int, int> answerDic = new Dictionary<int, int> ();

	/// <summary>
	/// Kept in sorted order, because CheckAnswer sorts the picks before comparing, so tap order
	/// never matters.
	/// </summary>
	private List<int> correctAnswer = new List<int> {3,3,6};
	private int index;

	// Start is called before the first frame update
	void Start ()
	{
		for (int i = 0; i < items.Length; i++) {
			// World positions are recorded once. ResetGame then deals them back out among the
			// items.
			itemPos.Add (items [i].transform.position);
		}
	}

	public void OnPointUpline(GameObject obj)
	{
		// Only three taps are accepted, matching the length of correctAnswer.
		if (index > this.correctAnswer.Count-1)
		{
			return;
		}

		// int.Parse throws if the tapped object's name is not an integer.
		int number = int.Parse(obj.name);

		if (!answerDic.ContainsKey (number)) {
			answerDic.Add (number, 0);
		} else {
			answerDic [number]++;
		}
		index++;

		// The marker index equals the taps on this item minus one; for example, a second tap on
		// "3" shows child 1.
		obj.transform.GetChild (answerDic [number]).gameObject.SetActive (true);
	}

	public void ButtonClick()
	{
		// Feedback waits 0.2 s. On failure the reset waits another 0.2 s after the error.
		if (CheckAnswer ()) {
            LeanTween.delayedCall(0.2f, () => {
                ShowWin(gameObject, 0.8f, true);
            });
		} else {
            LeanTween.delayedCall(0.2f, () => {
                ShowError(gameObject);

                LeanTween.delayedCall(0.2f, () => {
                    ResetGame();
                });
            });
		}
	}

	void ResetGame()
	{
		index = 0;
		answerDic.Clear ();
		// Works on a copy, and each position is removed once used. This gives every item a
		// distinct recorded position in random order.
		List<Vector3> itemPosTemp = new List<Vector3>(itemPos);

		for (int i = 0; i < items.Length; i++) {
			for (int j = 0; j < items [i].childCount; j++) {
				items [i].GetChild (j).gameObject.SetActive (false);
			}

			// This local shadows the field index, which was already zeroed above.
			int index = Random.Range(0,itemPosTemp.Count);
			items [i].transform.position = itemPosTemp[index];
			itemPosTemp.RemoveAt (index);
		}
	}

	public bool CheckAnswer()
	{
		List<int> tempA = new List<int> ();

		// Dictionary order is not guaranteed, hence the Sort. Example: taps 3, 6, 3 give {3:1,
		// 6:0}, which expands to [3,3,6] and matches.
		foreach (var item in answerDic) {
			tempA.Add (item.Key);
			for (int i = 0; i < item.Value; i++) {
				tempA.Add (item.Key);
			}
		}

		tempA.Sort();

		return tempA.SequenceEqual(this.correctAnswer);
	}
}
#endregion

#region Game70

/// <summary>
/// Counts brush strokes during a drag. Each pointer move of more than 50 pixels from the last
/// counted point is one stroke. Strokes either drive Game70's fade or are broadcast as
/// BRUSH_MOVEING; a press without a drag sends BRUSH_CLICK.
/// </summary>
public class BtnBrush : MonoBehaviour ,IDragHandler, IPointerDownHandler,IPointerUpHandler{

    /// <summary>
    /// Only ResetState clears this, so strokes keep adding up across separate drags.
    /// </summary>
    private int count;
    private bool hasDrag;
    public Game70 game70;
    private Vector2 posLast;
    private Vector2 pointDownPosition;

    // Start is called before the first frame update
    void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void OnDrag(PointerEventData eventData)
	{
        hasDrag = true;

        var newPos = eventData.position;
        // The distance is in screen pixels. From (0,0), a move to (30,40) is exactly 50, so it is
        // not counted.
        if (Vector2.Distance(posLast, newPos) > 50f)
        {
            count++;
            posLast = newPos;
            if (game70 != null)
            {
                // The float cast avoids integer division. Count 1 gives 0.8, count 4 gives 0.2,
                // and count 5 or more gives 0 or less, clamped to 0 below.
                float r = 1-((float)count / 5);

                game70.ChangeWuziFade(r < 0 ? 0 : r);
            } else {
                // With no Game70 assigned, the running count is sent through MessageDispatcher
                // with a 0 delay.
                MessageDispatcher.SendMessage(this, Events.BRUSH_MOVEING, count, 0f);
            }
        } 
	}

	public void OnPointerDown(PointerEventData eventData)
	{
        // Makes the first stroke measure from the press point rather than from where the previous
        // drag ended.
        posLast = eventData.position;
    }

	public void ResetState()
	{
        count = 0;
    }

	public void OnPointerUp(PointerEventData eventData)
    {
        // Telling a tap from a drag relies on OnDrag having set hasDrag during this press.
        if (!hasDrag)
        {
            MessageDispatcher.SendMessage(Events.BRUSH_CLICK, 0f);
        }

        hasDrag = false;
    }

}

/// <summary>
/// Fades imageWuZi by the alpha BtnBrush computes. Once the alpha drops below 0.1, it hides the
/// image and wins, only once.
/// </summary>
public class Game70 : GameBase
{
	public Image imageWuZi;

	private bool hasWin;

	// Start is called before the first frame update
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void ClickError()
	{
		ShowError (gameObject);
	}

    public void ChangeWuziFade(float r)
    {
        if (!hasWin)
        {
            // RGB is forced to white, so any tint set on the image is replaced.
            imageWuZi.color = new Color(1f, 1f, 1f, r);

            // With BtnBrush's steps, the fifth stroke gives r = 0 and wins; the fourth stroke's
            // 0.2 does not.
            if (r < 0.1f)
            {
                imageWuZi.gameObject.SetActive(false);
                ShowWin(gameObject, 0.8f, true);
                hasWin = true;
            }
        }
    }
}
#endregion

#region Game71

/// <summary>
/// Compares the typed text exactly with a fixed string. There is no trimming, so extra spaces fail.
/// </summary>
public class Game71 : GameBase
{
	public InputField inputField;

	public void ConfirmClick()
	{
		if (inputField.text == "70773") {
			ShowWin (gameObject, 0.8f, true);
		} else {
			ShowError (gameObject);
		}
	}
}

#endregion

#region Game72
/// <summary>
/// Wins when certain OK objects are dropped on each other. All three DropCom components report to
/// OnDropOK, which accepts three press and drop pairs.
/// </summary>
public class Game72 : GameBase
{
	public Transform transTarget;

	public GameObject objOK1;
	public GameObject objOK2;
	public GameObject objOK3;

	private bool hasWin;

	// Start is called before the first frame update
	void Start ()
	{
		objOK1.GetComponent<DropCom> ().onAcitonDrop += OnDropOK;
		objOK2.GetComponent<DropCom> ().onAcitonDrop += OnDropOK;
		objOK3.GetComponent<DropCom> ().onAcitonDrop += OnDropOK;
	}

    // Update is called once per frame
    void Update ()
	{
		
	}

	public void OnPointerClickError(GameObject obj)
	{
		ShowError (obj);
	}

	public void OnPointerDown(GameObject obj)
	{
		// While objOK1 or objOK2 is pressed, it stops blocking raycasts, so the object under the
		// pointer at release becomes pointerEnter. OnPointerUp restores this; objOK3 is never
		// changed.
		if (obj == objOK1 || obj == objOK2) {
			obj.GetComponent<Image> ().raycastTarget = false;
		}
	}

	public void OnPointerUp(GameObject obj)
	{
		if (obj == objOK1 || obj == objOK2) {
			obj.GetComponent<Image> ().raycastTarget = true;
		}
	}

	public void OnDropOK(UnityEngine.EventSystems.PointerEventData eventData)
	{
        // pointerPress is where the press began and pointerEnter is what lies under the pointer at
        // the drop. Each accepted pair tweens objOK1 to transTarget over 0.2 s, then calls ShowWin
        // at objOK2.
        if (eventData.pointerPress == objOK1 && eventData.pointerEnter == objOK2) {
			hasWin = true;
            LeanTween.move(objOK1, transTarget.position, 0.2f).setOnComplete(()=> {
                ShowWin(objOK2, 0.8f, true);
            });
        } else if (eventData.pointerPress == objOK2 && eventData.pointerEnter == objOK1) {
			hasWin = true;
            LeanTween.move(objOK1, transTarget.position, 0.2f).setOnComplete(()=> {
                ShowWin(objOK2, 0.8f, true);
            });
        } else if (eventData.pointerPress == objOK1 && eventData.pointerEnter == objOK3) {
			hasWin = true;
            LeanTween.move(objOK1, transTarget.position, 0.2f).setOnComplete(()=> {
                ShowWin(objOK2, 0.8f, true);
            });
        }
	}
}
#endregion

#region Game73

/// <summary>
/// Dragging mouseObj nudges arrowsObj in the drag direction. On release, flags set by the Stay and
/// Exit methods choose the previous level, a win or an error.
/// </summary>
public class Game73 : GameBase
{
	public GameObject mouseObj;
	public GameObject arrowsObj;

	// 运动方向速度
	public float moveSpeed = 1;

	private Vector3 offset;
	private RectTransform _rectTransform;

	/// <summary>
	/// Set by PreviousStayLevel and NextStayLevel, and cleared by the matching Exit methods.
	/// </summary>
	private bool isPrevious;
	private bool isNext;
	private Vector3 _startTouchPos;

	// Start is called before the first frame update
	void Start ()
	{
		offset = mouseObj.transform.position - arrowsObj.transform.position;

		_rectTransform = GetComponent<RectTransform> ();
		// Drag callbacks are attached in code at Start by adding MyEventTrigger to mouseObj.
		var trigger = mouseObj.gameObject.AddComponent<MyEventTrigger>();
		trigger.AddListener(EventTriggerType.BeginDrag, (eventData) => {
			OnBeginDrag((PointerEventData)eventData);
		});
		trigger.AddListener(EventTriggerType.Drag, (eventData) => {
			OnDrag((PointerEventData)eventData);
		});
		trigger.AddListener(EventTriggerType.EndDrag, (eventData) => {
			OnEndDrag((PointerEventData)eventData);
		});
	}

	private void OnBeginDrag(PointerEventData eventData)
	{
		_startTouchPos = eventData.position;
	}

	public void OnDrag(PointerEventData eventData)
	{
		Vector3 pos;
		// Projects Input.mousePosition, not eventData.position, onto this RectTransform's plane
		// using Camera.main. If that fails, nothing moves and _startTouchPos is not updated.
		if (RectTransformUtility.ScreenPointToWorldPointInRectangle (_rectTransform, Input.mousePosition, Camera.main, out pos)) {
			mouseObj.transform.position = pos;
			// Horizontal change wins; a vertical step happens only when x is exactly unchanged.
			// Each event moves moveSpeed*deltaTime, for example 1*0.02 = 0.02 units, however far
			// the pointer moved.
			if (eventData.position.x > _startTouchPos.x) {
				//向右
				arrowsObj.transform.position += Vector3.right * moveSpeed * Time.deltaTime;
			} else if (eventData.position.x < _startTouchPos.x) {
				//向左
				arrowsObj.transform.position += Vector3.left * moveSpeed * Time.deltaTime;
			} else if (eventData.position.y > _startTouchPos.y) {
				arrowsObj.transform.position += Vector3.up * moveSpeed * Time.deltaTime;
			} else if (eventData.position.y < _startTouchPos.y) {
				arrowsObj.transform.position += Vector3.down * moveSpeed * Time.deltaTime;
			}
			// The next event compares with this one, so direction is judged per event, not from
			// where the drag started.
			_startTouchPos = eventData.position;
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		
	}

	public void PreviousStayLevel()
	{
		isPrevious = true;
	}

	public void NextStayLevel()
	{
		isNext = true;
	}

	public void PreviousExitLevel()
	{
		isPrevious = false;
	}

	public void NextExitLevel()
	{
		isNext = false;
	}

	public void OnPointerUp()
	{
		// Previous is checked first, so if both flags are set, the previous level opens.
		if (isPrevious) {
			// 是否元素移动到左边边界上停着，并且鼠标左键释放了
			//进入上一关
			Debug.Log("isPrevious");
			UIManager.OpenUI("PanelGame").GetComponent<UIPanelGame>().StartLevel(curLevel-1);
		}else if(isNext) {
			// 是否元素移动到右边边界上停着，并且鼠标左键释放了
			//进入下一关
			Debug.Log("isNext");
			ShowWin(gameObject, 0.8f, true);
		}else{
			//放错了
			ShowError (gameObject);
		}
	}
}
#endregion

#region Game73Arrows

/// <summary>
/// Turns 2D trigger contacts with objects named ImagePrevious or ImageNext into UnityEvents. Stay
/// fires on every physics step while they overlap and Exit fires when they separate, so listeners
/// can track a held state.
/// </summary>
public class Game73Arrows : MonoBehaviour
{
	public UnityEngine.Events.UnityEvent eventPrevious;
	public UnityEngine.Events.UnityEvent eventNext;

	public UnityEngine.Events.UnityEvent evnetPreviousExit;
    public UnityEngine.Events.UnityEvent evnetNextExit;

    void OnTriggerStay2D(Collider2D other)
    {
		if (other.gameObject.name.Equals ("ImagePrevious")) {
			eventPrevious.Invoke ();
		} else if (other.gameObject.name.Equals ("ImageNext")) {
			eventNext.Invoke ();
		}
	}

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name.Equals("ImagePrevious"))
        {
            evnetPreviousExit.Invoke();
        }
        else if (other.gameObject.name.Equals("ImageNext"))
        {
            evnetNextExit.Invoke();
        }
    }
}
#endregion

#region Game74

/// <summary>
/// Drag puzzle: dropping the bag on the man hides both and starts a walk to endPos, then wins. Any
/// other release sends the dragged item back with an error.
/// </summary>
public class Game74 : GameBase
{
	public Transform endPos;
	/// <summary>
	/// Passed as the tween duration in seconds, so a larger value means a slower walk.
	/// </summary>
	public int moveSpeed = 3;

	public Sprite[] womenSprites;

	public GameObject womenObj;

	public GameObject manShowObj;

	public GameObject bagObj;
	public GameObject manObj;

	private Image womenImg;

	private GameObject currentObj;
    private Vector3 oldPos;

	private bool hasWin;

    private int siblingIndex;

    // Start is called before the first frame update
    void Start ()
	{
		womenImg = womenObj.GetComponent<Image> ();
		manObj.GetComponent<DropCom> ().onAcitonDrop += OnDropOK;
	}

	public void PointDown(GameObject obj)
	{
		currentObj = obj;
        oldPos = currentObj.transform.position;
        // Saves the draw order so OnPointUpline can undo SetAsLastSibling, which draws the item on
        // top while dragged.
        siblingIndex = currentObj.transform.GetSiblingIndex();
        currentObj.transform.SetAsLastSibling ();

		// Turning off raycasts lets the drop reach manObj underneath the dragged item.
		if (obj.GetComponent<Image> ()) {
			obj.GetComponent<Image> ().raycastTarget = false;
		}
	}

	public void OnPointUpline(GameObject obj)
	{
		// currentObj must have been set by PointDown. Without an Image, the draw order is not
		// restored either.
		if (currentObj.GetComponent<Image> ()) {
			currentObj.transform.SetSiblingIndex(siblingIndex);
			currentObj.GetComponent<Image> ().raycastTarget = true;
		}

        // The 0.2 s wait gives OnDropOK time to set hasWin before deciding. If not won, the item
        // tweens back to oldPos over 0.3 s.
        LeanTween.delayedCall(0.2f, () => {
            if (!hasWin)
            {
                ShowError(currentObj);
                LeanTween.move(currentObj, oldPos, 0.3f);
            }
		});
	}

	public void OnDropOK(UnityEngine.EventSystems.PointerEventData eventData)
	{
		if (eventData.pointerEnter.gameObject == manObj && currentObj == bagObj) {
			hasWin = true;

			manShowObj.gameObject.SetActive (true);
			manObj.gameObject.SetActive (false);
			bagObj.gameObject.SetActive (false);

			LeanTween.move (manShowObj, endPos, moveSpeed).setOnComplete (() => {
			});
			LeanTween.move (womenObj, endPos, moveSpeed).setOnUpdate ((float f) => {
				// Alternates between two sprites, so womenSprites needs at least two. For example,
				// f = 0.25 gives Ceil(2.5) = 3, and 3 % 2 = 1.
				var index = (int)(Mathf.Ceil (f * 10) % 2);
				womenImg.sprite = womenSprites [index];
			});
			// The win shows 0.2 s after the drop while the walk tween keeps running.
			LeanTween.delayedCall (0.2f, () => {
				ShowWin (gameObject, 0.8f, true);
			});
		}
	}
}
#endregion

#region Game76

/// <summary>
/// Click-counting puzzle: press orange exactly three times, then green. The third green press shows
/// the orange sprite for 2 s, and a green press in that window fails. After the window, the fifth
/// green press wins.
/// </summary>
public class Game76 : GameBase
{
	public Sprite spriteOrange;

	public Sprite spriteGreen;

	private int countClickOrange;
	private int countClickGreen;

	public Text textCountClickOrange;
	public Text textCountClickGreen;
	public Image imageGreen;

	/// <summary>
	/// True only during the 2 s window opened by the third green press.
	/// </summary>
	private bool bStateChange;

	// Start is called before the first frame update
	void Start ()
	{
		ResetState ();
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void ClickGreen()
	{
		countClickGreen++;
		textCountClickGreen.text = countClickGreen.ToString ();
		// Any green press while the orange count is not 3 is an error, including the first green
		// press.
		if (countClickOrange == 3) {
			if (countClickGreen == 3) {
				imageGreen.sprite = spriteOrange;
				bStateChange = true;
				LeanTween.delayedCall (2, () => {
					imageGreen.sprite = spriteGreen;
					bStateChange = false;
				});
			} else {
				if (bStateChange) {
					ShowError (gameObject);
					// Invoke finds the method by name string, so renaming ResetState breaks this
					// call without a compile error.
					Invoke ("ResetState", 0.5f);
				} else {
					// Example: orange 3; green 1 and 2 do nothing; green 3 opens the window; after
					// 2 s, green 4 does nothing and green 5 wins; a sixth press errors.
					if (countClickGreen == 5) {
						ShowWin (gameObject, 0.8f, true);
					}else if(countClickGreen > 5){
						ShowError (gameObject);
						Invoke ("ResetState", 0.5f);
					}
				}
			}
		} else {
			ShowError (gameObject);
			Invoke ("ResetState", 0.5f);
		}

	}

	public void ClickOrange()
	{
		countClickOrange++;
		textCountClickOrange.text = countClickOrange.ToString ();
		// Unlike the green errors, this resets at once, with no 0.5 s delay.
		if (countClickOrange > 8) {
			ShowError (gameObject);
			ResetState ();
		}
	}

	void ResetState()
	{
		imageGreen.sprite = spriteGreen;
		countClickGreen = 0;
		countClickOrange = 0;
		// Labels are blanked rather than set to "0" until the next press.
		textCountClickGreen.text = "";
		textCountClickOrange.text = "";
		bStateChange = false;
	}
}
#endregion

#region Game78

/// <summary>
/// Swaps the wake art for the sleep art and wins once the raw Input.acceleration.y exceeds 0.9.
/// This uses the reading itself, not a per-frame change.
/// </summary>
public class Game78 : GameBase
{
	public GameObject objWake;
	public GameObject objSleep;

	// Start is called before the first frame update
	void Start ()
	{
		objWake.SetActive (true);
		objSleep.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{
		if (!bWin && Input.acceleration.y > 0.9) {
			objWake.SetActive (false);
			objSleep.SetActive (true);
			ShowWin (gameObject, 0.8f, true);
		}
	}

	/// <summary>
	/// Every drag release is reverted and counted as an error.
	/// </summary>
	public void OnDragPointUp(DragCom dragCom)
	{
		dragCom.RevertPos ();
		ShowError (gameObject);
	}
}

#endregion

#region Game8

/// <summary>
/// A draggable UI button that keeps the grab offset while dragging. A click is routed to Game8 by
/// the pressed object's name, except for the release that ends a drag.
/// </summary>
public class ButtonWaterMelon : MonoBehaviour , IDragHandler ,IPointerDownHandler,IPointerClickHandler{

	/// <summary>
	/// anchoredPosition minus the pointer's local point, captured on press.
	/// </summary>
	private Vector2 offset = new Vector3 ();
	public Game8 game8;
	public RectTransform parentRectTransform;

	private RectTransform _rectTransform;
	private bool hasDrag;

	// Start is called before the first frame update
	void Start ()
	{
		_rectTransform = GetComponent<RectTransform> ();
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// A click that follows a drag only clears the flag, so releasing a drag never counts as a
		// tap.
		if (hasDrag) {
			hasDrag = false;
			return;
		}

		// Only an object named "ButtonRight" counts as correct; every other instance reports an
		// error.
		if (eventData.pointerPress.name.Equals ("ButtonRight")) {
			game8.ClickRight (gameObject);
		} else {
			game8.ClickError (gameObject);
		}
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        Vector2 localPos;
        Vector2 pos = eventData.position;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, pos, eventData.enterEventCamera, out localPos))
        {
            // Example: anchored (100,50) with the pointer at (120,40) gives an offset of (-20,10).
            // Dragging to (200,40) later sets the position to (180,50), so the button does not
            // jump under the finger.
            offset = _rectTransform.anchoredPosition - localPos;
        }
    }

    public void OnDrag(PointerEventData eventData)
	{
		hasDrag = true;
		Vector2 localPos;
		Vector2 pos = eventData.position;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, pos, eventData.enterEventCamera, out localPos))
        {
            _rectTransform.anchoredPosition = offset + localPos;
		}
	}
}

/// <summary>
/// Unlike most games here, ClickRight plays the OK effect at the button and opens UIPanelWin
/// directly 0.5 s later, instead of calling ShowWin.
/// </summary>
public class Game8 : GameBase
{
	// Start is called before the first frame update
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void ClickRight(GameObject objBtn)
	{
		UIPanelGame.Instance.PlayOK (objBtn.transform.position);
		LeanTween.delayedCall (0.5f, () => {
			UIPanelWin.Show (levelInfo, curLevel);
		});
	}

	public void ClickError(GameObject objBtn)
	{
		UIPanelGame.Instance.PlayError (objBtn.transform.position);
	}
}

#endregion

#region Game81

public class Game81 : GameBase
{
	public GameObject objElephent;
	public GameObject objElephentLeft;
	public GameObject objElephentRight;

	public GameObject objBtnCopy;

	// Start is called before the first frame update
	void Start ()
	{
		// The copy button stays hidden until ShowCopyButton is called.
		objBtnCopy.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void ClickWatchVideo()
	{
		// The callback ignores its int and string arguments and shows the same 2-unit hint
		// message.
		ADManager.ShowRewardVideo("", 0, "", (int i, string s) =>
		{
			UIHintMessage.Show("看视频，我依旧孤单..", 2);
		});
	}
		
	public void ShowCopyButton()
	{
		objBtnCopy.SetActive (true);
	}

	public void StartCopy()
	{
		// The clone shares the original's parent and the same 0.3 s tween. Only the original's
		// tween completion triggers the win.
		LeanTween.move(Instantiate(objElephent.gameObject, objElephent.transform.parent), objElephentRight.transform.position, 0.3f
		);
		LeanTween.move (objElephent, objElephentLeft.transform.position, 0.3f).setOnComplete(()=>{
			ShowWin(gameObject, 0.8f, true);
		});
	}
}

#endregion

#region 83

/// <summary>
/// Same idea as Game66 with a fixed 0.8 threshold: a large one-frame jump in acceleration.y swaps
/// the normal art for the alternate art, vibrates and wins. The GameBase flag bWin stops repeats.
/// </summary>
public class Game83 : GameBase
{
	//正常的状态
	public GameObject objRootNormal;
	public GameObject objRootYun;

	//第一次加速度传感器返回的值
	private float previousAccY;
	//第二次加速度传感器返回的值
	private float currentAccY;

	/// <summary>
	/// The change in y between consecutive frames. Since previousAccY starts at 0, the first
	/// frame's value is the raw reading.
	/// </summary>
	private float dAccY;

	// Start is called before the first frame update
	void Start ()
	{
		objRootNormal.SetActive (true);
		objRootYun.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{
		if (bWin) {
			return;
		}
		Acceleration ();

		// Example: going from 0.1 to 1.0 in one frame gives 0.9 and wins, while a slow tilt never
		// does.
		if(dAccY > 0.8f) {
			objRootNormal.SetActive (false);
			objRootYun.SetActive (true);
			Vibration ();
			ShowWin (gameObject, 1.5f, true);
		}
	}

	public void ClickError()
	{
		ShowError (gameObject);
		Vibration ();
	}

	private void Acceleration()
	{
		// 获取加速度传感器的值
		// -- 上下垂直方向
		currentAccY = Input.acceleration.y;
		dAccY = currentAccY-previousAccY;

		previousAccY = currentAccY;
	}

	private void Vibration()
	{
		Handheld.Vibrate();
	}
}
#endregion
