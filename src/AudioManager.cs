/*
 * Base for audio components that survive scene loads and drive the AudioSource on their own
 * GameObject.
 */
using UnityEngine;

public enum AudioType
{
    BGM,
    SFX
}

public class AudioManager : MonoBehaviour {

    protected AudioType type;
    protected AudioSource audiosource;

    protected virtual void Awake()
    {
        DontDestroyOnLoad(gameObject);
        audiosource = GetComponent<AudioSource>();
    }

    public virtual void VolumeChange(int volume)
    {
        // The int parameter allows only whole values: 0 silences the source and 1 is full volume.
        audiosource.volume = volume;
    }

}
