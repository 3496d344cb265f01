using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toast from Resources/UI/PanelHintMessage under the Canvas, destroyed after the given time.
/// </summary>
public class UIHintMessage : MonoBehaviour
{
    public Text textHint;

    public static void Show(string text, float seconds = 2f)
    {
        GameObject prefab = Resources.Load<GameObject>("UI/PanelHintMessage");
        GameObject objCanvas = GameObject.Find("Canvas");
        GameObject objHint = Instantiate(prefab, objCanvas != null ? objCanvas.transform : null);
        objHint.name = "PanelHintMessage";
        objHint.GetComponent<UIHintMessage>().textHint.text = text;
        Destroy(objHint, seconds);
    }
}
