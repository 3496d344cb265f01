/*
 * Keeps the last-awoken SoundBase in the static Instance, which OnDestroy clears only if it still
 * points to this one. Clips play one-shot through the object's AudioSource, which Awake adds when
 * none is attached.
 */
using UnityEngine;

public class SoundBase : MonoBehaviour
{
    public static SoundBase Instance;

    public AudioClip coin;

    private AudioSource audioSource;

    private void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Plays the clip once, only while the sound switch is on.
    /// </summary>
    public void PlaySound(AudioClip clip)
    {
        if (clip != null && UserData.GetSound())
        {
            audioSource.PlayOneShot(clip);
        }
    }
}
