using UnityEngine;

public class Game58 : GameBase
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnLongPress() {
        ShowWin(this.gameObject,0.8f,true);
    }
}
