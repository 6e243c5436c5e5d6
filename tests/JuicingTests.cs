/*
 * Runs each juicing step on the test host's simulated clock. Each test wires a tool or panel from
 * bare objects and runs one frame. It then fires a press, a tagged trigger entry or a button
 * callback, and advances time just before and just after each expected change. The game manager's
 * fruit index chooses which slices, image and colour a step uses, so the tests that depend on it
 * set it first.
 */
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

public class JuicingTests : GameTest
{
	[Fact]
	public void PlateTipsTheChosenSlicesIntoTheJugAndUnlocksTheMilk()
	{
		// Index 1 picks the second entries, so the banana slices should move and the apple slices
		// stay where they are.
		Game.fruitNumber = 1;
		GameObject plate = Tool("plate");
		plate.AddComponent<TweenRotation>();
		DropFruitInjug drop = plate.AddComponent<DropFruitInjug>();
		drop.guesture = Obj("gesture");
		drop.placementpostion = At(3, 4, 5);
		drop.fruits = new[] { Obj("apple slices"), Obj("banana slices") };
		GameObject slice = Obj("slice", drop.fruits[1]);
		slice.AddComponent<TweenPosition>().to = new Vector3(0, -9, 0);
		slice.AddComponent<TweenRotation>();
		drop.jug = Obj("jug");
		drop.milkjug = Obj("milk jug");
		drop.milkjug.AddComponent<BoxCollider>().enabled = false;
		drop.milkjug.AddComponent<UIDragObject>().enabled = false;
		drop.milkjugGesture = Obj("milk gesture", null, false);
		EngineHost.Run(EngineHost.FrameTime);

		// A full press and release still leaves the hint showing, because the plate has not yet
		// been placed.
		Press(plate, true);
		Press(plate, false);
		Assert.True(drop.guesture.activeSelf);
		// A collider tagged plate counts as placement: the hint hides and the tool stops
		// responding while the tipping plays.
		Enter(drop, "plate");
		Assert.False(drop.guesture.activeSelf || plate.GetComponent<ToolController>().enabled);
		// By two seconds the slice has reached its tween target, only the chosen slices sit under
		// the jug, and the milk jug's collider and drag are enabled.
		EngineHost.Run(2);
		Assert.Equal(new Vector3(0, -9, 0), slice.transform.localPosition);
		Assert.Same(drop.jug.transform, drop.fruits[1].transform.parent);
		Assert.Null(drop.fruits[0].transform.parent);
		Assert.True(drop.milkjug.GetComponent<BoxCollider>().enabled && drop.milkjug.GetComponent<UIDragObject>().enabled);
		Assert.True(drop.milkjugGesture.activeSelf);
		Assert.True(plate.GetComponent<ToolController>().enabled);
	}

	[Fact]
	public void MilkPoursUntilFullThenUnlocksTheCap()
	{
		ParticleEmitter shine = Shine();
		GameObject jug = Tool("milk jug");
		TweenRotation tilt = jug.AddComponent<TweenRotation>();
		tilt.to = new Vector3(0, 0, 45);
		tilt.duration = 0.5f;
		PourMilk milk = OnChildOf<PourMilk>(jug);
		milk.gesture = Obj("gesture");
		milk.particle = Obj("milk stream", null, false);
		milk.innerSprite = Obj("milk").AddComponent<UI2DSprite>();
		milk.innerSprite.fillAmount = 0;
		milk.jugPlacement = At(2, 2, 2);
		milk.cap = Obj("cap");
		milk.cap.AddComponent<BoxCollider>().enabled = false;
		milk.cap.AddComponent<UIDragObject>().enabled = false;
		milk.capGuesture = Obj("cap gesture", null, false);
		EngineHost.Run(EngineHost.FrameTime);

		// Times add up from this entry. At 1.2 s the pour is midway with stream and loop running,
		// by 1.9 s the fill is complete and both stop, and by 2.7 s the jug is back at zero
		// rotation and the cap is unlocked.
		Enter(milk, "plate");
		Assert.False(jug.GetComponent<ToolController>().enabled);
		EngineHost.Run(1.2f);
		Assert.True(milk.particle.activeSelf && Sound.inGameLoopSource.isPlaying);
		Assert.InRange(milk.innerSprite.fillAmount, 0.2f, 0.8f);
		EngineHost.Run(0.7f);
		Assert.True(milk.innerSprite.fillAmount > 0.999f);
		Assert.False(milk.particle.activeSelf || Sound.inGameLoopSource.isPlaying);
		// The cap hint is still hidden right after filling; it shows, with the shine, only once
		// the jug has turned back.
		Assert.False(milk.capGuesture.activeSelf);
		EngineHost.Run(0.8f);
		Assert.Equal(new Vector3(0, 0, 0), jug.transform.localEulerAngles);
		Assert.True(milk.cap.GetComponent<BoxCollider>().enabled && milk.cap.GetComponent<UIDragObject>().enabled);
		Assert.True(milk.capGuesture.activeSelf && shine.emit);
	}

	[Fact]
	public void LidMovesAndTurnsIntoPlaceThenTheJuicerButtonShows()
	{
		ParticleEmitter shine = Shine();
		GameObject lid = Tool("lid");
		TweenRotation turn = lid.AddComponent<TweenRotation>();
		turn.to = new Vector3(0, 0, 90);
		turn.duration = 0.7f;
		CoverTheJuicer cover = lid.AddComponent<CoverTheJuicer>();
		cover.guesture = Obj("gesture");
		cover.placementpostion = At(7, 8, 9);
		cover.juicerButton = Obj("juicer", null, false);
		cover.juicerButtonGesture = Obj("juicer gesture", null, false);
		EngineHost.Run(EngineHost.FrameTime);

		// A fruitOnBoard tag is not the lid's target, so the tool stays enabled; only the plate
		// tag starts the placement.
		Enter(cover, "fruitOnBoard");
		Assert.True(lid.GetComponent<ToolController>().enabled);
		Enter(cover, "plate");
		Assert.False(cover.guesture.activeSelf || lid.GetComponent<UIDragObject>().enabled);
		// The button is still hidden at 0.75 s and shows by 0.85 s, just after the 0.7 s turn.
		EngineHost.Run(0.75f);
		Assert.False(cover.juicerButton.activeSelf);
		EngineHost.Run(0.1f);
		// The lid ends at the placement's x and y, but with z 0 rather than the placement's 9.
		Assert.Equal(new Vector3(7, 8, 0), lid.transform.position);
		Assert.Equal(new Vector3(0, 0, 90), lid.transform.localEulerAngles);
		Assert.True(cover.juicerButton.activeSelf && cover.juicerButtonGesture.activeSelf && shine.emit);
	}

	[Fact]
	public void JuicerTintsTheMilkToTheFruitThenNextOpensDecoration()
	{
		// Index 1 selects the banana image and the yellow colour, which the panel copies into the
		// milk animation's target when it is shown.
		Game.fruitNumber = 1;
		Sound.juicerSound = new AudioClip();
		JuicePanel juice = Panel<JuicePanel>(State.JuicePanel);
		juice.fruit = new[] { Obj("apple", null, false), Obj("banana", null, false) };
		juice.fruit[1].AddComponent<TweenAlpha>();
		juice.milk = Obj("milk").AddComponent<TweenColor>();
		juice.milk.gameObject.AddComponent<UITexture>();
		juice.milkAnimation = Obj("milk animation", null, false).AddComponent<TweenColor>();
		juice.fruitColors = new[] { new Color(1, 0, 0), new Color(1, 1, 0) };
		juice.juicerbutton = Obj("juicer");
		juice.juicerbuttonGesture = Obj("juicer gesture");
		juice.nextButton = Obj("next", null, false);
		GameNavigationController navigation = Navigation(juice, Panel<BasePanel>(State.DecorationPanel));
		navigation.PushPanel(State.JuicePanel);
		EngineHost.Run(EngineHost.FrameTime);
		Assert.True(juice.fruit[1].activeSelf);
		Assert.False(juice.fruit[0].activeSelf);
		Assert.Equal(juice.fruitColors[1], juice.milkAnimation.to);

		juice.juicerButton();
		Assert.False(juice.juicerbutton.activeSelf || juice.juicerbuttonGesture.activeSelf);
		Assert.True(juice.milkAnimation.gameObject.activeSelf);
		Assert.Same(Sound.juicerSound, Sound.inGameLoopSource.clip);
		// Juicing ends between 4.9 and 5.1 s. At that point the milk keeps the fruit colour, the
		// animation and loop stop, and Next appears.
		EngineHost.Run(4.9f);
		Assert.False(juice.nextButton.activeSelf);
		EngineHost.Run(0.2f);
		Assert.Equal(juice.fruitColors[1], juice.milk.GetComponent<UITexture>().color);
		Assert.True(juice.nextButton.activeSelf);
		Assert.False(juice.milkAnimation.gameObject.activeSelf || Sound.inGameLoopSource.isPlaying);

		juice.NextButton();
		Assert.Equal(State.DecorationPanel, navigation.TopPanel.state);
	}
}
