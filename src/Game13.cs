/*
 * Counting puzzle: Init spawns one chip per target slot at the start points, and the player sets a
 * counter with add, reduce and clear. OK with a count equal to the slot count moves the chips into
 * their slots one by one, then shows the win.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using System;
public class Game13 : GameBase
{
    public Transform[] arrayOkTransforms,arrayInitTransforms;
    public Transform parentPosTrans;
    public GameObject prefabTomatoChip;
    public Text textNumber;
    public GameObject objNumbersRoot;
    List<GameObject> listObj = new List<GameObject>();

    private void Start()
    {
        Init();
    }
    private void Update()
    {
    }

    private void Init()
    {
        for (int i = 0; i < arrayOkTransforms.Length; i++)
        {
            GameObject obj= Instantiate(prefabTomatoChip,parentPosTrans);
            // With more slots than start points, positions wrap around: with 5 slots and 3 points,
            // chips 3 and 4 start on points 0 and 1.
            if (i>= arrayInitTransforms.Length)
            {
                obj.transform.position = arrayInitTransforms[i- arrayInitTransforms.Length].position;
            }
            else
                obj.transform.position = arrayInitTransforms[i].position;

            obj.SetActive(true);
            listObj.Add(obj);
        }
    }

    public void ClickAdd()
    {
        int number = int.Parse(textNumber.text);
        textNumber.text = (number + 1).ToString();
    }

    public void ClickReduce()
    {
        int number = int.Parse(textNumber.text);
        number--;
        // Reduce stops at 0.
        textNumber.text = number < 0 ? "0" : number.ToString();
    }

    public void ClickClear()
    {
        textNumber.text = "0";
    }

    public void ClickOK()
    {
        if (int.Parse(textNumber.text) == arrayOkTransforms.Length)
        {
            PlayOKAnimation(() =>
            {
                ShowWin(parentPosTrans.gameObject,0.8f);
            });
        }
    }

    //播放OK的动画
    private void PlayOKAnimation(System.Action action)
    {
        objNumbersRoot.SetActive(true);
        for (int i = 0; i < arrayOkTransforms.Length; i++)
        {
             // Each chip moves for 0.5 s, starting 0.5 s after the one before. With 4 chips, the
             // last one ends at 2 s and its completion runs the win.
             LTDescr lt= LeanTween.move(listObj[i], arrayOkTransforms[i].position,0.5f).setDelay(i*0.5f);
             if (i== arrayOkTransforms.Length-1)
             {
                 lt.setOnComplete(()=> {
                     action();
                 }); 
             }
        }
    }
}
