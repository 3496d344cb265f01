using com.ootii.Messages;
using UnityEngine;

/// <summary>
/// Drag level: dropping on the answer wins, any other release shows an error.
/// </summary>
public class Game143 : GameBase {
    public Transform transTarget;
    private bool hasWin;
    public GameObject objHintPanel;


    private void Awake() {
        MessageDispatcher.AddListener(Events.SHOW_HINT_MESSAGE, OnShowHintMessage);
    }

    private void OnDestroy() {
        MessageDispatcher.RemoveListener(Events.SHOW_HINT_MESSAGE, OnShowHintMessage);
    }

    // Use this for initialization
    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
    }

    public void OnPointUpline(GameObject obj) {
        // The 0.2 s delay lets OnDropAnswer run first, so a correct drop sets hasWin before the
        // error check.
        LeanTween.delayedCall(0.2f, () => {
            if (!hasWin) {
                ShowError(obj);
            }
        });
    }

    public void OnDropAnswer(GameObject obj) {
        hasWin = true;
        LeanTween.move(obj, transTarget.position, 0.2f).setOnComplete(() => {
            ShowWin(obj, 0.8f);
        });
    }

    /// <summary>
    /// Closes any open message before showing this level's own hint panel.
    /// </summary>
    void OnShowHintMessage(IMessage message) {
        UIMessage.Hide();
        objHintPanel.SetActive(true);
    }
}
