/*
 * One message box is created from the PanelMessage prefab under the Canvas on first use, then
 * reused and shown or hidden with SetActive. Each Show replaces the title, the texts, whether
 * Cancel is visible, the box height and the pending callback, and brings the box to the front.
 * ClickOK and ClickCancel hide the box first and then pass OK (1) or CANCEL (0) to the callback
 * that was pending. Hide and the back key drop the callback without calling it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message box from Resources/UI/PanelMessage under the Canvas. It is not one of UIManager's panels:
/// one box is kept and shown or hidden.
/// </summary>
public class UIMessage : MonoBehaviour
{
    public const int OK = 1;
    public const int CANCEL = 0;

    public Text textTitle;
    public Text textContent;
    public Text textOK;
    public Text textCancel;
    public GameObject objCancel;
    public RectTransform transBox;

    private static UIMessage instance;
    private float defaultHeight;
    private Action<int> callback;

    public static void ShowMiddle(string title, string content, Action<int> callback, bool showCancel)
    {
        UIMessage message = GetInstance();
        // Goes back to the height the prefab's box had when the box was created, so a height set
        // by an earlier ShowMiddleTwo does not carry over.
        message.Show(title, content, callback, showCancel, message.defaultHeight, "确定", "取消");
    }

    public static void ShowMiddleTwo(string title, string content, Action<int> callback, bool showCancel, float height, string okText, string cancelText)
    {
        GetInstance().Show(title, content, callback, showCancel, height, okText, cancelText);
    }

    public static void Hide()
    {
        if (instance != null)
        {
            instance.callback = null;
            instance.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The back key hides an open box without calling back; returns whether one was open.
    /// </summary>
    public static bool KeyPressBack()
    {
        if (instance != null && instance.gameObject.activeSelf)
        {
            Hide();
            return true;
        }
        return false;
    }

    public void ClickOK()
    {
        CloseWith(OK);
    }

    public void ClickCancel()
    {
        CloseWith(CANCEL);
    }

    private static UIMessage GetInstance()
    {
        if (instance == null)
        {
            GameObject prefab = Resources.Load<GameObject>("UI/PanelMessage");
            GameObject objCanvas = GameObject.Find("Canvas");
            GameObject objMessage = Instantiate(prefab, objCanvas != null ? objCanvas.transform : null);
            objMessage.name = "PanelMessage";
            instance = objMessage.GetComponent<UIMessage>();
            // Read once, before any Show changes sizeDelta; this is the height ShowMiddle
            // restores.
            instance.defaultHeight = instance.transBox.sizeDelta.y;
        }
        return instance;
    }

    private void Show(string title, string content, Action<int> _callback, bool showCancel, float height, string okText, string cancelText)
    {
        // A second Show before the box closes replaces the earlier callback, so that callback is
        // never called.
        callback = _callback;
        textTitle.text = title;
        textContent.text = content;
        textOK.text = okText;
        textCancel.text = cancelText;
        objCancel.SetActive(showCancel);
        transBox.sizeDelta = new Vector2(transBox.sizeDelta.x, height);
        this.gameObject.SetActive(true);
        this.transform.SetAsLastSibling();
    }

    /// <summary>
    /// Hides first, so a callback may open the box again.
    /// </summary>
    private void CloseWith(int action)
    {
        // Copied first because Hide clears the field.
        Action<int> actionCallback = callback;
        Hide();
        if (actionCallback != null)
        {
            actionCallback(action);
        }
    }
}
