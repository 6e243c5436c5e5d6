// The start example: the game is hosted code, so this program does the engine's part for the
// opening of a round. It builds what the scene would hold, runs the clock, presses Play and prints
// the panel on top and the screens logged.
using System;
using UnityEngine;
using State = GameNavigationController.GameState;

GameObject gameManager = new GameObject("GameManager");
gameManager.tag = "GameManager";
gameManager.AddComponent<GameManager>();
new GameObject("SoundManager").AddComponent<SoundManager>();

GameNavigationController navigation = new GameObject("UI Root").AddComponent<GameNavigationController>();
MainMenuPanel mainMenu = Panel<MainMenuPanel>(State.MainMenu);
mainMenu.playbutton = new GameObject("Play").AddComponent<UITexture>();
mainMenu.playbuttonTexture = new Texture();
mainMenu.musicOn = new GameObject("Music on");
mainMenu.musicOff = new GameObject("Music off");
navigation.panels = new BasePanel[] { mainMenu, Panel<SelectionPanel>(State.SelectionScene), Panel<PrivacyPolicyPanel>(State.PrivacyPolicy), Panel<BasePanel>(State.RateUsPanel) };

EngineHost.Run(0.5f);
Console.WriteLine("On top: " + navigation.TopPanel.state);
mainMenu.OnClickPlay();
EngineHost.Run(1.5f);
Console.WriteLine("On top after Play: " + navigation.TopPanel.state);
Console.WriteLine("Screens logged: " + string.Join(", ", GoogleAnalytics.screensLogged));

T Panel<T>(State state) where T : BasePanel
{
	GameObject panel = new GameObject(state.ToString());
	panel.transform.parent = navigation.transform;
	T component = panel.AddComponent<T>();
	component.state = state;
	return component;
}
