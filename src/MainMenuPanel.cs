/*
 * Handles the main menu buttons: each plays a click sound and then pushes a panel, shows more
 * apps, or toggles global audio.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel
{
	public GameObject musicOn;
	public GameObject musicOff;

	public UITexture playbutton;
	public Texture playbuttonTexture;

	// Use this for initialization
	void Start ()
	{
		// Google Analytics Home Menu
		GoogleAnalytics.LogScreenView("MainMenu"); 	
	}

	public void OnClickPrivacyPolicy()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
	}

	public void OnClickPlay()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		playbutton.mainTexture = playbuttonTexture;

		// The play button shows its pressed texture for one second before JumpToSelection, which
		// Invoke finds by name, pushes SelectionScene.
		Invoke ("JumpToSelection", 1f);
	}

	void JumpToSelection()
	{
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
	}

	public void OnClickMoreGames()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<GameManager>.Instance.ShowMoreApps ();
	}

	public void OnClickFeedBack()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel);

	}

	/// <summary>
	/// Toggles the sound on or off on button click.
	/// </summary>
	public void SoundOnBtnCallBack()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();	

		// AudioListener.volume is global, so this mutes or restores every sound in the game. Only
		// an exact 0 counts as off; any other volume is treated as on and set to 0.
		if (AudioListener.volume == 0) 
		{
			AudioListener.volume = 1;
			musicOff.SetActive (false);
			musicOn.SetActive (true);
		}
		else
		{
			AudioListener.volume = 0;
			musicOff.SetActive (true);
			musicOn.SetActive (false);
		}
	}
}
