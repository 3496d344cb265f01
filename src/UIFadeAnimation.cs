/*
 * Fades the alpha of this object's Image from fromAlpha to targetAlpha each time it is enabled,
 * keeping its colour. Alphas may be given on a 0–255 scale; RGBToColor converts them to 0–1.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFadeAnimation : MonoBehaviour
{
    public float fromAlpha = 255;
    public float targetAlpha = 216;
    public float playDuration = 0.5f;
    public float delayTime;

    private LTDescr _descr;
    private Image bgImage;

    private void Awake()
    {
        // Fetched in Awake, which runs before the first OnEnable.
        bgImage = GetComponent<Image>();
    }

    // Use this for initialization
    void Start()
    {
    }

    private void OnEnable()
    {
        if (_descr == null)
        {
            // Sets the start alpha at once so the fade begins from fromAlpha even when there is a
            // delay.
            bgImage.color = RGBToColor(bgImage.color.r, bgImage.color.g, bgImage.color.b, fromAlpha);

            _descr = LeanTween.value(fromAlpha, targetAlpha, playDuration)
            .setDelay(delayTime)
            .setOnUpdate(f =>
            {
                bgImage.color = RGBToColor(bgImage.color.r, bgImage.color.g, bgImage.color.b, f);
            })
            .setOnComplete(() =>
            {
                // Clearing the handle lets the next enable replay the fade.
                _descr = null;
                Debug.Log($"bgcolor on last:{bgImage.color}");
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

    Color RGBToColor(float r,float g,float b,float a)
    {
        // Channels above 1 are taken as 0–255 and divided by 255. Example: alpha 216 becomes about
        // 0.847 and 255 becomes 1; the existing r, g and b are already 0–1 and pass through.
        return new Color((r<=1.0f)?r:r/255.0f,(g<=1.0f)?g:g/255.0f,(b<=1.0f)?b:b/255.0f,(a<1.0f)?a:a/255.0f);
    }
}
