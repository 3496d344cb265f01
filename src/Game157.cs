using UnityEngine;

/// <summary>
/// Tap level: 8 is the only right answer.
/// </summary>
public class Game157 : GameBase {
    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public void ClickNum8(GameObject objBtn) {
        UIPanelGame.Instance.PlayOK(objBtn.transform.position);
        LeanTween.delayedCall(0.5f, () => { UIPanelWin.Show(levelInfo, curLevel); });
    }

    public void ClickNum9(GameObject objBtn) {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }

    public void ClickNum10(GameObject objBtn) {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }

    public void ClickNum11(GameObject objBtn) {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }
}
