/*
 * Pops this object from fromScale up to targetScale with easeOutBack each time it is enabled. A
 * tween cut short by disabling is cancelled, and the next enable restarts from fromScale.
 */
using UnityEngine;

public class UIScaleAnimatoion : MonoBehaviour
{
    public float fromScale = 0.1f;
    public float targetScale = 1f;
    public float playDuration = 0.5f;
    public float delayTime = 0;

    private LTDescr _descr;

    // Use this for initialization
    void Start()
    {
    }

    private void OnEnable()
    {
        if (_descr == null)
        {
            // The two-argument Vector3 leaves Z at 0; the tween and its completion set Z to 1.
            transform.localScale = new Vector3(fromScale, fromScale);
            _descr = LeanTween.scale(this.transform as RectTransform, new Vector3(targetScale, targetScale, 1f), playDuration)
                .setDelay(delayTime)
                .setEase(LeanTweenType.easeOutBack)
                .setOnComplete(() =>
                {
                    _descr = null;
                    // Snaps to the exact target after the overshooting ease.
                    transform.localScale = new Vector3(targetScale, targetScale, 1f);
                });
        }
    }

    private void OnDisable()
    {
        if (_descr != null)
        {
            LeanTween.cancel(_descr.id);
            _descr = null;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
