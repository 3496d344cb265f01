using UnityEngine;

public class UIPanelMain : UIPanelBase
{
    // Child panels, hidden until their buttons show them; each closes itself with ClickClose.
    public GameObject objPanelShop;
    public GameObject objPanelTask;

    public void ClickPlay()
    {
        UIPanelGame uiPanelGame = UIManager.OpenUI("PanelGame").GetComponent<UIPanelGame>();
        uiPanelGame.StartLevel(UserData.GetCurrentLevel());
    }

    public void ClickLevelSelect()
    {
        UIManager.OpenUI("PanelLevelSelect");
    }

    public void ClickShop()
    {
        objPanelShop.SetActive(true);
    }

    public void ClickTask()
    {
        objPanelTask.SetActive(true);
    }
}
