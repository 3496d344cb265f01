/*
 * Releasing the title at anchored y ≤ -860 sets isDown. After that, releasing on the butterfly
 * wins. Releasing the butterfly before that, or any other object, shows an error; a title released
 * higher up does nothing.
 */
using UnityEngine;

public class Game57 : GameBase
{
    public GameObject butterfly;
    RectTransform titleRect;
    bool isDown;
    void Start()
    {
        titleRect = textQuestion.GetComponent<RectTransform>();
    }


    public void OnPointerUp(GameObject obj)
    {
        if(obj == titleRect.gameObject)
        {
           
            // Example: y = -900 passes and y = -800 does not.
            if(titleRect.anchoredPosition3D.y <= -860)
            {
                isDown = true;    
                return;
            }
        }
        else if(obj==butterfly && isDown == true)
        {
            if(isDown)
            {
                ShowWin(obj,0.8f,true);
            }
        }
        else
        {
            ShowError(obj);
        }
    }
    public void OnPointerDown(GameObject obj)
    {
        
    }
}
