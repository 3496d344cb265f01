using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Repeats Game148's Start and OnDestroy because private Unity messages are not called on the base
/// when the subclass declares its own.
/// </summary>
public class Game149 : Game148 {
    // Start is called before the first frame update
    void Start() {
        objHintPanel.SetActive(false);
        MessageDispatcher.AddListener(Events.SHOW_HINT_MESSAGE, OnShowHintMessage);
    }

    private void OnDestroy() {
        MessageDispatcher.RemoveListener(Events.SHOW_HINT_MESSAGE, OnShowHintMessage);
    }
}
