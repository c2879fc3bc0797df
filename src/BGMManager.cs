/*
 * Plays looping background music chosen by index from a clip list and keeps its volume in
 * PlayerPrefs. Awake runs base.Awake first, then registers itself as the static Instance that
 * PlayBgmClip forwards to, and loads the saved volume or seeds 0.5 when the flag key is unset.
 * Setting volume saves it at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class BGMManager : AudioManager
{
    public static BGMManager Instance { get; private set; }
    public List<AudioClip> bgm_clip_list;

    public float volume
    {
        get { return audiosource.volume; }
        set { audiosource.volume = value; SaveVolume(); }
    }

    protected override void Awake()
    {
        base.Awake();
        Instance = this;
        type = AudioType.BGM;

        audiosource.playOnAwake = false;
        audiosource.loop = true;

        if (PlayerPrefs.GetInt("firstgetbgmvolume") == 0)
        {
            volume = 0.5f;
            PlayerPrefs.SetInt("firstgetbgmvolume", 1);
            SaveVolume();
        }
        else
        {
            volume = PlayerPrefs.GetFloat("bgmvolume");
        }
    }

    protected void Play(int i)
    {
        // A missing list or an out-of-range index is ignored, so whatever the source was playing
        // keeps playing.
        if (bgm_clip_list != null && i >= 0 && bgm_clip_list.Count > i)
        {
            audiosource.clip = bgm_clip_list[i];
            audiosource.Play();
        }
    }

    public static void PlayBgmClip(int i)
    {
        if (Instance != null)
        {
            Instance.Play(i);
        }
    }

    public void SaveVolume()
    {
        PlayerPrefs.SetFloat("bgmvolume", volume);
    }
}
