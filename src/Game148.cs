/*
 * Runs a choose-the-right-button level with a hint panel. Start hides the panel and subscribes to
 * the hint message, which reopens it, and OnDestroy unsubscribes. ClickRight turns imageBtnCycle
 * white and shows the win 0.5 s later, ClickError shows the error, and ClickHintOK closes the
 * panel.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;

public class Game148 : GameBase {
    public GameObject objHintPanel;
    public Image imageBtnCycle;

    // Start is called before the first frame update
    void Start() {
        objHintPanel.SetActive(false);
        MessageDispatcher.AddListener(Events.SHOW_HINT_MESSAGE, OnShowHintMessage);
    }

    private void OnDestroy() {
        MessageDispatcher.RemoveListener(Events.SHOW_HINT_MESSAGE, OnShowHintMessage);
    }

    // Update is called once per frame
    void Update() {
    }

    public void ClickRight() {
        imageBtnCycle.color = Color.white;
        LeanTween.delayedCall(0.5f, () => { ShowWin(gameObject, 0.8f); });
    }

    public void ClickError() {
        ShowError(gameObject);
    }

    /// <summary>
    /// Protected so derived levels can register the same handler.
    /// </summary>
    protected void OnShowHintMessage(IMessage message) {
        objHintPanel.SetActive(true);
    }

    public void ClickHintOK() {
        objHintPanel.SetActive(false);
    }
}
