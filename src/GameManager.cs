/*
 * Boots the game from a scene MonoBehaviour. Awake registers for two init events, starts config
 * and data loading, and opens the start panel. The main panel opens either in Start, when no start
 * panel instance exists, or once both INIT_OK and CONFIG_INIT_OK have arrived, in either order, as
 * tracked by two flags. Update maps the Escape key to back handling and, failing that, to an exit
 * prompt.
 */
using UnityEngine;
using com.ootii.Messages;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    WordLevelInfo currentLevelInfo;

    bool bInitOk = false;
    bool bInitConfigOk = false;

    private void Awake()
    {
        // Registered before the init calls below; OnDestroy removes both listeners.
        MessageDispatcher.AddListener(Events.INIT_OK, OnEventInitOK);
        MessageDispatcher.AddListener(Events.CONFIG_INIT_OK, OnEventInitConfigOK);
        DateUtil.GetNow();
        GameManager.Instance = this;
        Config.Init();
        DataManager.Instance.Init();
        DataManager.Instance.GetLevel(1);
        UIManager.OpenUI("PanelStart",true);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.INIT_OK, OnEventInitOK);
        MessageDispatcher.RemoveListener(Events.CONFIG_INIT_OK, OnEventInitConfigOK);
    }

    
    // Start is called before the first frame update
    void Start()
    {
        if (UIPanelStart.instance == null)
        {
            UIManager.OpenUI("PanelMain", true);
        }
    }

    // Update is called once per frame
    void Update()
    {


        // Escape is offered first to open message boxes, then to UIManager's back handling; the
        // quit confirmation appears only if neither consumes it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (UIMessage.KeyPressBack())
            {
                return;
            }
            GameObject obj = UIManager.CheckPressBack();
            if (obj != null)
            {
                return;
            }
            UIMessage.ShowMiddleTwo("提示", "确定要退出游戏吗", (int action) => {
                if(action == UIMessage.OK)
                {
                    Application.Quit();
                }
            }, true, 300, "退出", "再玩会");
        }
    }

    public void LoadLevel(int level)
    {

    }

    public void ShowGameWin()
    {
        UIManager.OpenUI("PanelWin");
    }

    void OnEventInitOK(IMessage message)
    {
        bInitOk = true;
        if (CheckInitOK())
        {
            UIManager.OpenUI("PanelMain", true);
        }
    }

    void OnEventInitConfigOK(IMessage message)
    {
        bInitConfigOk = true;
        if (CheckInitOK())
        {
            UIManager.OpenUI("PanelMain", true);
        }
    }

    bool CheckInitOK()
    {
        if(bInitOk && bInitConfigOk)
        {
            return true;
        }
        return false;
    }
}
