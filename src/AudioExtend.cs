/*
 * Adds chainable AudioSource extensions backed by one driver component per GameObject that reports
 * playback progress and the moment playback stops. GetAudioEventDriver reuses or adds the
 * AudioEventDriver on the source's GameObject. The OnUpdate and OnComplete extensions store a
 * handler on that driver and return the source so calls can be chained. Each frame the driver
 * passes progress to its update handler while the source plays, and fires its complete handler
 * when the source goes from playing to not playing.
 */
using UnityEngine;

/// <summary>
/// 驱动音频事件 OnUpdate OnComplete
/// </summary>
public class AudioEventDriver : MonoBehaviour
{
    public delegate void OnUpdateEventHandler(float Percentage);
    public delegate void OnCompleteEventHandler();
    public OnUpdateEventHandler onUpdate;
    public OnCompleteEventHandler onComplete;
    private AudioSource audiosource;
    /// <summary>
    /// Playing state from the previous frame, compared with the current one to detect the stop.
    /// </summary>
    private bool wasplaying;

    public void OnUpdate(AudioSource audiosource_, OnUpdateEventHandler onUpdateEventHandler)
    {
        onUpdate = onUpdateEventHandler;
        // Only one source is kept, so registering either handler makes both handlers watch the
        // latest source passed in.
        audiosource = audiosource_;
    }


    public void OnComplete(AudioSource audiosource_, OnCompleteEventHandler onCompleteEventHandler)
    {
        onComplete = onCompleteEventHandler;
        audiosource = audiosource_;
    }

    private void Update()
    {
        // Progress is time over clip length; for example, 1.5 s into a 3 s clip gives 0.5.
        if (onUpdate != null && audiosource != null && audiosource.isPlaying)
        {
            onUpdate(audiosource.time / audiosource.clip.length);
        }
        // Fires once, on the first frame after the clip stops playing.
        bool isplaying = audiosource != null && audiosource.isPlaying;
        if(onComplete!=null && wasplaying && !isplaying)
        {
            onComplete();
        }
        wasplaying = isplaying;

    }


}


public static class AudioExtend
{
    public static AudioEventDriver GetAudioEventDriver(this AudioSource audiosource)
    {
        AudioEventDriver audioeventdriver = audiosource.GetComponent<AudioEventDriver>();
        // There is at most one driver per GameObject, so handlers registered through any source on
        // it share the same two slots.
        if (audioeventdriver == null)
        {
            audioeventdriver = audiosource.gameObject.AddComponent<AudioEventDriver>();
        }
        return audioeventdriver;
    }

    /// <summary>
    /// 播放指定音频
    /// </summary>
    /// <param name="audiosource"></param>
    /// <param name="clip"></param>
    /// <returns></returns>
    public static AudioSource PlayClip(this AudioSource audiosource, AudioClip clip)
    {
        audiosource.clip = clip;
        audiosource.Play();
        return audiosource;
    }

    /// <summary>
    /// 改变音频音量
    /// </summary>
    /// <param name="audiosource"></param>
    /// <param name="volume"></param>
    /// <returns></returns>
    public static AudioSource Volume_Change(this AudioSource audiosource, float volume)
    {
        audiosource.volume = volume;
        return audiosource;
    }

    public static AudioSource OnUpdate(this AudioSource audiosource, AudioEventDriver.OnUpdateEventHandler onUpdateEventHandler)
    {
        audiosource.GetAudioEventDriver().OnUpdate(audiosource, onUpdateEventHandler);
        return audiosource;
    }

    public static AudioSource OnComplete(this AudioSource audiosource, AudioEventDriver.OnCompleteEventHandler onCompleteEventHandler)
    {
        audiosource.GetAudioEventDriver().OnComplete(audiosource, onCompleteEventHandler);
        return audiosource;
    }
}
