/*
 * Holds the fire objects that ButtonFire merges. CheckOK is true when exactly one fire is still
 * active; example: three fires and two merges leave one. ShowWin first turns off sorting override
 * on the active fires, plays the OK effect, then opens the win panel after 0.5 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game62 : GameBase
{
    public GameObject[] objFires;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ShowWin(GameObject obj)
    {
        foreach(GameObject button in objFires) {
            if(button.activeSelf) {
                button.GetComponent<Canvas>().overrideSorting = false;
            }
        }
        UIPanelGame.Instance.PlayOK(obj.transform.position);
        LeanTween.delayedCall(0.5f, ()=>{
            UIPanelWin.Show(levelInfo,curLevel);
        });
    }

    public void ShowError(GameObject obj)
    {
        UIPanelGame.Instance.PlayError(obj.transform.position);
    }

    public bool CheckOK()
    {
        int count = 0;
        foreach(GameObject button in objFires) {
            if(button.activeSelf ) {
                count ++;
            }
        }
        // Zero active fires also returns false.
        if(count == 1) {
            return true;
        }
        return false;
    }
}
