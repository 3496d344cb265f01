/*
 * Pulses this object's scale back and forth between its current scale and targetScale while
 * enabled, starting automatically when autoPlay is set. Disabling cancels the loop and restores
 * the scale recorded in Start.
 */
using UnityEngine;

public class ScaleAnimatoion : MonoBehaviour
{
    public float targetScale = 1.2f;
    public float playDuration = 0.5f;
    public float delayTime = 0;
    public bool autoPlay = true;

    private LTDescr _descr;
    private Vector3 scaleOld;

    // Use this for initialization
    void Start()
    {
        scaleOld = this.transform.localScale;
    }

    private void OnEnable()
    {
        if (autoPlay)
        {
            StartAnimation();
        }
    }

    public void StartAnimation()
    {
        // The guard keeps repeat calls from stacking a second loop.
        if (_descr == null)
        {
            _descr = LeanTween.scale(this.transform as RectTransform, new Vector3(targetScale, targetScale, 1), playDuration)
            .setLoopPingPong()
            .setDelay(delayTime);
        }

    }

    public void StopAnimation()
    {
        if (_descr != null)
        {
            LeanTween.cancel(_descr.id);
            _descr = null;

            // Restores the scale recorded in Start so the next loop begins from it.
            this.transform.localScale = this.scaleOld;
        }
    }

    private void OnDisable()
    {
        StopAnimation();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
