/*
 * Shows or hides its object once at Start, based on its tag and the debug flag. AUDIT objects stay
 * visible only in debug, and RELEASE objects only outside debug.
 */
using UnityEngine;

public class ReleaseCheck : MonoBehaviour
{
    public const string TAG_RELEASE = "RELEASE";       
    public const string TAG_AUDIT = "AUDIT";

    private void Start()
    {
        // Objects that are untagged or carry any other tag stay hidden.
        gameObject.SetActive(false);

        if (SettingsData.IsDebug())
        {
            if (transform.CompareTag(TAG_AUDIT))
            {
                gameObject.SetActive(true);
            }
            else if (transform.CompareTag(TAG_RELEASE))
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            if (transform.CompareTag(TAG_AUDIT))
            {
                gameObject.SetActive(false);
            }
            else if (transform.CompareTag(TAG_RELEASE))
            {
                gameObject.SetActive(true);
            }
        }
    }

    private void Update()
    {
    }
}
