/*
 * Runs a walk-and-jump level with hearts, where an added isTitle state changes what crossing the
 * middle does. Start wires the left and right buttons to direction, and Update steps the player
 * and calls CheckCross. Until OnTitlePointUpline sets isTitle, passing x = -61 starts a knockback
 * that costs a heart; after that, the check is skipped and standing between x 164 and 220 wins the
 * level. Leaving past the left edge costs a heart in either state. isMove keeps steps and jumps
 * from starting while a knockback or return tween runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game140 : GameBase {
    public GameObject showBg;
    public Transform[] heart;
    public Image player;
    public Transform[] errPos;
    public float moveSpeed;
    public Direction direction;
    public MyEventTrigger leftBtn;
    public MyEventTrigger rightBtn;
    /// <summary>
    /// Hearts left; the next heart hidden is heart[heratIndex - 1], so the first loss clears
    /// heart[4].
    /// </summary>
    private int heratIndex = 5;
    private bool hasWin;
    private Animator playerAni;
    /// <summary>
    /// Start position, used as the return target and as the landing height of jumps.
    /// </summary>
    private Vector2 oldPosition;
    /// <summary>
    /// Becomes true only through OnTitlePointUpline, and nothing here clears it, ResetGame
    /// included; it switches CheckCross from the knockback rule to the win zone.
    /// </summary>
    private bool isTitle;
    /// <summary>
    /// True from the start of a knockback or return tween until its last callback; Update and
    /// ClickJump do nothing while it is set.
    /// </summary>
    private bool isMove;
    private bool isJump;


    // Use this for initialization
    private void Start() {
        oldPosition = player.transform.position;
        playerAni = player.GetComponent<Animator>();

        leftBtn.AddListener(EventTriggerType.PointerDown, (eventData) => {
            player.transform.rotation = new Quaternion(0, 180, 0, 0);
            OnPointerDown((PointerEventData) eventData, Direction.Left);
        });
        leftBtn.AddListener(EventTriggerType.PointerUp, (eventData) => { OnPointerUp((PointerEventData) eventData); });
        rightBtn.AddListener(EventTriggerType.PointerDown, (eventData) => {
            player.transform.rotation = new Quaternion(0, 0, 0, 0);
            OnPointerDown((PointerEventData) eventData, Direction.Rigth);
        });
        rightBtn.AddListener(EventTriggerType.PointerUp, (eventData) => { OnPointerUp((PointerEventData) eventData); });
    }

    /// <summary>
    /// Clearing direction is what stops Update's stepping for either button.
    /// </summary>
    private void OnPointerUp(PointerEventData eventData) {
        playerAni.Play("nomal");
        direction = Direction.None;
    }

    private void OnPointerDown(PointerEventData eventData, Direction dir) {
        playerAni.Play("run");
        direction = dir;
    }

    // Update is called once per frame
    private void Update() {
        // No step while a knockback or reset tween is moving the player.
        if (!hasWin && !isMove && direction != Direction.None) {
            Vector3 pos = player.transform.position;
            switch (direction) {
                case Direction.Left:
                    pos = new Vector3(player.transform.position.x - moveSpeed, player.transform.position.y, 0);
                    break;
                case Direction.Rigth:
                    pos = new Vector3(player.transform.position.x + moveSpeed, player.transform.position.y, 0);
                    break;
                case Direction.None:
                    break;
                case Direction.Up:
                    break;
                case Direction.Down:
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }

            player.transform.position = pos;

            CheckCross();
        }
    }

    private void CheckCross() {
        RectTransform rectTran = player.transform.GetComponent<RectTransform>();
        float w = rectTran.rect.width / 2;
        // With isTitle false, any position right of -61 knocks the player back. With it true this
        // branch is skipped, so the player can walk on toward the win zone.
        if (rectTran.anchoredPosition.x > -61 && !isTitle) {
            direction = Direction.None;
            isMove = true;
            // Two 0.3 s hops through errPos[0] and errPos[1], then a heart is lost, followed by
            // 0.5 s before the snap back to oldPosition.
            LeanTween.move(player.gameObject, errPos[0].position, 0.3f).setOnComplete(() => {
                LeanTween.move(player.gameObject, errPos[1].position, 0.3f).setOnComplete(() => {
                    // The last heart lost shows the loss panel, as on the edge path.
                    heart[heratIndex - 1].GetChild(0).gameObject.SetActive(false);
                    heratIndex--;
                    ShowError(gameObject);
                    if (heratIndex == 0) {
                        showBg.gameObject.SetActive(true);
                    }
                    LeanTween.delayedCall(0.5f, () => {
                        player.transform.position = oldPosition;
                        isMove = false;
                    });
                });
            });
        }
        else if (rectTran.anchoredPosition.x < -Screen.width / 2 - w) {
            isMove = true;
            direction = Direction.None;
            ResetPostion();
        }
        else {
            // Both bounds are exclusive: x = 180 with isTitle set wins, while 164 or 220 does not.
            // hasWin stops further steps at once, and ShowWin follows 0.2 s later.
            if (rectTran.anchoredPosition.x > 164 && rectTran.anchoredPosition.x < 220 && isTitle) {
                hasWin = true;
                LeanTween.delayedCall(0.2f, () => { ShowWin(gameObject); });
            }
        }
    }

    /// <summary>
    /// Tweens home over 0.5 s, then removes a heart and clears isMove with no extra pause.
    /// </summary>
    void ResetPostion() {
        LeanTween.move(player.gameObject, oldPosition, 0.5f).setOnComplete(() => {
            heart[heratIndex - 1].GetChild(0).gameObject.SetActive(false);
            heratIndex--;
            ShowError(gameObject);
            isMove = false;
            // The loss panel appears when the last heart is gone.
            if (heratIndex == 0) {
                showBg.gameObject.SetActive(true);
            }
        });
    }


    /// <summary>
    /// obj is not used; the call alone opens the win zone.
    /// </summary>
    public void OnTitlePointUpline(GameObject obj) {
        isTitle = true;
    }

    public void ClickHint() {
        UIPanelGame.Instance.ClickHint();
    }

    /// <summary>
    /// Refills every heart and resets the count to five; isTitle, hasWin, direction and the player
    /// position are unchanged.
    /// </summary>
    public void ResetGame() {
        for (int i = 0; i < heart.Length; i++) {
            heart[i].GetChild(0).gameObject.SetActive(true);
        }

        heratIndex = 5;
        showBg.gameObject.SetActive(false);
    }

    public void OnPointUpline(GameObject obj) {
    }

    /// <summary>
    /// A 0.2 s rise of 4 units and a 0.2 s drop to oldPosition.y. Update does not read isJump, so
    /// walking and CheckCross continue mid-jump.
    /// </summary>
    public void ClickJump() {
        if (!isJump && !isMove) {
            isJump = true;
            playerAni.Play("run");
            Vector2 jumpTop = new Vector2(player.transform.position.x, player.transform.position.y + 4f);
            LeanTween.move(player.gameObject, jumpTop, 0.2f).setOnComplete(() => {
                Vector2 jumpLand = new Vector2(player.transform.position.x, oldPosition.y);
                LeanTween.move(player.gameObject, jumpLand, 0.2f).setOnComplete(() => {
                    isJump = false;
                    playerAni.Play("nomal");
                });
            });
        }
    }

    /// <summary>
    /// Setting hasWin stops Update stepping the player before the win is shown for obj.
    /// </summary>
    public void OnDropAnswer(GameObject obj) {
        hasWin = true;
        ShowWin(obj, 0.8f);
    }
}
