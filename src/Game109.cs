/*
 * Manages three drop slots, each a DropCom whose drop action Awake wires to its own handler, so
 * listDropComs needs at least three entries. A drop on a free slot moves the dragged object onto
 * the slot and records it in listHasPut, while a drop on an occupied slot sends the object back. A
 * drop on this object itself reverts the dragged object and frees any slot it held. The game wins
 * once every object in listCorrect sits in some slot, in any order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.EventSystems;

public class Game109 : GameBase, IDropHandler
{
    public List<DropCom> listDropComs;

    public List<GameObject> listCorrect;

    /// <summary>
    /// Maps slot index to the object placed there, or null when the slot is free; index i matches
    /// listDropComs[i].
    /// </summary>
    GameObject[] listHasPut = new GameObject[3];
    void Awake()
    {
        listDropComs[0].onAcitonDrop += OnDropItem1;
        listDropComs[1].onAcitonDrop += OnDropItem2;
        listDropComs[2].onAcitonDrop += OnDropItem3;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Slots take raycasts only between this call and OnDragPointUp, so they can be hit by drops
    /// only while something is held.
    /// </summary>
    public void OnDragPointDown()
    {
        for (int i = 0; i < listDropComs.Count; i++)
        {
            listDropComs[i].GetComponent<Image>().raycastTarget = true;
        }
    }

    public void OnDragPointUp()
    {
        for (int i = 0; i < listDropComs.Count; i++)
        {
            listDropComs[i].GetComponent<Image>().raycastTarget = false;
        }
    }

    public void OnDropItem1(PointerEventData eventData)
    {
        if(listHasPut[0]!=null)
        {
            eventData.pointerDrag.GetComponent<DragCom>().RevertPos();
            return;
        }
        var obj = eventData.pointerDrag;
        obj.transform.localPosition = eventData.pointerEnter.transform.localPosition;
        listHasPut[0] = obj;
        CheckShowWin();
        Debug.Log("eventData:" + eventData);
    }

    public void OnDropItem2(PointerEventData eventData)
    {
        if (listHasPut[1] != null)
        {
            eventData.pointerDrag.GetComponent<DragCom>().RevertPos();
            return;
        }
        var obj = eventData.pointerDrag;
        obj.transform.localPosition = eventData.pointerEnter.transform.localPosition;
        listHasPut[1] = obj;
        CheckShowWin();
        Debug.Log("eventData:" + eventData);
    }

    public void OnDropItem3(PointerEventData eventData)
    {
        if (listHasPut[2] != null)
        {
            eventData.pointerDrag.GetComponent<DragCom>().RevertPos();
            return;
        }

        var obj = eventData.pointerDrag;
        obj.transform.localPosition = eventData.pointerEnter.transform.localPosition;
        listHasPut[2] = obj;
        CheckShowWin();
        Debug.Log("eventData:" + eventData);
    }

    public void OnDrop(PointerEventData eventData)
    {
        var obj = eventData.pointerDrag;
        obj.GetComponent<DragCom>().RevertPos();

        for (int i = 0; i < listHasPut.Length; i++)
        {
            if(obj == listHasPut[i])
            {
                listHasPut[i] = null;
            }
        }

        Debug.Log("eventData:" + eventData);
    }

    void CheckShowWin()
    {
        // Returns at the first correct object that is not placed. An empty listCorrect wins on the
        // first placement.
        for (int i = 0; i < listCorrect.Count; i++)
        {
            if(!listHasPut.Contains(listCorrect[i]))
            {
                return;
            }
        }

        ShowWin(gameObject, 0.8f,true);
    }

}
