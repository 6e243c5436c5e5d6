using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

public class CoreTests : GameTest
{
	[Fact]
	public void NavigationPushesPopupsPopsAndPopsToAState()
	{
		// Navigation runs Start, which hides every panel and pushes MainMenu.
		BasePanel menu = Panel<BasePanel>(State.MainMenu), selection = Panel<BasePanel>(State.SelectionScene);
		BasePanel juice = Panel<BasePanel>(State.JuicePanel), popup = Panel<BasePanel>(State.WatchVideoPopup, true);
		GameNavigationController navigation = Navigation(menu, selection, juice, popup);
		Assert.Same(menu, navigation.TopPanel);
		Assert.False(selection.gameObject.activeSelf || juice.gameObject.activeSelf || popup.gameObject.activeSelf);

		navigation.PushPanel(State.SelectionScene);
		Assert.False(menu.gameObject.activeSelf);
		// A popup push leaves the selection panel under it active.
		navigation.PushPanel(State.WatchVideoPopup);
		Assert.True(selection.gameObject.activeSelf && popup.gameObject.activeSelf);
		navigation.PopMenu();
		Assert.False(popup.gameObject.activeSelf);
		Assert.Same(selection, navigation.TopPanel);

		navigation.PushPanel(State.JuicePanel);
		Assert.False(selection.gameObject.activeSelf);
		// This pops the juice and selection panels and re-shows the menu.
		navigation.PopMenuToState(State.MainMenu);
		Assert.Same(menu, navigation.TopPanel);
		Assert.True(menu.gameObject.activeSelf);
		Assert.False(juice.gameObject.activeSelf || selection.gameObject.activeSelf);
	}

	[Fact]
	public void LockedItemStaysUnlockedOnceSavedInATableBuiltAgain()
	{
		var glasses = DataProvider.GetGlassDictionary();
		// ValidateItem is false for free index 1 and true for locked index 2.
		Assert.False(glasses["1"].ValidateItem());
		Assert.True(glasses["2"].ValidateItem());

		glasses["2"].SaveData();
		// The save outlives the table. It applies to the item, not the key, so glass "3" and
		// umbrella "2" still validate.
		Assert.False(DataProvider.GetGlassDictionary()["2"].ValidateItem());
		Assert.True(DataProvider.GetGlassDictionary()["3"].ValidateItem());
		Assert.True(DataProvider.GetUmbrellaDictionary()["2"].ValidateItem());
	}

	[Fact]
	public void GameManagerBuildsTablesKeepsOneCopyAndPausesPendingSteps()
	{
		GameObject first = Obj("GameManager");
		first.tag = "GameManager";
		GameManager game = first.AddComponent<GameManager>();
		Assert.Equal(8, game.glassDictionary.Count);
		Assert.All(new[] { game.umbrellaDictionary, game.glassFruitDictionary, game.strawDictionary, game.powderDictionary, game.burgerDictionary, game.friesDictionary, game.CupCakeDictionary }, table => Assert.NotEmpty(table));

		GameObject second = Obj("GameManager");
		second.tag = "GameManager";
		second.AddComponent<GameManager>();
		// The duplicate is destroyed at frame end. A frame must run before the Unity null check
		// sees it gone.
		EngineHost.Run(EngineHost.FrameTime);
		Assert.True(second == null);
		Assert.Same(game, Game);

		ParticleEmitter shine = Shine();
		EmitShineParticles.Instance.EmitTheParticles();
		// Three paused seconds must not end the two-second shine. After unpausing it stops within
		// 2.1 seconds.
		game.PauseGame();
		EngineHost.Run(3);
		Assert.True(shine.emit);
		game.UnPauseGame();
		EngineHost.Run(2.1f);
		Assert.False(shine.emit);

		Object.Destroy(first);
		EngineHost.Run(EngineHost.FrameTime);
		// Destroying the kept copy clears the singleton instance.
		Assert.Null(Singleton<GameManager>.Instance);
	}

	[Fact]
	public void ShineParticlesEmitWithTheirSoundForTwoSeconds()
	{
		ParticleEmitter shine = Shine();
		EmitShineParticles.Instance.EmitTheParticles();
		Assert.True(shine.emit && shine.GetComponent<AudioSource>().isPlaying);
		// Emission lasts about two seconds: still on at 1.9, off with its sound at 2.1.
		EngineHost.Run(1.9f);
		Assert.True(shine.emit);
		EngineHost.Run(0.2f);
		Assert.False(shine.emit || shine.GetComponent<AudioSource>().isPlaying);
	}
}
