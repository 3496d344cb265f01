/*
 * Runs a tap-the-dog level. ClickDog counts taps, and on the sixth and later taps it shows the win
 * and swaps objDog for objDogRip.
 */
using UnityEngine;

public class Game153 : GameBase {
    public GameObject objDog;
    public GameObject objDogRip;

    // Start is called before the first frame update
    void Start() {
        ResetState();
    }

    // Update is called once per frame
    void Update() {
    }

    public void ClickError(GameObject obj) {
        ShowError(obj);
        ResetState();
    }

    /// <summary>
    /// ResetState sets this back to 0 on start and on each ClickError, so only six taps with no
    /// wrong click between them win.
    /// </summary>
    private int count = 0;

    public void ClickDog() {
        count++;
        if (count > 5) {
            ShowWin(gameObject, 0.8f);
            objDog.SetActive(false);
            objDogRip.SetActive(true);
        }
    }

    void ResetState() {
        count = 0;
        objDog.SetActive(true);
        objDogRip.SetActive(false);
    }

    /// <summary>
    /// Returns the dragged item to its start and shows the error on it.
    /// </summary>
    public void OnPointUpObj(DragCom dragCom) {
        dragCom.RevertPos();
        ShowError(dragCom.gameObject);
    }
}
