/*
 * Holding the left or right button moves the girl along local x by speed units per second, once
 * per frame. Touching a wall shows an error and sends RESTART_GAME 0.5 s later. Touching the cake
 * wins.
 */
using UnityEngine;

public class Game64 : GameBase
{
    public GameObject objGirl;
    void Start()
    {
        
    }

    private bool bStartMove;
    private bool bLeft;
    public float speed = 10;
    // Update is called once per frame
    void Update()
    {
        if(bStartMove) {
            // Example: speed 10 at 60 fps gives about 0.167 per frame, or 10 per second.
            float deltaDis  = speed * Time.deltaTime;
            if(bLeft) {
                objGirl.transform.localPosition = new Vector3(objGirl.transform.localPosition.x - deltaDis, objGirl.transform.localPosition.y, objGirl.transform.localPosition.z);
            }else {
                objGirl.transform.localPosition = new Vector3(objGirl.transform.localPosition.x + deltaDis, objGirl.transform.localPosition.y, objGirl.transform.localPosition.z);
            }
        }
    }

    public void OnEventPointDownLeft() {
        bStartMove = true;
        bLeft = true;
    }
    /// <summary>
    /// Releasing either button stops the motion, even while the other is still held.
    /// </summary>
    public void OnEventPointUpLeft() {
        bStartMove = false;
    }
    public void OnEventPointDownRight() {
        bStartMove = true;
        bLeft = false;
    }
    public void OnEventPointUpRight() {
        bStartMove = false;
    }

    private void RestartGame() {
        ShowError(this.gameObject);
        LeanTween.delayedCall(0.5f, () => {
            com.ootii.Messages.MessageDispatcher.SendMessage(Events.RESTART_GAME,0f);  
        });
    }

    public void OnColliderWall() {
        RestartGame();
    }

    public void OnColliderCake()
    {
        ShowWin(this.gameObject, 0.8f, true);
    }
}
