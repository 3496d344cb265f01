/*
 * Game38 variant. Dropping the dragged circle on a cell marks it O, hides the circle and records
 * that cell. The next click on the partner cell (1↔3 or 5↔8) draws the OK line and wins. Any other
 * click shows an error and sends RESTART_GAME. Before any drop, clicks fall back to Game38's
 * single-tap handlers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;

public class Game46 : Game38
{
    public GameObject objQuestionCircle;
    void Start()
    {
        textQuestion.text = "嘿，请再赢一局！轮到你了。";
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each drop handler sets one of these flags. Nothing in this class clears them again.
    /// </summary>
    private bool bBtn1Pressed;
    private bool bBtn3Pressed;
    private bool bBtn5Pressed;
    private bool bBtn8Pressed;
    public void OnDropButton1(GameObject objBtn) {
        objQuestionCircle.SetActive(false);
        // The circle is moved back through DragCom.RevertPos before it is hidden.
        objQuestionCircle.GetComponent<DragCom>().RevertPos();
        objBtn.GetComponent<Image>().sprite = spriteO;
        objBtn.GetComponent<Image>().color = Color.white;
        bBtn1Pressed = true;
    }
    public void OnDropButton3(GameObject objBtn)
    {
        objQuestionCircle.SetActive(false);
        objQuestionCircle.GetComponent<DragCom>().RevertPos();
        objBtn.GetComponent<Image>().sprite = spriteO;
        objBtn.GetComponent<Image>().color = Color.white;
        bBtn3Pressed = true;
    }
    public void OnDropButton5(GameObject objBtn)
    {
        objQuestionCircle.SetActive(false);
        objQuestionCircle.GetComponent<DragCom>().RevertPos();
        objBtn.GetComponent<Image>().sprite = spriteO;
        objBtn.GetComponent<Image>().color = Color.white;
        bBtn5Pressed = true;
    }
    public void OnDropButton8(GameObject objBtn)
    {
        objQuestionCircle.SetActive(false);
        objQuestionCircle.GetComponent<DragCom>().RevertPos();
        objBtn.GetComponent<Image>().sprite = spriteO;
        objBtn.GetComponent<Image>().color = Color.white;
        bBtn8Pressed = true;
    }

    public void OnDropBG()
    {
        objQuestionCircle.GetComponent<DragCom>().RevertPos();
    }

    public void OnClick(GameObject obj)
    {
        string btnName = obj.name;
        // Clicking the cell that already holds the circle does nothing.
        if(btnName.Equals("Button1") && bBtn1Pressed) {
            return;
        }
        if(btnName.Equals("Button3") && bBtn3Pressed) {
            return;
        }
        if(btnName.Equals("Button5") && bBtn5Pressed) {
            return;
        }
        if(btnName.Equals("Button8") && bBtn8Pressed) {
            return;
        }

        // Flags are tested in the order 1, 3, 5, 8, and the first one set decides. Example: circle
        // on 1 and a click on 3 wins; a click on 5 shows an error and restarts.
        if(bBtn1Pressed) {
            if(btnName.Equals("Button3")) {
                ShowThreeOK123();
                ShowWin(objAnswerPosition,0.8f,true);
            }else {
                ShowError(this.gameObject);
                MessageDispatcher.SendMessage(Events.RESTART_GAME,0f); 
            }
        }else if(bBtn3Pressed) {
            if(btnName.Equals("Button1")) {
                ShowThreeOK123();
                ShowWin(objAnswerPosition,0.8f,true);
            }else {
                ShowError(this.gameObject);
                MessageDispatcher.SendMessage(Events.RESTART_GAME,0f);           
            }
        }else if(bBtn5Pressed) {
            if(btnName.Equals("Button8")) {
                ShowThreeOK258();
                ShowWin(objAnswerPosition,0.8f,true);
            }else {
                ShowError(this.gameObject);
                MessageDispatcher.SendMessage(Events.RESTART_GAME,0f);  
            }
        }else if(bBtn8Pressed) {
            if(btnName.Equals("Button5")) {
                ShowThreeOK258();
                ShowWin(objAnswerPosition,0.8f,true);
            }else {
                ShowError(this.gameObject);
                MessageDispatcher.SendMessage(Events.RESTART_GAME,0f);  
            }
        }else {
            if(btnName.Equals("Button1")) {
                Click1();
            }else if(btnName.Equals("Button3")) {
                Click3();
            }else if(btnName.Equals("Button5")) {
                Click5();
            }else if(btnName.Equals("Button8")) {
                Click8();
            }
        }
    }
}
