/*
 * Runs a door-and-key level where the key appears only after the device is tilted. Update watches
 * Input.acceleration until the key is shown. The drag handlers send any item other than the key
 * back with an error, and dropping the key on the lock wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game158 : GameBase {
    private bool hasWin;
    public GameObject doorObj;
    public GameObject lockObj;
    public GameObject keyObj;
    public Transform[] keyPosArr;
    private GameObject currentObj;
    private Vector3 oldPos;

    private void Update() {
        // bWin comes from the base class. The check stops once the key is active, so the key
        // appears once, when acceleration y exceeds 0.9, nearly a full g along the device's y
        // axis.
        if (bWin == false && !keyObj.activeSelf) {
            if (Input.acceleration.y > 0.9f)
            {
                keyObj.gameObject.SetActive(true);
                LeanTween.move(keyObj, keyPosArr[1], 0.3f);
            }
        }
    }

    public void PointDown(GameObject obj) {
        currentObj = obj;
        oldPos = currentObj.transform.position;
        if (obj.GetComponent<Image>()) {
            obj.GetComponent<Image>().raycastTarget = false;
        }
    }

    public void OnPointUpline(GameObject obj) {
        if (currentObj.GetComponent<Image>()) {
            currentObj.GetComponent<Image>().raycastTarget = true;
        }

        // The key is left where it was released, so a miss does not return it.
        if (currentObj != keyObj) {
            ShowError(currentObj);
            LeanTween.move(currentObj, oldPos, 0.3f);
        }
    }

    public void OnDropLock(GameObject obj) {
        // A drop of any other item on the lock does nothing here; that item's release sends it
        // back.
        if (currentObj == keyObj) {
            LeanTween.delayedCall(0.2f, () => { ShowWin(gameObject); });
        }
    }

    public void OnDropDoor(GameObject obj) {
    }
}
