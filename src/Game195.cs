/*
 * Runs a brush puzzle in which enough brushing turns the sad dog happy and wins. Dragging the
 * bone, clicking the dog or a brush click shows an error and restores the sad sprite and the
 * bone's start position. Awake records that position before Start's ResetState uses it. Awake also
 * registers the dispatcher listeners that OnDestroy removes.
 */
using UnityEngine;
using com.ootii.Messages;
// 19.骨头 面包 小狗不吃 头顶气泡 吃了骨头

public class Game195 : GameBase
{
    public Sprite spriteDogSad;
    public Sprite spriteDogHappy;
    public UnityEngine.UI.Image imageDog;
    public Transform transBone;
    private Vector3 v3PositionBone;//骨头初始位置

    void Awake()
    {
        v3PositionBone = transBone.localPosition;

        MessageDispatcher.AddListener(Events.BRUSH_MOVEING, OnBrushMoving);
        MessageDispatcher.AddListener(Events.BRUSH_CLICK, OnBrushClick);
    }

    // Use this for initialization
    void Start()
    {
        ResetState();
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.BRUSH_MOVEING, OnBrushMoving);
        MessageDispatcher.RemoveListener(Events.BRUSH_CLICK, OnBrushClick);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnBrushClick(IMessage message)
    {
        ShowError(gameObject);
        ResetState();
    }

    private void OnBrushMoving(IMessage message)
    {
        // Once the game is won, further brush messages are ignored, so the win can't fire twice.
        if (bWin)
        {
            return;
        }
        int count = (int)message.Data;
        Debug.Log("Brush Count:" + count);

        // Only counts above 10 win. The sending brush, when it is a BtnBrush, is reset first.
        if (count > 10)
        {
            BtnBrush btnBrush = message.Sender as BtnBrush;

            if (btnBrush != null)
            {
                btnBrush.ResetState();
            }

            bWin = true;
            imageDog.sprite = spriteDogHappy;
            ShowWin(gameObject, 1.5f, true);
        }
    }

    public void OnDragBonePointUp()
    {
        ShowError(gameObject);
        ResetState();
    }

    public void OnClickDog()
    {
        ShowError(gameObject);
        ResetState();
    }

    void ResetState()
    {
        imageDog.sprite = spriteDogSad;
        transBone.localPosition = v3PositionBone;
    }
}
