/*
 * Runs a level about lighting wood and sending smoke through pipes. FireSmoke turns 2D collisions
 * with objects named PipeLineLeft or PipeLineRight into two UnityEvents. Game155 handles dragging:
 * PointDown records the held object, its position and sibling order, and OnDropFire marks success
 * when the wood is dropped on fireObj. OnPointUpline sends the object back unless that has
 * happened. The long-press handlers pick a smoke object, move the mouse to one side and win, while
 * the pipe handlers show both targets and pick the matching smoke.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FireSmoke : MonoBehaviour {
    public UnityEngine.Events.UnityEvent eventPipeLineLeft;
    public UnityEngine.Events.UnityEvent eventPipeLineRight;

    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }


    /// <summary>
    /// Matches the exact object name, so a pipe with any other name raises neither event.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other) {
        if (other.gameObject.name.Equals("PipeLineLeft")) { //左管道
            eventPipeLineLeft.Invoke();
        }
        else if (other.gameObject.name.Equals("PipeLineRight")) { //右管道
            eventPipeLineRight.Invoke();
        }
    }
}

public class Game155 : GameBase {
    public GameObject mouseObj;
    public GameObject mousePosRight;
    public GameObject mousePosLeft;
    public GameObject[] targetArr;
    public GameObject[] targetPosArr;
    public GameObject[] somkeObj;
    public GameObject woodObj;
    public GameObject fireObj;
    /// <summary>
    /// Set by PointDown and read by the release and drop handlers, so PointDown must run before
    /// either.
    /// </summary>
    private GameObject currentObj;
    private Vector3 oldPos;
    private bool hasWin;
    private bool isWoodFire;
    private int siblingIndex;

    void Start() {
        fireObj.GetComponent<DropCom>().onAcitonDrop += OnDropFire;
    }

    public void PointDown(GameObject obj) {
        currentObj = obj;
        oldPos = currentObj.transform.position;
        // Drawing the held object last puts it on top, and turning raycastTarget off lets the
        // target under the pointer receive the drop instead of the held image.
        siblingIndex = currentObj.transform.GetSiblingIndex();
        currentObj.transform.SetAsLastSibling();
        if (obj.GetComponent<Image>()) {
            obj.GetComponent<Image>().raycastTarget = false;
        }
    }

    public void OnPointUpline(GameObject obj) {
        if (currentObj.GetComponent<Image>()) {
            currentObj.transform.SetSiblingIndex(siblingIndex);
            currentObj.GetComponent<Image>().raycastTarget = true;
        }

        // The 0.2 s wait gives OnDropFire time to set isWoodFire. Nothing clears isWoodFire, so
        // once the wood is lit, later releases send nothing back.
        LeanTween.delayedCall(0.2f, () => {
            Debug.Log("PointerUp");
            if (!isWoodFire) {
                ShowError(currentObj);
                LeanTween.move(currentObj, oldPos, 0.3f);
            }
        });
    }

    public void OnDropFire(PointerEventData eventData) {
        // Only the wood dropped while the pointer is over fireObj itself counts; child 0 of the
        // wood is then shown.
        if (eventData.pointerEnter.gameObject == fireObj && currentObj == woodObj) {
            isWoodFire = true;
            Debug.Log("OnDropOk");
            woodObj.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    public void OnLongPress() {
        somkeObj[1].gameObject.SetActive(false);
        somkeObj[0].gameObject.SetActive(true);
        LeanTween.move(mouseObj, mousePosRight.transform.position, 0.2f).setOnComplete(() => {
            LeanTween.delayedCall(0.2f, () => { ShowWin(gameObject, 0.8f); });
        });
    }

    public void OnLongPress2() {
        somkeObj[0].gameObject.SetActive(false);
        somkeObj[1].gameObject.SetActive(true);
        LeanTween.move(mouseObj, mousePosLeft.transform.position, 0.2f).setOnComplete(() => {
            LeanTween.delayedCall(0.2f, () => { ShowWin(gameObject, 0.8f); });
        }).setOnStart(() => {
            // Turns the mouse 180 degrees about y as the tween starts, before it moves toward
            // mousePosLeft.
            mouseObj.transform.localEulerAngles = new Vector3(0, 180, 0);
        });
    }

    /// <summary>
    /// Both pipe handlers show both targets and differ only in which smoke object stays visible.
    /// </summary>
    public void OnPipeLineLeftCollider() {
        targetArr[0].SetActive(true);
        targetArr[1].SetActive(true);
        somkeObj[0].gameObject.SetActive(true);
        somkeObj[1].gameObject.SetActive(false);
    }

    public void OnPipeLineRightCollider() {
        targetArr[0].SetActive(true);
        targetArr[1].SetActive(true);
        somkeObj[0].gameObject.SetActive(false);
        somkeObj[1].gameObject.SetActive(true);
    }
}
