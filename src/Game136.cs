/*
 * Drag puzzle that wakes the sleeper. A press clears isDragRight and saves the piece's position,
 * and OnDragRight sets the flag. The release either sends the piece back with an error, or opens
 * the door, shows mom and the wake-up image and wins.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Game136 : GameBase
{
    public GameObject doorObj,doorOpenObj;
    public GameObject momObj;
    public GameObject sleepObj, wakeUpObj;
    private GameObject currentObj;
    private Vector3 oldPos;
    private bool isDragRight;
    public void OnDragRight()
    {
        isDragRight = true;
        Debug.Log("OnDragRight");
    }
    // Use this for initialization
    void Start()
    {
    }
    public void PointDown(GameObject obj)
    {
        // Cleared on every press, so only an OnDragRight call during this drag counts.
        isDragRight = false;
        currentObj = obj;
        oldPos = currentObj.transform.position;
        // With the raycast off, objects under the dragged piece get pointer events.
        if (obj.GetComponent<Image>())
            obj.GetComponent<Image>().raycastTarget = false;
    }

    Vector3 _startTouchPos;
    PointerEventData _pointerEventData;
    public void OnPointUpline(GameObject obj)
    {
        if (currentObj.GetComponent<Image>())
            currentObj.GetComponent<Image>().raycastTarget = true;
        // The flag is checked at once on release, so it must already be set by then.
        if (!isDragRight)
        {
            LeanTween.delayedCall(0.2f, () =>
            {
                ShowError(currentObj);
                LeanTween.move(currentObj, oldPos, 0.2f);
            });

            return;
        }
        doorObj.gameObject.SetActive(false);
        sleepObj.gameObject.SetActive(false);
        doorOpenObj.gameObject.SetActive(true);
        wakeUpObj.gameObject.SetActive(true);
        momObj.gameObject.SetActive(true);
        LeanTween.delayedCall(0.2f, () =>
        {
            ShowWin(gameObject,0.8f);
        });
    }
}
