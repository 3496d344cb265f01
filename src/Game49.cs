using UnityEngine;

/// <summary>
/// Shows the OK effect at the tapped button, then the win panel after 0.5 s without calling
/// GameBase.ShowWin.
/// </summary>
public class Game49 : GameBase
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ClickRight(GameObject objBtn) {
        UIPanelGame.Instance.PlayOK(objBtn.transform.position);
        LeanTween.delayedCall(0.5f, ()=>{
            UIPanelWin.Show(levelInfo,curLevel);
        });
    }

    public void ClickError(GameObject objBtn) {
        UIPanelGame.Instance.PlayError(objBtn.transform.position);
    }
}
