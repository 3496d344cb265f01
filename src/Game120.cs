/*
 * Holds two puzzles. Game120 wins when both the cloud and textQuestion have been dragged outside
 * fixed rectangles; this swaps the ice images and drives the car to points[1]. Tapping the car
 * instead drives it to points[0], shows an error and puts it back. Game128 needs obj1 dropped on
 * objOk1 and obj2 on objOk2, and two matching drops win.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Game120 : GameBase
{
    public GameObject[] points;
    public float speed;
    public Image cloudImg, sunImg;
    public GameObject ice, ice2,car;
    public Vector3 initCarPos;
    // Use this for initialization
    void Start()
    {
        // World position, restored after the wrong-path move.
        initCarPos = car.transform.position;
    }

    //结束滑动的时候
    public void OnPointUp(GameObject obj)
    {
        CheckSuccess();
    }
    public void CheckSuccess()
    {
        Vector2 v2 = cloudImg.GetComponent<RectTransform>().anchoredPosition;
        Vector2 textV2 = textQuestion.GetComponent<RectTransform>().anchoredPosition;

        // An item is outside once it passes any one edge; a cloud at (200, 400) is out because x >
        // 150.
        bool isCloudOut = v2.x > 150 || v2.x < -161 || v2.y > 602 || v2.y < 330;

        bool isTextOut = textV2.x > 205 || textV2.x < -215 || textV2.y > 30 || textV2.y < -132;

        // This runs on every release, so the win follows whichever of the two is moved out last.
        if (isCloudOut && isTextOut)
        {
            ice.gameObject.SetActive(false);
            ice2.gameObject.SetActive(true);
            LeanTween.delayedCall(0.2f, () =>
            {
                ice2.gameObject.SetActive(false);
                LeanTween.move(car, points[1].transform.position, 1f).setOnComplete(() =>
                {
                    ShowWin(car, 0.8f);
                });
            });

        }
    }
    public void OnClickCar()
    {
        // speed is the tween duration in seconds, not a rate.
        LeanTween.move(car, points[0].transform.position, speed).setOnComplete(() =>
        {
            ShowError(car);
            LeanTween.delayedCall(0.2f, () =>
            {
                car.transform.position = initCarPos;
            });
        });
    }
}

public class Game128 : GameBase
{
    public GameObject objOk1, objOk2;
    public GameObject obj1, obj2;
    private GameObject currentObj;
    private Vector3 oldPos;
    private bool hasWin;
    private bool checkError;
    private int siblingIndex;
    private int index;

    void Start()
    {
        // Both targets must carry a DropCom; the callbacks receive the pointer data so they can
        // check which target got the drop.
        objOk1.GetComponent<DropCom>().onAcitonDrop += OnDropOK1;
        objOk2.GetComponent<DropCom>().onAcitonDrop += OnDropOK2;
    }

    public void PointDown(GameObject obj)
    {
        currentObj = obj;
        checkError = true;
        oldPos = currentObj.transform.position;
        siblingIndex = currentObj.transform.GetSiblingIndex();
        // The piece is drawn on top while dragged; siblingIndex restores the order on release.
        currentObj.transform.SetAsLastSibling();
        if (obj.GetComponent<Image>())
            obj.GetComponent<Image>().raycastTarget = false;
    }

    public void OnPointUpline(GameObject obj)
    {
        if (currentObj.GetComponent<Image>())
        {
            currentObj.transform.SetSiblingIndex(siblingIndex);
            currentObj.GetComponent<Image>().raycastTarget = true;
        }

        // The wait lets a matching drop clear checkError first, so a correct drop isn't sent back
        // with an error.
        LeanTween.delayedCall(0.2f, () => {
            if (checkError)
            {
                ShowError(currentObj);
                LeanTween.move(currentObj,oldPos, 0.3f);
            }
        });
        
    }
    public void OnDropOK1(PointerEventData eventData)
    {
        // Only the matching pair counts, so obj2 dropped on objOk1 is still an error.
        if (eventData.pointerEnter.gameObject==objOk1&& currentObj==obj1)
        {
            index++;
            checkError = false;
            // Hiding the target stops a second drop there from counting again.
            objOk1.gameObject.SetActive(false);
            LeanTween.delayedCall(0.2f, () =>
            {
                currentObj.transform.position = objOk1.transform.position;
                CheckGameSuccess();
            });

        }
    }
    public void OnDropOK2(PointerEventData eventData)
    {
        if (eventData.pointerEnter.gameObject == objOk2 && currentObj == obj2)
        {
            index++;
            checkError = false;
            objOk2.gameObject.SetActive(false);
            LeanTween.delayedCall(0.2f, () =>
            {
                currentObj.transform.position = objOk2.transform.position;
                CheckGameSuccess();
            });
        }
        
    }

    //检查成功步骤
    public void CheckGameSuccess()
    {
        Debug.Log("index: " + index);
        if (index == 2)
        {
            hasWin = true;
            ShowWin(gameObject, 0.8f);
        }
        
    }

}
