/*
 * Runs the in-game pause and quit popups. Time.timeScale stays at 0 while either popup is open and
 * goes back to 1 only when neither is left. The isPauseEnabled and isQuit flags are shared by the
 * close paths, so closing one popup keeps the backdrop and frozen time if the other is still
 * showing. The music button flips a stored sound setting and starts or stops music based on the
 * active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class PauseQuit : MonoBehaviour {
	public GameObject pausePopup, quitPopup, bg;
	public Image musicBtnImage;
	public Sprite musicOffSprite, musicOnSprite;
	/// <summary>
	/// Each close path checks the other popup's flag before it hides bg or unfreezes time.
	/// </summary>
	private bool isPauseEnabled, isQuit;
	public void Pause()
	{
		SoundController._SC.SimpleButtonTapSound();
		bg.SetActive(true);
		pausePopup.SetActive(true);
		CheckMusicSettings();
		AdsController._ads.SHOW_ON_PAUSE_AD();
		Time.timeScale = 0;
		isPauseEnabled = true;
	}

	void Update()
	{
		// The isQuit guard stops repeated Escape presses from showing the exit ad again while the
		// quit popup is open.
		if(Input.GetKeyDown(KeyCode.Escape) && !isQuit)
		{
			bg.SetActive (true);
			isQuit = true;
			quitPopup.SetActive (true);
			AdsController._ads.SHOW_ON_EXIT();
			Time.timeScale = 0;
		}
	}
	public void QuitYes()
	{
		Time.timeScale = 1;
		Application.Quit ();
	}

	public void QuitNo()
	{
		isQuit = false;
		quitPopup.SetActive(false);

		// If the pause popup is still open under it, the backdrop and the zero timeScale stay as
		// they are.
		if(!isPauseEnabled)
		{
			bg.SetActive (false);
			Time.timeScale = 1;
		}
	}

	void CheckMusicSettings(){
		if(MyUtils.GetBool (MyConstants.KEY_SOUND)){
			musicBtnImage.sprite = musicOnSprite;
		}else if(!MyUtils.GetBool (MyConstants.KEY_SOUND)){
			musicBtnImage.sprite = musicOffSprite;
		}
	}
	public void Resume()
	{
		SoundController._SC.SimpleButtonTapSound();
		isPauseEnabled = false;
		pausePopup.SetActive(false);

		// When the quit popup is still open on top, the backdrop and frozen time stay as they are.
		if(!isQuit)
		{
			bg.SetActive(false);
			Time.timeScale = 1;
		}
	}

	public void Home()
	{
		SoundController._SC.SimpleButtonTapSound();
		// timeScale is global and survives scene loads, so it is reset here or the loaded scene
		// would start frozen.
		Time.timeScale = 1;
		SceneManager.LoadScene("SelectionScreen");
	}

	public void MusicBtnClick(){
		SoundController._SC.SimpleButtonTapSound();
		if(MyUtils.GetBool (MyConstants.KEY_SOUND)){
			musicBtnImage.sprite = musicOffSprite;
			SoundController._SC.StopBgMusic();
			SoundController._SC.StopMainMenuMusic();
			MyUtils.SetBool (MyConstants.KEY_SOUND, false);
		}else if(!MyUtils.GetBool (MyConstants.KEY_SOUND)){
			musicBtnImage.sprite = musicOnSprite;
			MyUtils.SetBool (MyConstants.KEY_SOUND, true);
			// After sound is turned back on, ST_MainMenu and SelectionScreen call PlayBgMusic and
			// every other scene calls PlayMainMenuMusic.
			if(SceneManager.GetActiveScene().name == "ST_MainMenu" || SceneManager.GetActiveScene().name == "SelectionScreen")
			{
				SoundController._SC.PlayBgMusic();
			}else
				SoundController._SC.PlayMainMenuMusic();
		}
	}
}
