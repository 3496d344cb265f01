using UnityEngine;

/// <summary>
/// Level with fixed right and wrong buttons wired in the scene.
/// </summary>
public class Game48 : GameBase
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ClickOK() {
        ShowWin(this.gameObject,0.8f,true);
    }

    public void ClickError() {
        ShowError(this.gameObject);
    }
}
