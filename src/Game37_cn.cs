/*
 * Until a win, while the success image is hidden, tilting the device so acceleration y exceeds 0.9
 * hides the image and shows the success image; RightClick wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game37_cn : GameBase 
{
    public Image image;
    public Image successImg;
    private bool hasWin;
    private bool isInversion;

    // Update is called once per frame
    void Update()
    {
        if (!bWin && !successImg.gameObject.activeSelf)
        {
            if (Input.acceleration.y > 0.9)
            {
                image.gameObject.SetActive(false);
                successImg.gameObject.SetActive(true);
            }
        }
    }
    public void RightClick(GameObject obj)
    {
        ShowWin(obj.gameObject, 0.8f);
    }
}
