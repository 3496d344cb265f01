/*
 * A release wins for the text "17" and shows an error otherwise. Scaling the mountain reveals the
 * ants at the same scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game126 : GameBase
{
    public InputField inputField;
    public GameObject mountain, antGroup;

    void Start()
    {
        // The ants stay hidden until the first OnScale call.
        antGroup.SetActive(false);
    }

    public void OnPointUpline(GameObject obj)
    {
        if (inputField.text == "17")
        {
            ShowWin(obj, 0.8f);
        }
        else
        {
            ShowError(obj);
        }
    }

    //缩放山时显示蚂蚁
    public void OnScale()
    {
        antGroup.SetActive(true);
        antGroup.transform.localScale = mountain.transform.localScale;
    }
}
