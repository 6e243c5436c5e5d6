/*
 * Checks the main menu, the final screen and the drinking glass against the test host's recorded
 * analytics screens, ads, shares and audio. Each test builds navigation with only the panels it
 * needs. It calls button callbacks directly, then inspects the top panel or those records,
 * advancing the simulated clock to bracket delayed transitions.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

public class MenuTests : GameTest
{
	/// <summary>
	/// The menu starts with music shown as on, which the sound-switch assertions rely on;
	/// playbuttonTexture is the look the play widget takes when clicked.
	/// </summary>
	MainMenuPanel MainMenu()
	{
		MainMenuPanel menu = Panel<MainMenuPanel>(State.MainMenu);
		menu.playbutton = Widget("play");
		menu.playbuttonTexture = new Texture();
		menu.musicOn = Obj("music on");
		menu.musicOff = Obj("music off", null, false);
		return menu;
	}

	[Fact]
	public void PlayShowsThePressedLookThenTheSelectionScreen()
	{
		MainMenuPanel menu = MainMenu();
		GameNavigationController navigation = Navigation(menu, Panel<SelectionPanel>(State.SelectionScene));
		// Showing the menu logs exactly one analytics screen, named MainMenu.
		Assert.Equal("MainMenu", GoogleAnalytics.screensLogged.Single());

		menu.OnClickPlay();
		Assert.Same(menu.playbuttonTexture, menu.playbutton.mainTexture);
		// The switch to selection comes between 0.9 and 1.1 s after the click, and the covered
		// menu is deactivated.
		EngineHost.Run(0.9f);
		Assert.Equal(State.MainMenu, navigation.TopPanel.state);
		EngineHost.Run(0.2f);
		Assert.Equal(State.SelectionScene, navigation.TopPanel.state);
		Assert.False(menu.gameObject.activeSelf);
	}

	[Fact]
	public void MenuButtonsOpenTheirScreensAndSwitchTheSound()
	{
		MainMenuPanel menu = MainMenu();
		PrivacyPolicyPanel privacy = Panel<PrivacyPolicyPanel>(State.PrivacyPolicy);
		GameNavigationController navigation = Navigation(menu, privacy, Panel<BasePanel>(State.RateUsPanel));

		menu.OnClickPrivacyPolicy();
		Assert.Same(privacy, navigation.TopPanel);
		privacy.OnOkButtonClicked();
		Assert.Same(menu, navigation.TopPanel);
		Assert.True(menu.gameObject.activeSelf);
		menu.OnClickFeedBack();
		Assert.Equal(State.RateUsPanel, navigation.TopPanel.state);

		// More games records the default Chartboost location only while apps are reported
		// available, so the second call adds nothing.
		menu.OnClickMoreGames();
		Assert.Same(CBLocation.Default, Chartboost.moreAppsShown.Single());
		Chartboost.moreAppsAvailable = false;
		menu.OnClickMoreGames();
		Assert.Single(Chartboost.moreAppsShown);

		// The sound button toggles: the first press mutes the listener and swaps to the off icon,
		// and the second restores volume 1.
		menu.SoundOnBtnCallBack();
		Assert.Equal(0, AudioListener.volume);
		Assert.True(menu.musicOff.activeSelf && !menu.musicOn.activeSelf);
		menu.SoundOnBtnCallBack();
		Assert.Equal(1, AudioListener.volume);
		Assert.True(menu.musicOn.activeSelf && !menu.musicOff.activeSelf);
	}

	[Fact]
	public void FinalScreenRebuildsTheDrinkAndItsButtonsWork()
	{
		// With fruit 1 and glass 2, the glass and juice textures load from paths ending in 2, and
		// the juice takes the yellow colour. Straw 0 and burger 1 each map to a fixed local
		// position.
		Game.fruitNumber = 1;
		Game.glassName = "2";
		Game.umbrellaName = "1";
		Game.strawName = "0";
		Game.burgerName = "1";
		Sound.dailyBonusSound = new AudioClip();
		FinalPanel final = Panel<FinalPanel>(State.AddOnsPanel);
		final.glassTexture = Widget("glass");
		final.juiceTexture = Widget("juice");
		final.umbrellaTexture = Widget("umbrella");
		final.glassFruitTexture = Widget("fruit slice");
		final.strawTexture = Widget("straw");
		final.burgerTexture = Widget("burger");
		final.FriesTexture = Widget("fries");
		final.cupCakeTexture = Widget("cupcake");
		final.fruitColors = new[] { new Color(1, 0, 0), new Color(1, 1, 0) };
		GameNavigationController navigation = Navigation(final, Panel<BasePanel>(State.SelectionScene));
		navigation.PushPanel(State.SelectionScene);
		navigation.PushPanel(State.AddOnsPanel);
		EngineHost.Run(0.1f);

		Assert.Equal("DecorationScreenItems/Glass/2", final.glassTexture.mainTexture.name);
		Assert.Equal(1, final.glassTexture.width);
		Assert.Equal("DecorationScreenItems/juice/2", final.juiceTexture.mainTexture.name);
		Assert.Equal(final.fruitColors[1], final.juiceTexture.color);
		Assert.NotNull(final.umbrellaTexture.mainTexture);
		Assert.Null(final.glassFruitTexture.mainTexture);
		Assert.Equal(new Vector3(78f, 99f, 0), final.strawTexture.transform.localPosition);
		Assert.Equal(new Vector3(-30, 95, 0), final.burgerTexture.transform.localPosition);
		Assert.Null(final.cupCakeTexture.mainTexture);
		// The bonus sound plays once on showing, but the game-over ad waits: none is recorded at
		// 0.1 s and exactly one after another second.
		Assert.Equal(1, Played(Sound.dailyBonusSound));
		Assert.Empty(Singleton<AdvertisementManager>.Instance.adsShown);
		EngineHost.Run(1);
		Assert.Equal(eAdsLoop.GAMEOVER, Singleton<AdvertisementManager>.Instance.adsShown.Single());

		final.SharingButton();
		Assert.Contains("Hey, Checkout this awesome game, its just amazing.", NativeShare.Instance.sharedTexts);
		final.MoreGames();
		Assert.Single(Chartboost.moreAppsShown);
		final.OnPlayAgainButton();
		Assert.Equal(State.SelectionScene, navigation.TopPanel.state);
		Assert.False(final.gameObject.activeSelf);
		// The final panel is pushed again so that Home is called from it, and Home returns
		// straight to the main menu.
		navigation.PushPanel(State.AddOnsPanel);
		final.OnHomeButtonClick();
		Assert.Equal(State.MainMenu, navigation.TopPanel.state);
	}

	[Fact]
	public void DrinkingDrainsWhileHeldAndEndsForGoodWhenEmpty()
	{
		GameObject glass = Obj("glass");
		glass.AddComponent<BoxCollider>();
		Drinking drinking = glass.AddComponent<Drinking>();
		drinking.guesture = Obj("gesture");
		drinking.juice = Widget("juice");
		EngineHost.Run(EngineHost.FrameTime);

		// Holding drains about 0.3 of the fill per 0.3 s with the loop sound playing, while
		// releasing restores the hint and freezes the level exactly.
		Press(glass, true);
		Assert.False(drinking.guesture.activeSelf);
		Assert.True(Sound.inGameLoopSource.isPlaying);
		EngineHost.Run(0.3f);
		float level = drinking.juice.fillAmount;
		Assert.InRange(level, 0.6f, 0.8f);
		Press(glass, false);
		Assert.True(drinking.guesture.activeSelf);
		Assert.False(Sound.inGameLoopSource.isPlaying);
		EngineHost.Run(0.3f);
		Assert.Equal(level, drinking.juice.fillAmount);

		Press(glass, true);
		EngineHost.Run(0.3f);
		Assert.InRange(drinking.juice.fillAmount, level - 0.35f, level - 0.25f);
		// Once the fill reaches zero, the collider turns off and the sound stops, and a later
		// release no longer brings the hint back.
		EngineHost.Run(1);
		Assert.True(drinking.juice.fillAmount < 0.001f);
		Assert.False(glass.GetComponent<BoxCollider>().enabled || Sound.inGameLoopSource.isPlaying);
		Press(glass, false);
		Assert.False(drinking.guesture.activeSelf);
	}
}
