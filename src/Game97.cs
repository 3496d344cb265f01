/*
 * Turns a long press into a three-second fade from the first pig state to the final one.
 * OnLongPress starts a LeanTween value tween. PressUp cancels it and hides both overlays unless
 * the level is already won. The handle in _ltDescrPress marks a change in progress, blocks a
 * second start and is cleared on completion or cancel.
 */
using UnityEngine;

public class Game97: GameBase
{
    public GameObject objPigState;
    public GameObject objPigState1;
    public GameObject objPigState2;


    void Start()
    {

    }

    void Update(){}

    public void PressUp()
    {
        if (!bWin) {
            Reset();
        }
    }

    public void OnLongPress() {
        if (_ltDescrPress == null) {
            StartChange();
        }
    }

    void Reset() {
        objPigState1.SetActive(false);
        objPigState2.SetActive(false);

        StopChange();
    }

    private LTDescr _ltDescrPress;

    void StartChange() {
        Debug.Log("StartChange");
        _ltDescrPress = LeanTween.value(0, 1f, 3f).setOnUpdate(
            value=> {
                // value runs from 0 to 1 over 3 seconds, so the overlay's alpha at 1.5 seconds is
                // 0.5.
                objPigState1.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, value);
            }
        ).setOnStart(()=> {
            objPigState1.SetActive(true);
            objPigState1.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);
            objPigState2.SetActive(false);
        }).setOnComplete(()=> {
            Debug.Log("StartChange Complete");
            objPigState.SetActive(false);
            objPigState2.SetActive(true);
            objPigState1.SetActive(false);

            ShowWin(this.gameObject);
            _ltDescrPress = null;
        });
    }

    void StopChange() {
        if (_ltDescrPress != null) {
            LeanTween.cancel(_ltDescrPress.id);
            _ltDescrPress = null;
        }
    }

    public void ClickError(GameObject obj)
    {
        ShowError(obj);
    }

    public void OnPointUpButterFly(DragCom dragCom)
    {
        dragCom.RevertPos();
        ShowError(dragCom.gameObject);
    }
}
