/*
 * Moves a player image with four held direction buttons, sends it back to its start when it
 * reaches the screen edge, and ends the round through collision callbacks. Start wires each
 * button's press to set the direction and its release to clear it. Update moves the player one
 * step per frame in that direction and then calls CheckCross. OnColliderWall shows an error and
 * sends a restart message, while OnColliderTarget wins and sets hasWin, which stops all further
 * movement.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Game36 : GameBase
{
    private bool hasWin;

    public Direction direction = Direction.None;
    public float moveSpeed;

    public Image player;
    public MyEventTrigger upBtn;
    public MyEventTrigger downBtn;
    public MyEventTrigger leftBtn;
    public MyEventTrigger rightBtn;

    private Vector2 oldPosition;

    // Use this for initialization
    void Start()
    {
        // World position saved once; ResetPostion returns the player here.
        oldPosition = player.transform.position;
        //上
        upBtn.AddListener(EventTriggerType.PointerDown, 
            eventData => { OnPointerDown((PointerEventData)eventData, Direction.Up); });
        upBtn.AddListener(EventTriggerType.PointerUp, eventData => { OnPointerUp((PointerEventData)eventData); });
        //下
        downBtn.AddListener(EventTriggerType.PointerDown,
            eventData => { OnPointerDown((PointerEventData)eventData, Direction.Down); });
        downBtn.AddListener(EventTriggerType.PointerUp, eventData => { OnPointerUp((PointerEventData)eventData); });
        //左
        leftBtn.AddListener(EventTriggerType.PointerDown,
            eventData => { OnPointerDown((PointerEventData)eventData, Direction.Left); });
        leftBtn.AddListener(EventTriggerType.PointerUp, eventData => { OnPointerUp((PointerEventData) eventData); });
        //右
        rightBtn.AddListener(EventTriggerType.PointerDown, 
            eventData => { OnPointerDown((PointerEventData)eventData, Direction.Rigth); });
        rightBtn.AddListener(EventTriggerType.PointerUp, eventData => { OnPointerUp((PointerEventData)eventData); });

        // Logs the screen size that CheckCross uses as its bounds.
        Debug.Log("height: " + Screen.height);
        Debug.Log("width: " + Screen.width);
    }

    void OnPointerUp(PointerEventData eventData)
    {
        // Any button's release clears the direction, whichever button set it.
        direction = Direction.None;
    }

    void OnPointerDown(PointerEventData eventData, Direction dir)
    {
        direction = dir;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("OnTriggerEnter2D");
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        Debug.Log("OnCollisionEnter2D");
    }
    
    // Update is called once per frame
    void Update()
    {
        if (!hasWin)
        {
            if (direction != Direction.None)
            {
                Vector3 v3 = player.transform.position;
                
                switch (direction)
                {
                    case Direction.Up:
                        // Each step is moveSpeed world units per frame, not scaled by frame time,
                        // and z is reset to 0.
                        v3 = new Vector3(player.transform.position.x, player.transform.position.y + moveSpeed, 0);
                        break;
                    case Direction.Down:
                        v3 = new Vector3(player.transform.position.x, player.transform.position.y -  moveSpeed, 0);
                        break;
                    case Direction.Left:
                        v3 = new Vector3(player.transform.position.x - moveSpeed, player.transform.position.y, 0);
                        break;
                    case Direction.Rigth:
                        v3 = new Vector3(player.transform.position.x + moveSpeed, player.transform.position.y, 0);
                        break;
                    default:
                        // Any direction value other than the four handled cases throws.
                        throw new System.ArgumentOutOfRangeException();
                }

                player.transform.position = v3;
                
                CheckCross();
            }

        }
    }

    private void CheckCross()
    {
        // The bounds are half the screen size less half the player's size, measured on
        // anchoredPosition. Example: Screen.width 1080 and a player 100 wide give a limit of 540 -
        // 50 = 490, so x above 490 or below -490 resets. Screen.width/2 is integer division.
        RectTransform rect = player.transform.GetComponent<RectTransform>();
        float xSub = rect.rect.width / 2;
        float ySub = rect.rect.height / 2;
        if (rect.anchoredPosition.x > Screen.width/2 - xSub)
        {
           ResetPostion();
        }else if (rect.anchoredPosition.x < -Screen.width/2 + xSub)
        {
            ResetPostion();
        }else if (rect.anchoredPosition.y > Screen.height/2 - ySub)
        {
            ResetPostion();
        }else if (rect.anchoredPosition.y < -Screen.height/2 + ySub)
        {
            ResetPostion();
        }
    }

    private void ResetPostion()
    {
        // The player stops, so the bounds are not crossed again while it moves back. The error
        // shows only after the player has moved back to the start point.
        direction = Direction.None;
        LeanTween.move(player.gameObject, oldPosition, 0.2f).setOnComplete(() =>
        {
            ShowError(player.gameObject);
        });
    }

    public void OnColliderWall()
    {
        ShowError(gameObject);
        // Shows the error and sends the restart message at once, without the half-second delay
        // used in Game241.
        com.ootii.Messages.MessageDispatcher.SendMessage(Events.RESTART_GAME, 0);
    }

    public void OnColliderTarget()
    {
        // hasWin makes Update skip movement, so the player stays where it touched the target.
        hasWin = true;
        ShowWin(gameObject, 0.8f);
    }
}
