/*
 * Runs a race between a horse that advances on its own and a rabbit that hops only when started.
 * StartClick, wired to startBtn, starts the race. Update then moves the horse each frame while
 * isHorseRun holds, starts a 0.2-unit rabbit hop tween while isClick holds, and calls CheckWin.
 * OnPointDown halts the horse until the next StartClick.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game145 : GameBase {
    public GameObject rabbitObj;
    public GameObject horseObj;
    public Button startBtn;
    public Transform[] endPosArr;
    public float rabbitMoveSpeed = 0.5f;
    public float horseMoveSpeed = 3f;
    private Animator _rabbitAni;
    private Animator _horseAni;
    private bool isRabbitRun;
    private bool isHorseRun;
    private bool isStartClick;
    private bool isClick;
    private bool isHop;
    private bool hasWin;


    // Use this for initialization
    public void Start() {
        _rabbitAni = rabbitObj.GetComponent<Animator>();
        _horseAni = horseObj.GetComponent<Animator>();

        startBtn.onClick.AddListener(StartClick);
    }

    public void OnPointDown() {
        _horseAni.Play("nomal");
        isHorseRun = false;
    }

    // Update is called once per frame
    private void Update() {
        if (isStartClick) {
            if (isHorseRun) {
                _horseAni.Play("run");
                // Uses Time.deltaTime, so the horse covers horseMoveSpeed world units per second,
                // 3 per second at the default.
                horseObj.transform.position += Vector3.right * horseMoveSpeed * Time.deltaTime;
            }

            // isClick is cleared only when the tween completes, and isHop keeps it to one 0.2-unit
            // hop at a time over rabbitMoveSpeed seconds.
            if (isClick && !isHop) {
                isHop = true;
                LeanTween.moveX(rabbitObj, rabbitObj.transform.position.x + 0.2f, rabbitMoveSpeed).setOnStart(() => {
                    _rabbitAni.Play("run");
                }).setOnComplete(() => {
                    _rabbitAni.Play("nomal");
                    isClick = false;
                    isHop = false;
                });
            }

            CheckWin();
        }
    }

    void CheckWin() {
        // The horse is tested first, so if both reach their marks on one frame the result is
        // ShowError.
        if (horseObj.transform.position.x >= endPosArr[1].transform.position.x) {
            isStartClick = false;
            hasWin = true;
            _rabbitAni.Play("nomal");
            _horseAni.Play("nomal");
            ShowError(gameObject);
            return;
        }

        if (rabbitObj.transform.position.x >= endPosArr[0].transform.position.x) {
            isStartClick = false;
            hasWin = true;
            _rabbitAni.Play("nomal");
            _horseAni.Play("nomal");
            ShowWin(gameObject, 0.8f);
        }
    }

    /// <summary>
    /// Each click sets isClick, which asks for one hop; a click landing while a hop runs is cleared
    /// when that hop completes. hasWin, set by either ending, makes later clicks do nothing.
    /// </summary>
    void StartClick() {
        if (!hasWin) {
            isStartClick = true;
            isClick = true;
            isHorseRun = true;
        }
    }
}
