/*
 * Runs a pick-one level. ClickSun plays the OK effect at the pressed button and opens the win
 * panel after 0.5 s, while each other handler only plays the error effect at the button's
 * position.
 */
using UnityEngine;

public class Game146 : GameBase {
    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public void ClickSun(GameObject objBtn) {
        UIPanelGame.Instance.PlayOK(objBtn.transform.position);
        LeanTween.delayedCall(0.5f, () => { UIPanelWin.Show(levelInfo, curLevel); });
    }

    public void ClickElephent(GameObject objBtn) {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }

    public void ClickDog(GameObject objBtn) {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }

    public void ClickGriaffe(GameObject objBtn) {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }

    public void ClickSquirrel(GameObject objBtn) {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }
}
