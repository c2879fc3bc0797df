/*
 * Links two sliders to the sound-effect and music volumes, shows an on or off icon for each
 * channel, and keeps the ad banner visible only while the panel is open. Moving a slider writes
 * the volume to its manager and redraws through UpdateInfo, which reads the volumes back into the
 * sliders.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingPanel : UIPanel
{
	Slider soundSlider, musicSlider;
	Image musicOnImg, musicOffImg, soundOnImg, soundOffImg;
	Text musicText, soundText;

	public override void GetCompontents()
	{
		base.GetCompontents();
		soundSlider = transform.Find("SettingBack/SoundControl/Slider").GetComponent<Slider>();
		musicSlider = transform.Find("SettingBack/MusicControl/Slider").GetComponent<Slider>();
		musicOnImg = transform.Find("SettingBack/MusicControl/SwitchIconOn").GetComponent<Image>();
		musicOffImg = transform.Find("SettingBack/MusicControl/SwitchIconOff").GetComponent<Image>();
		soundOnImg = transform.Find("SettingBack/SoundControl/SwitchIconOn").GetComponent<Image>();
		soundOffImg = transform.Find("SettingBack/SoundControl/SwitchIconOff").GetComponent<Image>();
		musicText = transform.Find("SettingBack/MusicControl/Label").GetComponent<Text>();
        soundText = transform.Find("SettingBack/SoundControl/Label").GetComponent<Text>();
        soundSlider.onValueChanged.AddListener(OnSoundSliderChange);
		musicSlider.onValueChanged.AddListener(OnMusicSliderChange);
		transform.Find("SettingBack/CloseBtn").GetComponent<Button>().onClick.AddListener(OnCloseBtnClick);
	}

	protected override void LShow()
    {
        base.LShow();
        UpdateInfo();
        // The banner shown here is hidden again in LHide.
        AdsController._instance.ShowAdmobBar();
	}

	protected override void LHide()
    {
        base.LHide();
        AdsController._instance.HideAdmobBar();
    }

	void UpdateInfo()
	{
		// Sliders are filled from the managers' current volumes; Unity raises onValueChanged only
		// when the value actually changes, so assigning it again inside a slider handler doesn't
		// loop.
		soundSlider.value = SFXManager.Instance.volume;
		musicSlider.value = BGMManager.Instance.volume;
		// For values of zero or more, exactly one icon of each pair is active: zero shows the off
		// icon and anything higher shows the on icon.
		soundOnImg.gameObject.SetActive(soundSlider.value > 0);
		soundOffImg.gameObject.SetActive(soundSlider.value == 0);
		musicOnImg.gameObject.SetActive(musicSlider.value > 0);
		musicOffImg.gameObject.SetActive(musicSlider.value == 0);
	}

	public void OnSoundSliderChange(float value)
    {
		SFXManager.Instance.volume = value;
		UpdateInfo();
	}

	public void OnMusicSliderChange(float value)
    {
		BGMManager.Instance.volume = value;
        UpdateInfo();
	}

    protected override void AssignText()
    {
        base.AssignText();
        musicText.text = DataManager.stringDict[1002];
        soundText.text = DataManager.stringDict[1003];
    }
}
