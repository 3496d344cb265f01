/*
 * A drag-and-place puzzle in which each piece in itemObjs follows the mouse and can be dropped
 * onto one of three slots in objs. A placed piece snaps to its slot's position and rotation and
 * stops taking raycasts. After two pieces are placed, the game wins if they are itemObjs[0] and
 * itemObjs[8]. Otherwise it shows an error and, after 0.2 seconds, returns every piece to the pose
 * recorded in Start. A hint message opens objHintPanel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using com.ootii.Messages;

public class Game107 : GameBase
{
    public RectTransform _rectTransform;
    public GameObject[] itemObjs;
    public GameObject[] objs;

    bool hasWin;

    /// <summary>
    /// Parallel to itemObjs by index, so ResetGame restores piece i from entry i.
    /// </summary>
    List<itemInfo> initInfos = new List<itemInfo>();
    Vector3 oldVec3;
    Sprite oldSprite;
    /// <summary>
    /// Pieces placed on a slot, in placement order; ResetGame clears the list.
    /// </summary>
    List<GameObject> rightObj = new List<GameObject>();

    public class itemInfo
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public GameObject objHintPanel;

    private void Awake()
    {
        MessageDispatcher.AddListener(Events.SHOW_HINT_MESSAGE, OnHintPanel);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.SHOW_HINT_MESSAGE, OnHintPanel);
    }

    void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
        for (int i = 0; i < itemObjs.Length; i++)
        {
            MyEventTrigger myEventTrigger = itemObjs[i].gameObject.AddComponent<MyEventTrigger>();
            RectTransform _tempRect = itemObjs[i].GetComponent<RectTransform>();

            // _tempRect is declared inside the loop, so each lambda captures its own piece's
            // RectTransform.
            myEventTrigger.AddListener(EventTriggerType.Drag, (eventData) =>
            {
                this.OnDrag((PointerEventData)eventData, _tempRect);
            });
            myEventTrigger.AddListener(EventTriggerType.PointerUp, (eventData) =>
            {
                this.OnPointUp((PointerEventData)eventData, _tempRect);
            });

            itemInfo _info = new itemInfo();
            _info.position = itemObjs[i].transform.position;
            _info.rotation = itemObjs[i].transform.rotation;

            initInfos.Add(_info);
        }
    }

    /// <summary>
    /// 拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData, RectTransform rectTrans)
    {
        Vector3 globalMousePos;
        // Uses Input.mousePosition and Camera.main rather than the event data, so the piece
        // follows the mouse in this RectTransform's plane. If the conversion fails, the piece
        // stays where it is.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(this._rectTransform, Input.mousePosition, Camera.main, out globalMousePos))
        {
            rectTrans.transform.position = globalMousePos;
        }
    }

    public void OnPointUp(PointerEventData eventData, RectTransform rectTrans)
    {
        if (eventData.pointerEnter != null)
        {
            var curObj = eventData.pointerEnter.gameObject;
            int index = -1;
            if (curObj == objs[0])
            {
                index = 0;
            }
            else if (curObj == objs[1])
            {
                index = 1;
            }
            else if (curObj == objs[2])
            {
                index = 2;
            }

            // A piece released outside the three slots stays where it was dropped and is not
            // counted.
            if (index == -1)
                return;

            rectTrans.GetComponent<Image>().raycastTarget = false;
            rectTrans.transform.rotation = objs[index].transform.rotation;
            rectTrans.transform.position = objs[index].transform.position;

            rightObj.Add(rectTrans.gameObject);

            // Only the second placement triggers the check. A win needs both itemObjs[0] and
            // itemObjs[8] among the placed pieces, so itemObjs needs at least nine entries.
            if (rightObj.Count == 2)
            {
                var isWin = true;
                for (var i = 0; i < rightObj.Count; i++)
                {
                    if (!rightObj.Contains(itemObjs[0]) || !rightObj.Contains(itemObjs[8]))
                    {
                        isWin = false;
                    }
                }

                if (isWin)
                {
                    ShowWin(gameObject, 0.8f, true);
                }
                else
                {
                    ShowError(gameObject);
                    ResetGame();
                }
            }
        }
    }

    public void ResetGame()
    {
        LeanTween.delayedCall(0.2f, () => {
            rightObj.Clear();
            for (int i = 0; i < itemObjs.Length; i++)
            {
                itemObjs[i].GetComponent<Image>().raycastTarget = true;
                itemObjs[i].transform.position = initInfos[i].position;
                itemObjs[i].transform.rotation = initInfos[i].rotation;
            }
        });
    }

    public void OnHintPanel(IMessage message)
    {
        UIMessage.Hide();
        objHintPanel.SetActive(true);
    }
}
