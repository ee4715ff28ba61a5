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
    AudioSource dragSource;

    void Awake()
    {
        instance = this;
        source = GetComponent<AudioSource>();
        dragSource = gameObject.AddComponent<AudioSource>();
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
    /// Called on every drag frame; the clip starts only when it isn't already playing. The drag
    /// sound has a source of its own, so it never cuts an effect and StopSfxNow stops only it.
    /// </summary>
    public static void PlaySfxInDrag(AudioClip clip)
    {
        if (instance.dragSource.clip != clip || !instance.dragSource.isPlaying)
        {
            instance.dragSource.clip = clip;
            instance.dragSource.Play();
        }
    }

    public static void StopSfxNow()
    {
        instance.dragSource.Stop();
    }
}
