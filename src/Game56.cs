using UnityEngine;

/// <summary>
/// Releasing the line counts as wrong unless a drop on the answer set the win flag within 0.2 s.
/// </summary>
public class Game56 : GameBase
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private bool hasWin;
    public void OnPointUpline(GameObject obj)
    {
        // The delay lets the drop event, which may arrive after the pointer-up, mark the win
        // first.
        LeanTween.delayedCall(0.2f, ()=>{
            if(!hasWin) {
                ShowError(this.gameObject);
                obj.GetComponent<DragCom>().RevertPos();
            }
        });
    }

    public void OnDropAnswer(GameObject obj)
    {
        hasWin = true;
        ShowWin(obj,0.8f,true);
    }
}
