/*
 * Runs a brush-driven puzzle. Brushing past a threshold reveals transPrince, objBookOne and the
 * answer objects, and after that clicking the books wins. Brush events arrive through
 * MessageDispatcher; the listeners are added in Start and removed in OnDestroy. Each wrong step
 * shows an error and calls ResetState, which hides everything again. Wrong steps are a brush
 * click, the clock, the books clicked too early, or clicking away every answer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using com.ootii.Messages;
// 17.词典 王子木偶 闹钟时间 12点 右转 书本内 插图 左转 书本正好

public class Game162 : GameBase
{
    public Transform transPrince;
    //多选
    public GameObject[] arrayAnswersObj;
    public GameObject objBookOne;


    void Start()
    {
        ResetState();
        MessageDispatcher.AddListener(Events.BRUSH_MOVEING, OnBrushMoving);
        MessageDispatcher.AddListener(Events.BRUSH_CLICK, OnBrushClick);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.BRUSH_MOVEING, OnBrushMoving);
        MessageDispatcher.RemoveListener(Events.BRUSH_CLICK, OnBrushClick);
    }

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
        int count = (int)message.Data;
        Debug.Log("Brush Count:" + count);

        // The brush count comes in the message data. Above 5, meaning 6 or more, the hidden items
        // are shown and the sending BtnBrush, if there is one, is reset.
        if (count > 5)
        {
            transPrince.gameObject.SetActive(true);
            objBookOne.SetActive(true);
            ShowAnswers();
            BtnBrush btnBrush = message.Sender as BtnBrush;
            if (btnBrush != null)
            {
                btnBrush.ResetState();
            }
        }
    }

    public void ClickClock()
    {
        ShowError(gameObject);
        ResetState();
    }

    public void ClickBooks()
    {
        // transPrince only becomes visible after enough brushing, so this check decides whether
        // the books count yet.
        if (transPrince.gameObject.activeSelf)
        {
            ShowWin(gameObject, 0.8f, true);
        }
        else
        {
            ShowError(gameObject);
            ResetState();
        }
    }

    public void ClickAnswer(GameObject obj)
    {
        obj.SetActive(false);
        // The original stays hidden, so HasAllAnswersClick sees it as used. The clone flies to
        // transPrince while shrinking to a tenth of its size, and is destroyed after 0.5 s.
        GameObject tmpObj = GameObject.Instantiate(obj, obj.transform.parent);
        tmpObj.SetActive(true);
        LeanTween.scale(tmpObj, new Vector3(0.1f, 0.1f, 1f), 0.5f);
        //动画移动到王子位置
        LeanTween.move(tmpObj, transPrince.position, 0.5f).setOnComplete(() =>
        {
            Destroy(tmpObj);
            if (HasAllAnswersClick())
            {
                ShowError(gameObject);
                ResetState();
            }
        });
    }

    void ResetState()
    {
        foreach (var item in arrayAnswersObj)
        {
            item.SetActive(false);
        }
        transPrince.gameObject.SetActive(false);
        objBookOne.SetActive(false);
    }

    void ShowAnswers()
    {
        foreach (var item in arrayAnswersObj)
        {
            item.SetActive(true);
        }
    }
    /// <summary>
    /// 其他答案是否都点击完成
    /// </summary>
    /// <returns></returns>
    private bool HasAllAnswersClick()
    {
        foreach (var item in arrayAnswersObj)
        {
            if (item.activeSelf)
            {
                return false;
            }
        }
        return true;
    }
}
