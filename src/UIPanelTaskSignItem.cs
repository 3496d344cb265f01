/*
 * Draws one day of the sign-in strip in one of three looks chosen by SetState. Each look sets the
 * frame and key colours, the lock, tick and waiting text, and the background sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelTaskSignItem : MonoBehaviour
{
    public Image imageLock;
    public Image imageOK;
    public Text textWaitGet;
    public Image imageKey;
    public Image imageFrame;

    public Image imageBG;
    public Sprite spriteUndo;
    public Sprite spriteDone;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Any other state value falls to default and leaves the item as it was.
    /// </summary>
    public void SetState(int state)
    {
        switch (state)
        {
            case 0: // 未签
                // Black frame and white key with only the lock showing, over the undone sprite.
                imageFrame.color = Color.black;
                // imageKey and imageBG are optional and skipped when unassigned; the frame, tick,
                // lock and text must be set.
                if(imageKey != null)
                {
                    imageKey.color = Color.white;
                }               
                imageOK.gameObject.SetActive(false);
                imageLock.gameObject.SetActive(true);
                textWaitGet.gameObject.SetActive(false);

                if(imageBG != null)
                {
                    imageBG.color = Color.white;
                    imageBG.sprite = spriteUndo;
                }
                break;
            case 1: // 已签到
                // Yellow frame and key with only the tick showing, over the done sprite.
                imageFrame.color = Color.yellow;
                if (imageKey != null)
                {
                    imageKey.color = Color.yellow;
                }
                imageOK.gameObject.SetActive(true);
                imageLock.gameObject.SetActive(false);
                textWaitGet.gameObject.SetActive(false);

                if (imageBG != null)
                {
                    imageBG.color = Color.white;
                    imageBG.sprite = spriteDone;
                }
                break;
            case 2: // 签到按钮
                // Same yellow as the signed look, but only the waiting text shows, and the
                // background keeps the undone sprite, which tells it apart from a signed day.
                imageFrame.color = Color.yellow;
                if (imageKey != null)
                {
                    imageKey.color = Color.yellow;
                }
                imageOK.gameObject.SetActive(false);
                imageLock.gameObject.SetActive(false);
                textWaitGet.gameObject.SetActive(true);
                if (imageBG != null)
                {
                    imageBG.color = Color.white;
                    imageBG.sprite = spriteUndo;
                }
                break;
            default:
                break;
        }
    }
}
