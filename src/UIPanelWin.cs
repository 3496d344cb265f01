/*
 * Show opens PanelWin through UIManager and records the level that was won. If that level is the
 * stored current level, progress moves one level on. ClickNext closes this panel and starts level
 * + 1 in PanelGame, which UIManager opens or brings to the top.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelWin : UIPanelBase
{
    public Text textLevel;

    private LevelInfo levelInfo;
    private int level;

    /// <summary>
    /// Opens the win panel; winning the current level makes the next one current.
    /// </summary>
    public static void Show(LevelInfo levelInfo, int level)
    {
        UIPanelWin uiPanelWin = UIManager.OpenUI("PanelWin").GetComponent<UIPanelWin>();
        uiPanelWin.Init(levelInfo, level);
    }

    private void Init(LevelInfo _levelInfo, int _level)
    {
        levelInfo = _levelInfo;
        level = _level;
        if (textLevel != null)
        {
            textLevel.text = "第" + level + "关";
        }

        // Replaying an earlier level leaves progress as it is: winning level 3 while the current
        // level is 5 keeps 5.
        if (level == UserData.GetCurrentLevel())
        {
            UserData.SetCurrentLevel(level + 1);
        }
    }

    public void ClickNext()
    {
        Close();
        UIPanelGame uiPanelGame = UIManager.OpenUI("PanelGame").GetComponent<UIPanelGame>();
        uiPanelGame.StartLevel(level + 1);
    }
}
