/*
 * Runs a find-them-all level. Each button hides the itemParent child of the same name, shows its
 * own first child and disables its UIButton. The win shows once the clicks reach the child count
 * read in Start. The hint message opens objHintPanel, and ClickHideHint closes it.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class Game159 : GameBase {
    public Transform itemParent;
    private int _gameIndex;
    private int _gameCount;
    public GameObject objHintPanel;

    private void Awake() {
        MessageDispatcher.AddListener(Events.SHOW_HINT_MESSAGE, OnShowHint);
    }


    private void OnDestroy() {
        MessageDispatcher.RemoveListener(Events.SHOW_HINT_MESSAGE, OnShowHint);
    }

    // Start is called before the first frame update
    void Start() {
        _gameCount = itemParent.childCount;
    }

    public void ButtonClick(GameObject obj) {
        // Find looks only at direct children by name, so each button's name must match one; with 4
        // children, the fourth counted click shows the win.
        itemParent.Find(obj.name).gameObject.SetActive(false);
        obj.transform.GetChild(0).gameObject.SetActive(true);
        obj.GetComponent<UIButton>().enabled = false;
        _gameIndex++;
        if (_gameIndex >= _gameCount) {
            ShowWin(gameObject, 0.8f);
        }
    }

    public void OnShowHint(IMessage message) {
        objHintPanel.SetActive(true);
    }

    public void ClickHideHint() {
        objHintPanel.SetActive(false);
    }
}
