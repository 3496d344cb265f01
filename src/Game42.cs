/*
 * Runs a tilt puzzle. One second after each reset, every frame with acceleration x above 0.9
 * launches a 0.5 s move tween to transTargetPos. If the paper box is held, the money flies there
 * and the level is won; if not, the box flies there, an error shows and the state resets.
 */
using UnityEngine;

public class Game42 : GameBase
{
    public GameObject objPaperBox;
    public GameObject objMoney;
    public Transform transTargetPos;
    public Transform transStartPos;
    private float lastTime;
    private LTDescr ltDescrMoney;
    private LTDescr ltDescrPaperBox;
    void Start()
    {
        ResetState();
    }

    // Update is called once per frame
    void Update()
    {
        if(bStartCheck) {
            if(!bWin) {
                // Input.acceleration is measured in g, so this needs a strong tilt along the
                // device's x axis.
                if(Input.acceleration.x > 0.9) {
                    if(bPressed) {
                        // The null check stops a new tween from starting on each frame while the
                        // tilt lasts; the completion callback clears the field again.
                        if(ltDescrMoney == null) {
                            objMoney.SetActive(true);
                            ltDescrMoney = LeanTween.move(objMoney, transTargetPos.position, 0.5f).setOnComplete(()=>{
                                ShowWin(this.gameObject,0.8f,true);
                                ltDescrMoney = null;
                            });
                            
                        }
                    }else {
                        if(ltDescrPaperBox == null) {
                            ltDescrPaperBox = LeanTween.move(objPaperBox, transTargetPos.position, 0.5f).setOnComplete(()=>{
                                ShowError(this.gameObject);
                                ResetState();
                                ltDescrPaperBox = null;
                            });
                        }
                    }
                }
            }
        }
    }

    private bool bPressed;

    private bool bStartCheck;

    public void OnPointDownPaperBox() {
        bPressed = true;
    }
    public void OnPointUpPaperBox() {
        bPressed = false;
    }

    /// <summary>
    /// Turns checking off and moves both objects back to the start. Checking turns back on 1 s
    /// later, so the same tilt can't fire again right away.
    /// </summary>
    private void ResetState() {
        bStartCheck = false;
        bPressed = false;
        objMoney.SetActive(false);
        objPaperBox.SetActive(true);
        bWin = false;
        objMoney.transform.position = transStartPos.position;
        objPaperBox.transform.position = transStartPos.position;
        LeanTween.delayedCall(1f,()=> {
            bStartCheck = true;
        });
    }
}
