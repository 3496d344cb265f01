/*
 * Wins when the input field holds exactly "1" at the moment OnPointUpline is called, swapping
 * image for imageSuccess; any other text shows an error at obj. A hint listener is added in Awake
 * and removed in OnDestroy; when the hint message is dispatched, it hides the UI message and opens
 * objHintPanel.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;

public class Game102 : GameBase
{
    public GameObject image;
    public GameObject imageSuccess;
    public InputField inputField;

    public GameObject objHintPanel;

    bool hasWin;


    public void OnPointUpline(GameObject obj)
    {
        if(inputField.text =="1")
        {
            image.SetActive(false);
            imageSuccess.SetActive(true);
            hasWin = true;
            ShowWin(obj, 0.8f,true);
        }
        else
        {
            ShowError(obj);
        }
    }

    private void Awake()
    {
        MessageDispatcher.AddListener(Events.SHOW_HINT_MESSAGE, OnHintShow);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.SHOW_HINT_MESSAGE, OnHintShow);
    }

    private void OnHintShow(IMessage message)
    {
        UIMessage.Hide();
        objHintPanel.SetActive(true);
    }
}
