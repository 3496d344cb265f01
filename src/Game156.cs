/*
 * Runs a pick-the-fruit level. ClickWaterMelon plays the OK effect at the fruit and opens the win
 * panel after 0.5 s, while the apple, banana and strawberry handlers only play the error effect at
 * the fruit's position.
 */
using UnityEngine;

public class Game156 : GameBase {
    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public void ClickApple(GameObject objApple) {
        UIPanelGame.Instance.PlayError(objApple.transform.position);
    }

    public void ClickBanana(GameObject objBanana) {
        UIPanelGame.Instance.PlayError(objBanana.transform.position);
    }

    public void ClickStawberry(GameObject objStarwberry) {
        UIPanelGame.Instance.PlayError(objStarwberry.transform.position);
    }

    public void ClickWaterMelon(GameObject objWaterMelon) {
        UIPanelGame.Instance.PlayOK(objWaterMelon.transform.position);
        LeanTween.delayedCall(0.5f, () => { UIPanelWin.Show(levelInfo, curLevel); });
    }
}
