/*
 * Shared base for level scripts. SetLevelInfo stores the level data and question text, which
 * ShowWin later passes to the win panel. ShowError plays the error effect and vibrates the device.
 */
using UnityEngine;

public class GameBase : MonoBehaviour
{
    protected int curLevel;
    public LevelInfo levelInfo;
    public UnityEngine.UI.Text textQuestion;

    protected bool bWin = false;

    void Start()
    {
    }
    void Update()
    {
    }

    public void SetLevelInfo(LevelInfo _levelInfo, int _curLevel)
    {
        curLevel = _curLevel;
        levelInfo = _levelInfo;
        textQuestion.text = _levelInfo.question;
    }

    public void ShowWin(GameObject obj, float delay = 0.8f, bool showOK = true)
    {
        // bWin is set at once, ahead of the delayed panel; Game97 reads it to skip resetting after
        // a win.
        bWin = true;
        UIPanelGame.Instance.PlayOK(obj.transform.position);
        LeanTween.delayedCall(delay, () => UIPanelWin.Show(levelInfo, curLevel));
    }

    public void ShowError(GameObject obj)
    {
        UIPanelGame.Instance.PlayError(obj.transform.position);
        Handheld.Vibrate();
    }

    public void ClickHideHint(GameObject obj)
    {
        if (obj != null)
        {
            obj.SetActive(false);
        }
    }
}
