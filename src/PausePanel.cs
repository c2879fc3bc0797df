/*
 * Pause menu that freezes play while shown. LShow sets Time.timeScale to 0 and shows the banner
 * ad, and LHide restores 1 and hides the ad. Its buttons resume, restart or exit through
 * LevelController, and the sliders write volumes directly. The labels are filled once from
 * DataManager.stringDict when the components are gathered.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausePanel : UIPanel {
    Slider soundSlider;
    Slider musicSlider;
    Text musicLabel;
    Text soundLabel;
    Text titleLabel;

    public override void GetCompontents() {
        base.GetCompontents();
		// Close and Continue share one handler; both only hide the panel.
		transform.Find ("Back/CloseBtn").GetComponent<Button> ().onClick.AddListener(OnContinueBtnClick);
		transform.Find ("Back/ContinueBtn").GetComponent<Button> ().onClick.AddListener (OnContinueBtnClick);
        transform.Find("Back/ReStartBtn").GetComponent<Button>().onClick.AddListener(OnRestartBtnClick);
        transform.Find("Back/ExitBtn").GetComponent<Button>().onClick.AddListener(OnExitBtnClick);
        soundSlider = transform.Find("Back/SoundControl/Slider").GetComponent<Slider>();
        musicSlider = transform.Find("Back/MusicControl/Slider").GetComponent<Slider>();
        soundSlider.onValueChanged.AddListener(OnSoundSliderChange);
        musicSlider.onValueChanged.AddListener(OnMusicSliderChange);
        soundLabel = transform.Find("Back/SoundControl/Label").GetComponent<Text>();
        musicLabel = transform.Find("Back/MusicControl/Label").GetComponent<Text>();
        titleLabel = transform.Find("Back/Title").GetComponent<Text>();
        titleLabel.text = DataManager.stringDict[1033];
        musicLabel.text = DataManager.stringDict[1002];
        soundLabel.text = DataManager.stringDict[1003];
    }

    protected override void LShow() {
        base.LShow();
        Time.timeScale = 0;
		AdsController._instance.ShowAdmobBar ();
    }

    protected override void LHide() {
        base.LHide();
        Time.timeScale = 1;
		AdsController._instance.HideAdmobBar ();
    }

    public void OnContinueBtnClick() {
        Hide();
    }

    public void OnRestartBtnClick() {
        // The game is reset first, then the panel hides.
        GoManager.GetControllerByName<LevelController>(GoControlEnum.LevelController).ResetGame();
        Hide();
    }

    public void OnExitBtnClick() {
        Hide();
        GoManager.GetControllerByName<LevelController>(GoControlEnum.LevelController).ReturnStartScene();
    }

    /// <summary>
    /// The slider value goes into the volume unscaled.
    /// </summary>
    public void OnSoundSliderChange(float value) {
		SFXManager.Instance.volume = value;
    }

    public void OnMusicSliderChange(float value) {
		BGMManager.Instance.volume = value;
    }

	public override void Adapt ()
	{
		base.Adapt ();
		// On screens whose SellerioKit.Ratio exceeds 1.99, the second imagelist entry is shrunk to
		// 75%.
		if (SellerioKit.Ratio > 1.99f) {
			imagelist [1].transform.localScale = Vector3.one * 0.75f;
		}
	}
}
