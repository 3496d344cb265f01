/*
 * Tilts a seesaw with drag handlers and judges the result when a dragged piece is released.
 * Dragging right turns the seesaw clockwise down to 320 degrees, and dragging left turns it back
 * up to 359; both mark the drag as a seesaw drag. PointDown starts an object drag and clears that
 * mark, so a release after it returns the object to where it began.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game258 : GameBase
{
	public GameObject seesawObj;
    public GameObject womenObj;
    public float speed = 1;

    private Vector2 posLast;
    private GameObject currentObj;
    private Vector3 oldPos;
    private bool isDragRight;
    // Use this for initialization
    void Start () {
		
	}
    

    public void OnDragRight()
    {
        isDragRight = true;
        seesawObj.transform.Rotate(Vector3.forward, -speed * Time.deltaTime);
        // Example: at 0 degrees a clockwise step wraps z to about 359, which stays above 320;
        // further steps stop at 320.
        if(seesawObj.transform.eulerAngles.z < 320)
        {
            seesawObj.transform.eulerAngles = new Vector3(0, 0, 320);
        }
        
    }

    public void OnDragLeft()
    {
        isDragRight = true;
        seesawObj.transform.Rotate(Vector3.forward, speed * Time.deltaTime);
        // An anticlockwise tilt is limited to no higher than 359 degrees, also when it turns past
        // 360 and wraps round to a small angle.
        if(seesawObj.transform.eulerAngles.z >= 359 || seesawObj.transform.eulerAngles.z < 320)
        {
            seesawObj.transform.eulerAngles = new Vector3(0, 0, 359);
        }
    }

    public void PointDown(GameObject obj)
    {
        isDragRight = false;
        currentObj = obj;
        // Turning off raycasts on the dragged image lets pointer events reach what lies under it.
        oldPos = currentObj.transform.position;
        if (obj.GetComponent<Image>())
        {
            obj.GetComponent<Image>().raycastTarget = false;
        }
    }

    public void OnPointUpline(GameObject obj)
    {
        if (currentObj.GetComponent<Image>())
        {
            currentObj.GetComponent<Image>().raycastTarget = true;
        }

        if (isDragRight)
        {
            // Wins only with the seesaw tilted between 320 and 330 degrees, that is 30 to 40
            // degrees clockwise; an untouched seesaw at 0 does not count.
            if(seesawObj.transform.eulerAngles.z <= 330 && seesawObj.transform.eulerAngles.z != 0)
            {
                ShowWin(gameObject, 0.8f);
            }
        }
        else
        {
            LeanTween.delayedCall(0.2f, () =>
            {
                ShowError(currentObj); 
                LeanTween.move(currentObj, oldPos, 0.2f);
            });
        }

    }
}
