using UnityEngine;
using com.ootii.Messages;

public class UIPanelGame : UIPanelBase
{
    public static UIPanelGame Instance;

    // Parent of the running level; the panel itself when not set.
    public Transform transLevelRoot;
    public GameObject objOK;
    public GameObject objError;
    public float markShowTime = 0.8f;

    private GameObject objLevel;
    private int curLevel;
    private int tweenIdOK = -1;
    private int tweenIdError = -1;

    private void Awake()
    {
        Instance = this;
        MessageDispatcher.AddListener(Events.RESTART_GAME, OnEventRestartGame);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.RESTART_GAME, OnEventRestartGame);
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Replaces the running level with a new instance of the level's prefab.
    /// </summary>
    public void StartLevel(int level)
    {
        LevelInfo levelInfo = DataManager.Instance.GetLevel(level);
        if (levelInfo == null)
        {
            Debug.LogWarning("UIPanelGame: no level " + level);
            return;
        }

        if (objLevel != null)
        {
            Destroy(objLevel);
        }

        GameObject prefab = Resources.Load<GameObject>("Levels/" + levelInfo.prefab);
        objLevel = Instantiate(prefab, transLevelRoot != null ? transLevelRoot : this.transform);
        curLevel = level;
        objLevel.GetComponent<GameBase>().SetLevelInfo(levelInfo, level);
    }

    public void PlayOK(Vector3 worldPos)
    {
        tweenIdOK = ShowMark(objOK, worldPos, tweenIdOK);
    }

    public void PlayError(Vector3 worldPos)
    {
        tweenIdError = ShowMark(objError, worldPos, tweenIdError);
    }

    /// <summary>
    /// Shows the mark at the position and hides it after markShowTime; a new call restarts the
    /// time.
    /// </summary>
    private int ShowMark(GameObject objMark, Vector3 worldPos, int lastTweenId)
    {
        if (lastTweenId >= 0)
        {
            LeanTween.cancel(lastTweenId);
        }
        objMark.transform.position = worldPos;
        objMark.SetActive(true);
        return LeanTween.delayedCall(markShowTime, () =>
        {
            if (objMark != null)
            {
                objMark.SetActive(false);
            }
        }).id;
    }

    /// <summary>
    /// A hint costs ENERGY_COUNT_PER_TIME keys; the running level's own hint panel answers the
    /// message.
    /// </summary>
    public void ClickHint()
    {
        if (UserData.GetEnergy() >= UserData.ENERGY_COUNT_PER_TIME)
        {
            UserData.RemoveEnergy(UserData.ENERGY_COUNT_PER_TIME);
            MessageDispatcher.SendMessage(Events.SHOW_HINT_MESSAGE, 0);
        }
        else
        {
            UIHintMessage.Show("钥匙不足，去商店看视频领取吧");
        }
    }

    public void ClickClose()
    {
        Close();
    }

    private void OnEventRestartGame(IMessage message)
    {
        if (curLevel > 0)
        {
            StartLevel(curLevel);
        }
    }
}
