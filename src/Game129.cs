/*
 * Whack-a-mole puzzle: every timer seconds the mouse jumps to a random other hole and pops up. The
 * countdown pauses while the mouse is dragged and after the win. A drop on the hammer wins, and a
 * drop on the mouse cuts the countdown to 0.2 s so it hops sooner.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
public class Game129 : GameBase
{
    public GameObject mouseObj, hammerObj;
    public Transform[] itemArr;
    public float timer = 2;
    private GameObject currentObj;
    private bool hasWin;
    private float _timer;
    private bool isDrag;

    // Use this for initialization
    void Start()
    {
        _timer = timer;
        NextHole();
    }

    // Update is called once per frame
    void Update()
    {
        if (!hasWin&&!isDrag)
        {
            _timer -= Time.deltaTime;
            if (_timer <=0)
            {
                NextHole();
                _timer = timer;
            }
        }
    }
    private int lastIndex = 0;
    public int FindNextIndex()
    {
        int index = UnityEngine.Random.Range(0, itemArr.Length);
        // Retries until the index differs from the last one. lastIndex starts at 0, so the first
        // hole is never index 0.
        if (index!= lastIndex)
        {
            lastIndex = index;
            return lastIndex;
        }

        return FindNextIndex();
    }
    public void NextHole()
    {
        // false keeps the local values, so the mouse takes the new hole's local space.
        mouseObj.transform.SetParent(itemArr[FindNextIndex()],false);
        // As the first sibling, the mouse is drawn behind the hole's other children.
        mouseObj.transform.SetAsFirstSibling();
        // The mouse starts 100 units below and rises to 0 in 0.2 s.
        mouseObj.transform.localPosition = new Vector3(0,-100,0);
        LeanTween.moveLocalY(mouseObj.gameObject, 0, 0.2f); 
    }
    
    public void PointDown(GameObject obj)
    {
        currentObj = obj;
        if (obj.GetComponent<Image>())
            obj.GetComponent<Image>().raycastTarget = false;
       
        if (currentObj==mouseObj)
        {
            isDrag = true;
        }
    }

   

    public void OnPointUpline(GameObject obj)
    {
        if (obj.GetComponent<Image>())
            obj.GetComponent<Image>().raycastTarget = true;
        isDrag = false;
    }

    public void OnDropHammer(GameObject obj)
    {
        hasWin = true;
        ShowWin(gameObject,0.8f);
    }

    public void OnDropMouse(GameObject obj)
    {
        _timer = 0.2f;
    }
}
