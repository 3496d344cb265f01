/*
 * Slides this object along X into place each time it is enabled, in local or world space depending
 * on bLocal. OnEnable records the current X as the landing spot, jumps to srcX and eases back with
 * easeOutBack. Close slides the other way to srcX, runs the caller's action and then moves the
 * object to the zero position. _descr tracks the running tween, so OnEnable does not start a
 * second slide and OnDisable can cancel one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIMoveXAnimation : MonoBehaviour
{
    public bool bLocal = true;
    public float srcX;
    public float playDuration = 0.5f;
    public float delayTime;

    private LTDescr _descr;
    /// <summary>
    /// The X that OnEnable found on the object, used as the slide's target.
    /// </summary>
    private float _tagX;

    // Use this for initialization
    void Start()
    {
    }

    private void OnEnable()
    {
        if (_descr == null)
        {
            if (bLocal)
            {
                // Only X changes; Y and Z keep their current values.
                Vector3 v = transform.localPosition;
                _tagX = v.x;

                transform.localPosition = new Vector3(srcX, v.y, v.z);
                _descr = LeanTween.moveLocalX(this.gameObject, _tagX, playDuration)
                    .setDelay(delayTime)
                    .setEase(LeanTweenType.easeOutBack)
                    .setOnComplete(() =>
                    {
                        // Clearing the handle lets the next enable slide in again.
                        _descr = null;
                    });
            }
            else
            {
                _tagX = this.transform.position.x;
                transform.position = new Vector3(srcX, transform.position.y, transform.position.z);
                _descr = LeanTween.moveX(this.gameObject, _tagX, playDuration)
                    .setDelay(delayTime)
                    .setEase(LeanTweenType.easeOutBack)
                    .setOnComplete(() =>
                    {
                        _descr = null;
                    });
            }
        }
    }

    private void OnDisable()
    {
        if (_descr != null)
        {
            LeanTween.cancel(_descr.id);
            _descr = null;
            // An interrupted slide is put on its landing spot, so the next OnEnable slides in to
            // the same place.
            if (bLocal)
            {
                transform.localPosition = new Vector3(_tagX, transform.localPosition.y, transform.localPosition.z);
            }
            else
            {
                transform.position = new Vector3(_tagX, transform.position.y, transform.position.z);
            }
        }
    }

    /// <summary>
    /// Slides out to srcX with the same delay and ease as the slide-in.
    /// </summary>
    public void Close(Action actionEnd)
    {
        if (bLocal)
        {
            _descr = LeanTween.moveLocalX(this.gameObject, srcX, playDuration)
                .setDelay(delayTime)
                .setEase(LeanTweenType.easeOutBack)
                .setOnComplete(() =>
                {
                    _descr = null;
                    if (actionEnd != null)
                        actionEnd();

                    // The whole local position is set to zero after actionEnd, so the next
                    // OnEnable records X = 0 as its landing spot.
                    transform.localPosition = Vector3.zero;
                });
        }
        else
        {
            _descr = LeanTween.moveX(this.gameObject, srcX, playDuration)
                .setDelay(delayTime)
                .setEase(LeanTweenType.easeOutBack)
                .setOnComplete(() =>
                {
                    _descr = null;
                    if (actionEnd != null)
                        actionEnd();

                    // Same as the local case, with the world position set to zero.
                    transform.position = Vector3.zero;
                });
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
