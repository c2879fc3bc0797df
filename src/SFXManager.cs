/*
 * Plays click and effect clips as one-shots on a persistent AudioSource. Awake makes this the
 * static Instance, sets the source up for one-shots, and restores the saved volume, or 0.5 on
 * first run. The static PlayClip and PlaySFX do nothing without an instance or when the index is
 * at or above the list's Count.
 */
using System.Collections.Generic;
using UnityEngine;

public class SFXManager : AudioManager
{
    public static SFXManager Instance { get; private set; }
    public List<AudioClip> click_clip_list;
    public List<AudioClip> sfx_clip_list;


    public float volume
    {
        get { return audiosource.volume; }
        // Every assignment is saved to the sfxvolume key right away.
        set { audiosource.volume = value; SaveVolume(); }
    }

    protected override void Awake()
    {
        base.Awake();
        Instance = this;
        type = AudioType.SFX;

        audiosource.playOnAwake = false;
        audiosource.loop = false;

        // The firstgetsfxvolume flag separates a first run, which gets the 0.5 default, from later
        // runs, which load the saved value.
        if (PlayerPrefs.GetInt("firstgetsfxvolume") == 0)
        {
            volume = 0.5f;
            PlayerPrefs.SetInt("firstgetsfxvolume", 1);
            SaveVolume();
        }
        else
        {
            volume = PlayerPrefs.GetFloat("sfxvolume");
        }
    }


    protected void Play(int i)
    {
        if (click_clip_list != null && click_clip_list.Count > i)
        {
            audiosource.PlayOneShot(click_clip_list[i]);
        }
    }

    protected void PlaySfx(int i)
    {

        if (sfx_clip_list != null && sfx_clip_list.Count > i)
        {
            audiosource.PlayOneShot(sfx_clip_list[i]);
        }
    }


    /// <summary>
    /// PlayClip draws from click_clip_list, while PlaySFX draws from sfx_clip_list.
    /// </summary>
    public static void PlayClip(int i)
    {
        if (Instance != null)
        {
            Instance.Play(i);
        }
    }

    public static void PlaySFX(int i)
    {
        if (Instance != null)
        {
            Instance.PlaySfx(i);
        }
    }

    public void SaveVolume()
    {
        PlayerPrefs.SetFloat("sfxvolume", volume);
    }

}
