using UnityEngine;

/// <summary>
/// Plays the game's sound effects by clip name on its AudioSource. It sits in the first scene and
/// is kept across loads, so every screen reaches it through the static calls.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
    public AudioClip[] clips;

    static SoundManager instance;
    AudioSource source;

    void Awake()
    {
        instance = this;
        source = GetComponent<AudioSource>();
        DontDestroyOnLoad(gameObject);
    }

    public static void PlaySfx(string clipName)
    {
        foreach (AudioClip clip in instance.clips)
        {
            if (clip.name == clipName)
            {
                instance.source.clip = clip;
                instance.source.Play();
            }
        }
    }

    /// <summary>
    /// Called on every drag frame; the clip starts only when it isn't already playing.
    /// </summary>
    public static void PlaySfxInDrag(AudioClip clip)
    {
        if (instance.source.clip != clip || !instance.source.isPlaying)
        {
            instance.source.clip = clip;
            instance.source.Play();
        }
    }

    public static void StopSfxNow()
    {
        instance.source.Stop();
    }
}
