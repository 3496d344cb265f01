/*
 * Extends the coin flight so each child follows an arcing spline in local space to transTarget.
 * The arc starts from transStart, or from this object when transStart is null. Positions are first
 * converted by UIEffectManager.TransPositionToEmptyLocalPosition. A coin sound plays as each child
 * appears, and each landing fires actionOneGoldCompelete and removes that child. The last landing
 * also runs action and destroys the root. CoinToBagAnimation sets these fields and uses
 * actionOneGoldCompelete to pulse the bag.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoldAddAni2 : GoldAddAni1
{
    public LeanTweenType tweenType;
    public Vector3[] posArraySpline;
    public Transform transStart;

    private void Start()
    {
        Play();
    }

    private void Update()
    {
    }

    public override void Play()
    {
        Vector3 startPos = UIEffectManager.Instance.TransPositionToEmptyLocalPosition(transStart);
        Vector3 selfPos = UIEffectManager.Instance.TransPositionToEmptyLocalPosition(this.transform);
        Vector3 targetPos = UIEffectManager.Instance.TransPositionToEmptyLocalPosition(transTarget);

        for (int i = 0; i < this.transform.childCount; i++)
        {
            Transform transChild = this.transform.GetChild(i);
            transChild.gameObject.SetActive(false);

            List<Vector3> posList = new List<Vector3>();
            // LeanTween splines treat the first and last points as control points, so the start
            // and end are each added twice.
            if (transStart != null)
            {
                posList.Add(startPos);
                posList.Add(startPos);
            }
            else
            {
                posList.Add(selfPos);
                posList.Add(selfPos);
            }

            // The arc's middle point sits 100 units above the start, shifted sideways toward the
            // target by getDirect.
            posList.Add(new Vector3(posList[0].x + getDirect(targetPos.x, posList[0].x), posList[0].y + 100, posList[0].z));
            posList.Add(targetPos);
            posList.Add(targetPos);

            // Only the last child carries the completion that runs action and destroys the root;
            // it lands last since all children share the same duration.
            if (i == this.transform.childCount - 1)
            {
                LeanTween.moveSplineLocal(transChild.gameObject, posList.ToArray(), runTime)
                    .setDelay(delayTime * i)
                    .setOnComplete(() =>
                    {
                        if (actionOneGoldCompelete != null)
                        {
                            actionOneGoldCompelete();
                        }

                        if (action != null)
                            action();
                        Destroy(this.gameObject);
                    })
                    .setOnStart(() =>
                    {
                        transChild.gameObject.SetActive(true);
                        SoundBase.Instance.PlaySound(SoundBase.Instance.coin);
                    });
            }
            else
            {
                LeanTween.moveSplineLocal(transChild.gameObject, posList.ToArray(), runTime)
                    .setDelay(delayTime * i)
                    .setOnStart(() =>
                    {
                        transChild.gameObject.SetActive(true);
                        SoundBase.Instance.PlaySound(SoundBase.Instance.coin);
                    }).setOnComplete(() =>
                    {
                        // Earlier coins are removed as soon as they land.
                        Destroy(transChild.gameObject);
                        if (actionOneGoldCompelete != null)
                        {
                            actionOneGoldCompelete();
                        }
                    });

            }
        }
    }

    /// <summary>
    /// Returns half the horizontal gap, clamped to ±50. Example: a target at 300 and a start at 100
    /// give a gap of 200, clamped to 50; a gap of 40 gives 20.
    /// </summary>
    float getDirect(float pos1X, float pos2X)
    {
        float result = pos1X - pos2X;

        if (result < -50)
        {
            return -50;
        }

        if (result > 50)
        {
            return 50;
        }

        return result / 2;
    }

    /// <summary>
    /// Same timing as the base class: 0.3 s per coin and 0.1 s between starts.
    /// </summary>
    private float runTime = 0.3f;
    private float delayTime = 0.1f;
}
