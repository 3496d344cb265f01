/*
 * Flies each child of this object to transTarget's world position, one after another, and destroys
 * the object when the last one arrives. Start plays it automatically. Each child stays hidden
 * until its own tween starts, and action runs when the final child lands.
 */
using System;
using UnityEngine;

public class GoldAddAni1 : MonoBehaviour
{
    public Transform transTarget;
    public Action action;
    public Action actionStart;
    public Action actionOneGoldCompelete;

    private void Start()
    {
        Play();
    }

    private void Update()
    {
    }

    public virtual void Play()
    {
        // Children start 0.1 s apart and fly for 0.3 s, so with 5 children the last starts at 0.4
        // s and lands at 0.7 s, after all the others.
        float runTime = 0.3f;
        float delayTime = 0.1f;

        for (int i = 0; i < this.transform.childCount; i++)
        {
            Transform transChild = this.transform.GetChild(i);
            transChild.gameObject.SetActive(false);
            if (i == this.transform.childCount - 1)
            {
                LeanTween.move(transChild.gameObject, transTarget.position, runTime)
                .setDelay(i * delayTime)
                .setOnComplete(() =>
                {
                    if (action != null)
                        action();
                    // Destroying the root removes every child with it.
                    Destroy(this.gameObject);
                })
                .setOnStart(() =>
                {
                    transChild.gameObject.SetActive(true);
                });
            }
            else
            {
                LeanTween.move(transChild.gameObject, transTarget.position, runTime)
                .setDelay(i * delayTime)
                .setOnStart(() =>
                {
                    transChild.gameObject.SetActive(true);
                });
            }
        }
    }
}
