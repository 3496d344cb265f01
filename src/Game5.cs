using UnityEngine;

/// <summary>
/// Right and wrong objects pass themselves so feedback appears at them.
/// </summary>
public class Game5 : GameBase
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ClickError(GameObject obj)
    {
        ShowError(obj);
    }

    public void ClickOK(GameObject obj)
    {
        ShowWin(obj,0.8f,true);
    }
}
