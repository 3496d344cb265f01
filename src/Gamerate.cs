/*
 * Plays the OK effect and shows a rating request in a middle dialog. Either answer wins the level
 * 0.5 seconds later, and only the OK answer also shows a short hint message.
 */
using UnityEngine;

public class Gamerate : GameBase
{
    void Start()
    {
    }

    void Update() { }

    public void Click100(GameObject obj)
    {
        UIPanelGame.Instance.PlayOK(obj.transform.position);

        UIMessage.ShowMiddle("提示", "如果您喜欢请到市场给我们一个鼓励吧。", (i) =>
        {
            if (i == UIMessage.OK)
            {
                UIHintMessage.Show("正在去往应用市场...");
            }

            ShowWin(obj, 0.5f, false);
        }, true);
    }

    public void ClickError(GameObject obj)
    {
        ShowError(obj);
    }
}
