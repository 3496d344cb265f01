using UnityEngine;
using UnityEngine.UI;

public class UIPanelWebview : UIPanelBase
{
    public Text textTitle;

    public string Url { get; private set; }

    public static void openUI(string url, string title)
    {
        UIPanelWebview uiPanelWebview = UIManager.OpenUI("PanelWebview").GetComponent<UIPanelWebview>();
        uiPanelWebview.textTitle.text = title;
        // The page itself is shown by a web-view plugin, which is not part of this project.
        uiPanelWebview.Url = url;
    }

    public void ClickClose()
    {
        Close();
    }
}
