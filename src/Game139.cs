/*
 * Runs a side-scrolling level where holding the left or right button walks an animated sprite, a
 * jump button hops it, and the level is won only through OnDropAnswer. The listeners wired in
 * Start set direction. Update steps the sprite while a direction is held, and CheckCross then
 * tests the new spot. Crossing an x limit starts a knockback, and leaving past the left screen
 * edge starts a tween home; each costs one heart. isMove is shared by these paths so no step or
 * jump starts while a tween owns the player, and losing all five hearts shows showBg.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game139 : GameBase {
    public GameObject showBg;
    public Transform[] heart;
    public Image player;
    public Transform[] errPos;
    public float moveSpeed;
    public Direction direction;
    public MyEventTrigger leftBtn;
    public MyEventTrigger rightBtn;
    /// <summary>
    /// Number of hearts left; heratIndex - 1 is also the slot of the next heart to hide, so with 5
    /// the first loss clears heart[4].
    /// </summary>
    private int heratIndex = 5;
    private bool hasWin;
    private Animator playerAni;
    /// <summary>
    /// World position captured in Start; it is the target of both return paths and the landing
    /// height of every jump.
    /// </summary>
    private Vector2 oldPosition;
    /// <summary>
    /// Set while a knockback or return tween owns the player and cleared by that path's last
    /// callback; both Update and ClickJump check it.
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
    /// Clearing direction is what halts Update's stepping, so releasing either button stops the
    /// player whichever way it was walking.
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
        // Movement runs only while a button is held, the level is not won and no knockback or
        // reset tween is moving the player; each frame adds moveSpeed directly, so speed depends
        // on frame rate.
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
        // Any step that leaves anchoredPosition.x above -61, for example at -60, starts the
        // knockback. Direction is cleared, so the held button no longer steps the player until it
        // is pressed again.
        if (rectTran.anchoredPosition.x > -61) {
            direction = Direction.None;
            isMove = true;
            // The player hops through errPos[0] and then errPos[1], 0.3 s each, loses a heart,
            // waits 0.5 s and snaps back to oldPosition, about 1.1 s in all.
            LeanTween.move(player.gameObject, errPos[0].position, 0.3f).setOnComplete(() => {
                LeanTween.move(player.gameObject, errPos[1].position, 0.3f).setOnComplete(() => {
                    // heratIndex starts at 5, so the heart array needs at least five entries; the
                    // last heart lost shows the loss panel.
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
    }

    /// <summary>
    /// Tweens the player back over 0.5 s and then removes a heart; isMove is cleared at once, with
    /// no extra pause as on the knockback path.
    /// </summary>
    void ResetPostion() {
        LeanTween.move(player.gameObject, oldPosition, 0.5f).setOnComplete(() => {
            heart[heratIndex - 1].GetChild(0).gameObject.SetActive(false);
            heratIndex--;
            ShowError(gameObject);
            isMove = false;
            // Like the knockback path, this shows showBg when the last heart is gone.
            if (heratIndex == 0) {
                showBg.gameObject.SetActive(true);
            }
        });
    }

    public void ClickHint() {
        UIPanelGame.Instance.ClickHint();
    }

    /// <summary>
    /// Restores every heart and the count of five; player position, direction, isMove and hasWin
    /// are left as they are.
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
    /// Rises 4 world units in 0.2 s and drops back to oldPosition.y in 0.2 s. Update never reads
    /// isJump, so walking and CheckCross go on during a jump.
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
    /// Setting hasWin stops Update from stepping the player for the rest of the level before the
    /// win is shown for the dropped object.
    /// </summary>
    public void OnDropAnswer(GameObject obj) {
        hasWin = true;
        ShowWin(obj, 0.8f);
    }
}
