using UnityEngine;

/// <summary>
/// Win when the sun is dragged more than 400 units left or right of its parent's center, opening
/// the eyes.
/// </summary>
public class Game47 : GameBase
{
    public GameObject objCloseEye;
    public GameObject objOpenEye;
    public RectTransform rectTransSun;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CheckWin() {
        if(rectTransSun.localPosition.x < -400 ||rectTransSun.localPosition.x >400 ) {
            rectTransSun.gameObject.SetActive(false);
            objCloseEye.SetActive(false);
            objOpenEye.SetActive(true);
            ShowWin(this.gameObject,1f,true);
        }
    }
}
