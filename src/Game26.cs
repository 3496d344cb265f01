/*
 * Counts clicks on objects that hold a circle child, showing each circle once, and wins when
 * successCount of them are found; repeat clicks and objects without children show an error.
 */
using UnityEngine;

public class Game26 : GameBase
{
    public int successCount = 0;
    private int successIndex = 0;

	public void OnClick(GameObject obj)
    {
        if(obj.transform.childCount != 0)
        {
            GameObject objSuccess = obj.transform.Find("circle").gameObject;
            if (!objSuccess.activeSelf)
            {
                objSuccess.SetActive(true);
                CheckSuccess();
            }
            else
            {
                ShowError(obj.gameObject);
            }
        }else
        {
            ShowError(obj.gameObject);
        }
    }

    public void CheckSuccess()
    {
        successIndex++;
        // Example: with successCount 3, the third distinct find wins.
        if(successIndex >= successCount)
        {
            ShowWin(gameObject, 0.8f);
        }
    }
}
