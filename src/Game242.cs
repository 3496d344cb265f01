/*
 * Counts whole seconds while a button is held and wins when pointPressOver is called during the
 * hold. Releasing before that shows an error and swaps the earth for a bomb for one second; after
 * a win, releasing only stops the counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game242 : GameBase
{
    public Image imageButton;
    public Sprite imageButtonNormal;
    public Sprite imageButtonPress;
    public GameObject objEarth, objBomb;
    public Text textTime;

    private float lastTime;
    private bool bStartCount;
    private bool hasWin;
    // Use this for initialization
    void Start()
    {
        objEarth.SetActive(true);
        objBomb.SetActive(false);
        imageButton.sprite = imageButtonNormal;
    }

    // Update is called once per frame
    void Update()
    {
        if (bStartCount)
        {
            float time = Time.time - lastTime;
            // CeilToInt rounds up, so 2.3 seconds held shows 3, and the frame of the press itself
            // shows 0.
            textTime.text = Mathf.CeilToInt(time).ToString();
        }
    }

    private void StartCount()
    {
        bStartCount = true;
        // lastTime marks the press; Update subtracts it from Time.time each frame.
        lastTime = Time.time;
        textTime.gameObject.SetActive(true);
    }

    private void StopCount()
    {
        bStartCount = false;
        textTime.gameObject.SetActive(false);
    }

    public void pointDown()
    {
        StartCount();
        imageButton.sprite = imageButtonPress;
    }

    public void pointUp()
    {
        StopCount();
        imageButton.sprite = imageButtonNormal;
        if (!hasWin)
        {
            ShowError(imageButton.gameObject);
            objEarth.SetActive(false);
            objBomb.SetActive(true);

            //地球爆炸，反弹回正常图
            LeanTween.delayedCall(1, () =>
            {
                objEarth.SetActive(true);
                objBomb.SetActive(false);
            });
        }
    }

    public void pointPressOver()
    {
        hasWin = true;
        StopCount();
        ShowWin(gameObject, 0.8f);
    }
}
