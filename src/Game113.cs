/*
 * Drag puzzle in which the duck must be dropped on the cloud. A drop on the cloud sets hasWin and
 * shows the win, while any other release shows an error and sends the piece back to its start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game113 : GameBase
{
    public GameObject objCloud;
    public GameObject objDuck;
    private bool hasWin;
    private void Start()
    {
    }
    private void Update()
    {

    }

    //拖动鸭子
    public void PointDownDuck(GameObject obj)
    {
        obj.GetComponent<Image>().raycastTarget = false;
    }

    //拖动错误
    public void PointUpError(GameObject obj)
    {
        //如果拖动鸭子
        if (objDuck == obj)
        {
            objDuck.GetComponent<Image>().raycastTarget = true;
            // The wait gives a drop on the cloud, from the same release, time to set hasWin before
            // this check runs, so a correct drop isn't also marked wrong.
            LeanTween.delayedCall(0.2f, () =>
            {
                if (!hasWin)
                {
                    ShowError(gameObject);
                    obj.GetComponent<DragCom>().RevertPos();
                }
            });
            
            return;
        }
        if (!hasWin)
        {
            ShowError(gameObject);
            obj.GetComponent<DragCom>().RevertPos();
        }
    }

    //拖动并拖进
    public void OnDrop(GameObject obj)
    {
        if(objCloud ==obj)
        {
            hasWin = true;
            ShowWin(obj,0.8f,true);
        }
    }
}
