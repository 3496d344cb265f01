/*
 * Shows one level button as locked, ready or passed by comparing its level with the player's
 * current level. It refreshes on enable and on each LEVEL_CHANGED event. ClickPlay opens the game
 * panel only for unlocked levels.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;

public class UIPanelLevelSelectGridItem: MonoBehaviour
{
    public int level;
    public Text textLevel;
    public Image imageBG;
    public GameObject objStateLock;
    public GameObject objStateReady;
    public GameObject objStatePassed;

    public Sprite spriteStateDone;
    public Sprite spriteStateUndo;

    // Start is called before the first frame update
    void Start()
    {
        MessageDispatcher.AddListener(Events.LEVEL_CHANGED, OnLevelChanged);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.LEVEL_CHANGED, OnLevelChanged);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        textLevel.text = level.ToString();
        CheckLevelState();
    }

    public void ClickPlay()
    {
        // The lock check reads the lock object set by CheckLevelState, so it is only as current as
        // the last refresh.
        if (objStateLock.activeSelf)
        {
            UIMessage.ShowMiddle("提示", "您还未解锁前面关卡", null, false);
        }
        else
        {
            UIPanelGame uiPanelGame = UIManager.OpenUI("PanelGame").GetComponent<UIPanelGame>();
            uiPanelGame.StartLevel(level);
        }
    }


    public void CheckLevelState()
    {
        // All three state objects are cleared first so exactly one ends up active.
        objStateReady.SetActive(false);
        objStatePassed.SetActive(false);
        objStateLock.SetActive(false);

        int curLevelData = UserData.GetCurrentLevel();
        // With current level 5, level 5 shows ready, level 6 and up show locked, and levels below
        // 5 show passed.
        if(curLevelData == level)
        {
            objStateReady.SetActive(true);

            // imageBG is optional; without it only the state objects change and the text colour is
            // kept.
            if (imageBG != null)
            {
                imageBG.sprite = spriteStateUndo;
                textLevel.color = ColorUtil.HexToColor("FFD600FF");
            }
        }
        else if (curLevelData < level)
        {
            objStateLock.SetActive(true);

            if (imageBG != null)
            {
                imageBG.sprite = spriteStateUndo;
                textLevel.color = Color.gray;
            }
        }
        else
        {
            objStatePassed.SetActive(true);

            if (imageBG != null)
            {
                imageBG.sprite = spriteStateDone;
                textLevel.color = ColorUtil.HexToColor("4CBF75FF");
            }
        }
    }

    public void OnLevelChanged(IMessage message)
    {
        CheckLevelState();
    }
}
