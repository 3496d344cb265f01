/*
 * Keeps a number as text in textNum, with add, subtract (never below zero), clear and check
 * against numAnswer. int.Parse needs textNum to hold an integer; these handlers only ever write
 * integers.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game55 : GameBase
{
    public Text textNum;
    public int numAnswer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ClickAdd() {
        textNum.text = (int.Parse(textNum.text) +1).ToString();
    }

    public void ClickReduce() {
        int i = int.Parse(textNum.text);
        // At 0 the subtraction is skipped, so the count stays 0.
        if(i <= 0) {
            return;
        }
        textNum.text = (i- 1) .ToString();
    }

    public void ClickOK() {
        if(int.Parse(textNum.text) == numAnswer) {
            ShowWin(this.gameObject,0.8f,true);
        }else{
            ShowError(this.gameObject);
        }
    }

    public void ClickClear() {
        textNum.text = "0";
    }
}
