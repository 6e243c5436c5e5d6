using System.Linq;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

public class DecorationTests : GameTest
{
	readonly DecorationScreen decoration;
	readonly WatchVideoPopup popup;
	readonly GameNavigationController navigation;
	readonly ParticleEmitter shine;

	public DecorationTests()
	{
		shine = Shine();
		// These are set before the panel is built so the test can show that Start resets them. The
		// fruit colour comes from index 1.
		Game.fruitNumber = 1;
		Game.glassName = "3";
		decoration = Panel<DecorationScreen>(State.DecorationPanel);
		decoration.glassTexture = Widget("glass");
		decoration.juiceTexture = Widget("juice");
		decoration.umbrellaTexture = Scaling("umbrella");
		decoration.glassFruitTexture = Scaling("fruit slice");
		decoration.strawTexture = Scaling("straw");
		decoration.powderTexture = Widget("powder");
		decoration.powderTexture.gameObject.AddComponent<TweenPosition>();
		decoration.powderTexture.gameObject.AddComponent<TweenRotation>();
		decoration.powderTexture.gameObject.AddComponent<TweenAlpha>();
		GameObject powderParticles = Obj("powder particles", decoration.powderTexture.gameObject);
		powderParticles.AddComponent<ParticleEmitter>();
		powderParticles.AddComponent<ParticleRenderer>();
		// There is one sub scroll view per table item. OnClickTableItem("3") opens view 3.
		decoration.subScrollViews = Grid("scroll view", 5);
		foreach (GameObject view in decoration.subScrollViews)
		{
			view.transform.GetChild(0).gameObject.AddComponent<TweenPosition>();
		}
		// The sub grid background starts hidden; opening a table item must show it.
		decoration.subGridbg = Obj("sub grid", null, false);
		decoration.nextButton = Obj("next");
		decoration.glassInGrid = Grid("glass", 8);
		decoration.umbrellaInGrid = Grid("umbrella", 4);
		decoration.glassfruitInGrid = Grid("fruit slice", 4);
		decoration.strawInGrid = Grid("straw", 4);
		decoration.powderInGrid = Grid("powder", 4);
		decoration.fruitColors = new[] { new Color(1, 0, 0), new Color(1, 1, 0) };
		decoration.cocoPowderMaterial = new[] { new Material(), new Material() };
		popup = Panel<WatchVideoPopup>(State.WatchVideoPopup, true);
		navigation = Navigation(decoration, popup, Panel<BasePanel>(State.AddOnsPanel));
		navigation.PushPanel(State.DecorationPanel);
		// One frame lets the panels' Start run before each test.
		EngineHost.Run(EngineHost.FrameTime);
	}

	static UITexture Scaling(string name)
	{
		UITexture texture = Widget(name);
		texture.gameObject.AddComponent<TweenScale>();
		return texture;
	}

	/// <summary>Grid items, each with a collider and a first child: the lock overlay.</summary>
	static GameObject[] Grid(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i =>
		{
			GameObject item = Obj(name + " " + i);
			item.AddComponent<BoxCollider>();
			Obj("lock", item);
			return item;
		}).ToArray();
	}

	static bool Locked(GameObject item)
	{
		// Child 0 of each grid item is its lock overlay; being active means locked.
		return item.transform.GetChild(0).gameObject.activeSelf;
	}

	[Fact]
	public void StartClearsTheLastChoicesAndHidesTheLocksOfFreeItems()
	{
		Assert.Null(Game.glassName);
		Assert.Equal(decoration.fruitColors[1], decoration.juiceTexture.color);
		foreach (GameObject[] grid in new[] { decoration.glassInGrid, decoration.umbrellaInGrid, decoration.glassfruitInGrid, decoration.strawInGrid, decoration.powderInGrid })
		{
			// Only the first four are checked because the smaller tables hold four. Keys "0" and
			// "1" are free, matching DataProvider.FreeItems.
			Assert.Equal(new[] { false, false, true, true }, grid.Take(4).Select(Locked));
		}

		// Opening a second table item must close the first, leaving exactly one sub view open.
		decoration.OnClickTableItem("2");
		decoration.OnClickTableItem("3");
		Assert.True(decoration.subGridbg.activeSelf && decoration.subScrollViews[3].activeSelf);
		Assert.Equal(1, decoration.subScrollViews.Count(view => view.activeSelf));
	}

	[Fact]
	public void PickingAGlassSeatsTheJuiceAndDecorationsAndBinClearsIt()
	{
		// The juice is set to white first so the colour check below proves that picking a glass
		// re-tints it.
		decoration.juiceTexture.color = new Color(1, 1, 1);
		decoration.glassItemClicked("1");
		Assert.Equal("1", Game.glassName);
		Assert.Equal("DecorationScreenItems/Glass/1", decoration.glassTexture.mainTexture.name);
		Assert.Equal("DecorationScreenItems/juice/1", decoration.juiceTexture.mainTexture.name);
		Assert.Equal(1, decoration.juiceTexture.width);
		Assert.Equal(decoration.fruitColors[1], decoration.juiceTexture.color);
		// For glass "1" the umbrella and juice are placed at these fixed offsets.
		Assert.Equal(new Vector3(-54.5f, 196.4f, 0), decoration.umbrellaTexture.transform.localPosition);
		Assert.Equal(new Vector3(2f, 86f, 0), decoration.juiceTexture.transform.localPosition);
		Assert.True(shine.emit);

		// "bin" is the key that clears a choice and its texture.
		decoration.glassItemClicked("bin");
		Assert.Null(Game.glassName);
		Assert.Null(decoration.glassTexture.mainTexture);
	}

	[Fact]
	public void PickingEachDecorationSetsItsNameAndTextureAndBinClearsIt()
	{
		decoration.UmbrellaItemClicked("1");
		decoration.GlassFruitItemClicked("0");
		decoration.StrawsItemClicked("1");
		Assert.Equal(new[] { "1", "0", "1" }, new[] { Game.umbrellaName, Game.glassFruitName, Game.strawName });
		Assert.Equal("DecorationScreenItems/Umbrella/1", decoration.umbrellaTexture.mainTexture.name);
		Assert.Equal("DecorationScreenItems/FruitSlices/0", decoration.glassFruitTexture.mainTexture.name);
		Assert.Equal("DecorationScreenItems/Straws/1", decoration.strawTexture.mainTexture.name);

		decoration.UmbrellaItemClicked("bin");
		decoration.GlassFruitItemClicked("bin");
		decoration.StrawsItemClicked("bin");
		Assert.Equal(new string[3], new[] { Game.umbrellaName, Game.glassFruitName, Game.strawName });
		Assert.True(decoration.umbrellaTexture.mainTexture == null && decoration.glassFruitTexture.mainTexture == null && decoration.strawTexture.mainTexture == null);
	}

	[Fact]
	public void PowderPourBlocksThePowderGridUntilItEnds()
	{
		ParticleEmitter particles = decoration.powderTexture.transform.GetChild(0).GetComponent<ParticleEmitter>();
		// The powder material is chosen by the same index as the item key.
		decoration.PowderItemClicked("1");
		Assert.Equal("1", Game.powderName);
		Assert.Equal("DecorationScreenItems/CocoPowder/1", decoration.powderTexture.mainTexture.name);
		Assert.Same(decoration.cocoPowderMaterial[1], particles.GetComponent<ParticleRenderer>().material);
		// The powder grid colliders stay off for the whole pour, so no second powder can start
		// mid-animation.
		Assert.True(decoration.powderInGrid.All(item => !item.GetComponent<BoxCollider>().enabled));
		// Particles run from about 0.8 s and stop by 2.8 s. The texture hides by 3.6 s, and only
		// then do the colliders return.
		EngineHost.Run(0.8f);
		Assert.True(particles.emit);
		EngineHost.Run(2);
		Assert.False(particles.emit);
		Assert.True(decoration.powderTexture.gameObject.activeSelf);
		EngineHost.Run(0.8f);
		Assert.False(decoration.powderTexture.gameObject.activeSelf);
		Assert.True(decoration.powderInGrid.All(item => item.GetComponent<BoxCollider>().enabled));

		decoration.PowderItemClicked("bin");
		Assert.Null(Game.powderName);
	}

	[Fact]
	public void LockedItemOpensThePopupAndWatchingUnlocksItsCategory()
	{
		// A locked item opens the popup instead of being picked. Closing it picks nothing and
		// keeps the lock.
		decoration.UmbrellaItemClicked("3");
		Assert.Same(popup, navigation.TopPanel);
		popup.OnClickClose();
		Assert.Same(decoration, navigation.TopPanel);
		Assert.Null(Game.umbrellaName);
		Assert.True(Locked(decoration.umbrellaInGrid[3]));

		decoration.glassItemClicked("5");
		Assert.Null(Game.glassName);
		// Watching unlocks only the category that opened the popup: every glass, but not umbrella
		// "3".
		popup.OnClickWatch();
		Assert.Same(decoration, navigation.TopPanel);
		Assert.False(popup.gameObject.activeSelf);
		Assert.DoesNotContain(decoration.glassInGrid, Locked);
		Assert.True(Locked(decoration.umbrellaInGrid[3]));
		decoration.glassItemClicked("5");
		Assert.Equal("5", Game.glassName);

		// Next goes to AddOnsPanel, which is why that panel is registered above.
		decoration.NextButtonClick();
		Assert.Equal(State.AddOnsPanel, navigation.TopPanel.state);
	}
}
