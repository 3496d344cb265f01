/*
 * Runs a four-cell grid puzzle (Button1, Button3, Button5, Button8) in which the player must hold
 * a pair of buttons at once. PressBtn records each distinct button name and wins as soon as 1+3 or
 * 5+8 are both held. On release, UpPressBtn shows O and X marks and an error line for whatever
 * single button or pair was held. It schedules a 1 s reset of marks and lines, then empties the
 * list. Game46 derives from this class and reuses the marks, lines and Click handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game38 : GameBase
{
    public Image btn1;
    public Image btn3;
    public Image btn5;
    public Image btn8;

    public GameObject objErrorLine1;
    public GameObject objErrorLine2;
    public GameObject objOKLine1;
    public GameObject objOKLine2;

    public Sprite spriteX;
    public Sprite spriteO;

    public GameObject objAnswerPosition;

    /// <summary>
    /// Set on a win; after that, releases skip all feedback but still clear the press list.
    /// </summary>
    private bool hasWin = false;
    // Use this for initialization
    void Start()
    {
        ClearLine();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Click1()
    {
        ShowO(btn1);
        ShowError2();

        LeanTween.delayedCall(1f, ()=>{
            ClearAllColor();
            ClearLine();
        });
    }
    public void Click3()
    {
        ShowO(btn3);
        ShowError1();

        LeanTween.delayedCall(1f, ()=>{
            ClearAllColor();
            ClearLine();
        });
    }
    public void Click5()
    {
        ShowO(btn5);
        ShowError1();

        LeanTween.delayedCall(1f, ()=>{
            ClearAllColor();
            ClearLine();
        });
    }
    public void Click8()
    {
        ShowO(btn8);
        ShowError1();

        LeanTween.delayedCall(1f, ()=>{
            ClearAllColor();
            ClearLine();
        });
    }

    private void ClearAllColor()
    {
        ClearColor(btn1);
        ClearColor(btn3);
        ClearColor(btn5);
        ClearColor(btn8);
    }
    /// <summary>
    /// Returns a cell to its empty look: the sprite is removed and the colour is replaced through
    /// ColorUtil.
    /// </summary>
    private void ClearColor(Image image)
    {
        image.sprite = null;
        image.color = ColorUtil.HexToColor("ffffff01");
    }
    private void ShowX(Image image)
    {
        image.color = ColorUtil.HexToColor("ffffffff");
        image.sprite = spriteX;
    }
    private void ShowO(Image image)
    {
        image.color = ColorUtil.HexToColor("ffffffff");
        image.sprite = spriteO;
    }

    private void ShowError1()
    {
        ShowX(btn1);

        ShowError(objAnswerPosition);
        ShowErrorLine1();
        LeanTween.delayedCall(1f, ()=>{
            ClearAllColor();
            ClearLine();
        });
    }
    private void ShowError2()
    {
        ShowX(btn8);

        ShowError(objAnswerPosition);
        ShowErrorLine2();
        LeanTween.delayedCall(1f, ()=>{
            ClearAllColor();
            ClearLine();
        });
    }
    public void ShowThreeOK123()
    {
        ShowO(btn1);
        ShowO(btn3);
        ShowOKLine1();
    }
    public void ShowThreeOK258()
    {
        ShowO(btn5);
        ShowO(btn8);
        ShowOKLine2();
    }

    protected void ShowErrorLine1 () {
        ClearLine ();
        objErrorLine1.SetActive (true);
    }

    protected void ShowErrorLine2() {
        ClearLine ();
        objErrorLine2.SetActive (true);
    }
    protected void ShowOKLine1() {
        ClearLine ();
        objOKLine1.SetActive (true);
    }
    protected void ShowOKLine2() {
        objOKLine2.SetActive (true);
    }
    private void ClearLine()
    {
        objErrorLine1.SetActive(false);
        objErrorLine2.SetActive(false);
        objOKLine1.SetActive(false);
        objOKLine2.SetActive(false);
    }

    /// <summary>
    /// Names of the buttons held since the last release. AddPress keeps each name once, so Count is
    /// the number of distinct buttons.
    /// </summary>
    private List<string> listPressBtn = new List<string>();

    public void PressBtn(GameObject btnObj) {
        Debug.Log("PressBtn:" + btnObj.name);
        AddPress(btnObj.name);
        // Checked on every press, so the win fires while both buttons are still down. CheckOK also
        // draws the O marks and the OK line as a side effect.
        if(CheckOK()) {
            hasWin = true;
            ShowWin (objAnswerPosition, 0.8f, true);
        }
    }
    public void UpPressBtn(GameObject btnObj) {
        Debug.Log("UpPressBtn:" + btnObj.name);
        if(!hasWin) {
            Debug.Log("UpPressBtn " + btnObj.name);
            if(listPressBtn.Count == 1) {
                if(listPressBtn.Contains("Button1")) {
                    Click1();
                }else if(listPressBtn.Contains("Button3")) {
                    Click3();
                }else if(listPressBtn.Contains("Button5")) {
                    Click5();
                }else if(listPressBtn.Contains("Button8")) {
                    Click8();
                }
            } else if(listPressBtn.Count == 2) {
                // The pair 1+8 shows both O marks and an error, and only the marks are cleared
                // after 1 s because no line was drawn.
                if(listPressBtn.Contains("Button1") && listPressBtn.Contains("Button8")) {
                    ShowO(btn1);
                    ShowO(btn8);
                    ShowError(objAnswerPosition);
                    LeanTween.delayedCall(1f, ()=>{
                        ClearAllColor();
                    });
                }else  {
                    if(listPressBtn.Contains("Button1")) {
                        ShowO(btn1);
                    }
                    if(listPressBtn.Contains("Button3")) {
                        ShowO(btn3);
                    }
                    if(listPressBtn.Contains("Button5")) {
                        ShowO(btn5);
                    }
                    if(listPressBtn.Contains("Button8")) {
                        ShowO(btn8);
                    }
                    if(!listPressBtn.Contains("Button1")) {
                        ShowError1();
                    }else if(! listPressBtn.Contains("Button8")) {
                        ShowError2();
                    }
                }
            }
        }
        // Runs on every release, whether or not there was a win, so each press sequence starts
        // empty.
        ClearPress();
    }

    private void AddPress(string btnName) {
        if(!listPressBtn.Contains(btnName)) {
            listPressBtn.Add(btnName);
        }
    }

    private void ClearPress() {
        listPressBtn.Clear();
    }

    /// <summary>
    /// Order matters when both pairs are held: 1+3 is tested first and its line is the one drawn.
    /// </summary>
    private bool CheckOK() {
        if(listPressBtn.Contains("Button1") && listPressBtn.Contains("Button3")) {
            ShowThreeOK123();
            return true;
        }
        if(listPressBtn.Contains("Button5") && listPressBtn.Contains("Button8")) {
            ShowThreeOK258();
            return true;
        }
        return false;
    }
}
