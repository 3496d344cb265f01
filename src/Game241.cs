/*
 * Runs a two-fighter scene in which the player slides one fighter sideways while a left or right
 * button is held and swings with a hit button. Control starts on the left fighter; OnDropRightYou
 * hands it to the right fighter by clearing bCurLeft, which the movement, hit and hit-result
 * handlers all check. With the left fighter controlled, OnHitRight costs 1 point and OnHitLeft
 * loses. With the right fighter controlled, OnHitLeft wins and OnHitRight loses. Losing shows the
 * game-over object and sends a restart message after half a second.
 */
using UnityEngine;
using com.ootii.Messages;
using UnityEngine.UI;

public class Game241 : GameBase
{
    public GameObject objLeftRoot;
    public GameObject objLeftNormal, objLeftHit;
    public GameObject objRightRoot;
    public GameObject objRightNormal, objRightHit;
    public GameObject objGameOver;
    public float speed = 10;
    public Text textBlood;

    private bool bCurLeft = true;
    private bool bLeft, bRight;
    private int hitCount = 0;
    /// <summary>
    /// Starting local position of the damage text; ReduceBlood uses its y and z as the base of each
    /// float-up.
    /// </summary>
    Vector3 v3InitPos;

    public DragCom dragCom;
    public DropCom dropCom;
    // Use this for initialization
    void Start()
    {
        v3InitPos = textBlood.gameObject.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // Movement is scaled by frame time, so speed is in local units per second; holding both
        // buttons moves left and right by the same amount and cancels out.
        float dx = speed * Time.deltaTime;

        if (bCurLeft)
        {
            if (bLeft)
            {
                objLeftRoot.transform.localPosition = new Vector3(objLeftRoot.transform.localPosition.x - dx,
                objLeftRoot.transform.localPosition.y, objLeftRoot.transform.localPosition.z);
            }
            if (bRight)
            {
                objLeftRoot.transform.localPosition = new Vector3(objLeftRoot.transform.localPosition.x + dx,
                    objLeftRoot.transform.localPosition.y, objLeftRoot.transform.localPosition.z);
            }
        }
        else
        {
            if (bLeft)
            {
                objRightRoot.transform.localPosition = new Vector3(objRightRoot.transform.localPosition.x - dx,
                objRightRoot.transform.localPosition.y, objRightRoot.transform.localPosition.z);
            }
            if (bRight)
            {
                objRightRoot.transform.localPosition = new Vector3(objRightRoot.transform.localPosition.x + dx,
                    objRightRoot.transform.localPosition.y, objRightRoot.transform.localPosition.z);
            }
        }

        
    }



    public void OnLeftPointDown()
    {
        bLeft = true;
    }

    /// <summary>
    /// One release handler clears both directions, so lifting either button stops all movement.
    /// </summary>
    public void OnPointUp()
    {
        bLeft = false;
        bRight = false;
    }

    public void OnRightPointDown()
    {
        bRight = true;
    }

    public void ClickHit()
    {
        if (bCurLeft)
        {
            LeftHit();
        }
        else
        {
            RightHit();
        }
    }

    private void LeftHit()
    {
        // setOnStart shows the hit pose as the delay begins, and the delayed action restores the
        // normal pose 0.2 seconds later.
        LeanTween.delayedCall(0.2f, () =>
        {
            objLeftHit.SetActive(false);
            objLeftNormal.SetActive(true);
        }).setOnStart(() =>
        {
            objLeftHit.SetActive(true);
            objLeftNormal.SetActive(false);
        });
    }
    
    private void RightHit()
    {
         LeanTween.delayedCall(0.2f, () =>
        {
            objRightHit.SetActive(false);
            objRightNormal.SetActive(true);
        }).setOnStart(() =>
        {
            objRightHit.SetActive(true);
            objRightNormal.SetActive(false);
        });
    }

    public void OnHitRight()
    {
        if (bCurLeft)
        {
            ReduceBlood(objRightRoot.transform.localPosition.x, 1);
            hitCount++;
            // From the third call on (hitCount 3 and higher) the right fighter strikes back half a
            // second later.
            if (hitCount > 2)
            {
                LeanTween.delayedCall(0.5f, ()=> 
                {
                    RightHit();
                });
            }
        }
        else
        {
            ReduceBlood(objRightRoot.transform.localPosition.x, 9999);
            ShowError(gameObject);
            objGameOver.SetActive(true);

             LeanTween.delayedCall(0.5f, ()=> 
             {
                    MessageDispatcher.SendMessage(Events.RESTART_GAME, 0f);
             });
            
        }
    }

    public void OnHitLeft()
    {
        if (!bCurLeft)
        {
            RightHit();
            ReduceBlood(objLeftRoot.transform.localPosition.x, 9999);
            ShowWin(gameObject, 0.8f);
        }
        else
        {
            ReduceBlood(objLeftRoot.transform.localPosition.x, 9999);
            ShowError(gameObject);
            objGameOver.SetActive(true);
            LeanTween.delayedCall(0.5f, ()=> 
             {
                   MessageDispatcher.SendMessage(Events.RESTART_GAME, 0f);
             });
        }
    }

    private void ReduceBlood(float localX, int bloodCount)
    {
        // The text jumps to the fighter's x at the base height, then after 0.1 seconds floats 150
        // units up over 0.5 seconds; it shows a minus sign and the amount as the move starts and
        // hides when it ends. Example: bloodCount 1 displays -1.
        Vector3 posTarget = new Vector3(localX, v3InitPos.y + 150, v3InitPos.z);
        textBlood.transform.localPosition = new Vector3(
            localX, v3InitPos.y, textBlood.transform.localPosition.z);
        LeanTween.delayedCall(0.1f, () =>
        {
            LeanTween.moveLocal(textBlood.gameObject, posTarget, 0.5f).setOnComplete(() =>
            {
                textBlood.gameObject.SetActive(false);
            }).setOnStart(() =>
            {
                textBlood.text = "-" + bloodCount;
                textBlood.gameObject.SetActive(true);
            });
        });
    }

    public void OnDropRightYou()
    {
        // Swaps the draggable piece for the drop target and turns control over to the right
        // fighter.
        dragCom.gameObject.SetActive(false);
        dropCom.gameObject.SetActive(true);
        dropCom.GetComponent<Image>().color = Color.white;
        bCurLeft = false;
    }

      public void OnPointUpYou()
    {
        dragCom.RevertPos();
    }

}
