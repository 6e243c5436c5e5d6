/*
 * Covers fruit preparation: placing a fruit on the board, cutting it, laying slices on the plate,
 * and the hint gestures tied to pressing tools. Tools carry their scripts on child objects and
 * receive tagged trigger entries. The simulated clock is stepped to just before and after each
 * timed change, and the chosen fruit index decides which knife or fruit set appears.
 */
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

public class SelectionTests : GameTest
{
	[Fact]
	public void FruitOnTheBoardLocksMovesAndShowsTheChosenFruitsKnife()
	{
		Game.fruitNumber = 1;
		GameObject fruit = Tool("fruit");
		PuttFruitOnBoard board = OnChildOf<PuttFruitOnBoard>(fruit);
		board.guesture = Obj("gesture");
		board.placementpostion = At(5, 6, 7);
		board.knives = new[] { Obj("knife 0", null, false), Obj("knife 1", null, false) };
		EngineHost.Run(EngineHost.FrameTime);

		// The board script ignores a knifePlacement tag, while fruitOnBoard disables the collider,
		// the drag and the tool controller together.
		Enter(board, "knifePlacement");
		Assert.True(fruit.GetComponent<UIDragObject>().enabled);
		Enter(board, "fruitOnBoard");
		Assert.False(fruit.GetComponent<BoxCollider>().enabled || fruit.GetComponent<UIDragObject>().enabled || fruit.GetComponent<ToolController>().enabled);
		// The fruit settles at the placement's x and y with z 0, and knife 1 appears between 0.9
		// and 1.1 s while knife 0 stays hidden.
		EngineHost.Run(0.9f);
		Assert.Equal(new Vector3(5, 6, 0), fruit.transform.position);
		Assert.False(board.knives[1].activeSelf);
		EngineHost.Run(0.2f);
		Assert.True(board.knives[1].activeSelf);
		Assert.False(board.knives[0].activeSelf);
	}

	[Fact]
	public void KnifeCutsThreeTimesThenLeavesTheSlices()
	{
		Sound.cuttingSound = new AudioClip();
		GameObject knife = Tool("knife");
		knife.AddComponent<TweenAlpha>();
		// Four 0.3 s position tweens make up the knife's strokes. Each ends at x equal to its
		// index, so the knife should finish at (3, 0, 0).
		TweenPosition[] strokes = new TweenPosition[4];
		for (int i = 0; i < 4; i++)
		{
			strokes[i] = knife.AddComponent<TweenPosition>();
			strokes[i].duration = 0.3f;
			strokes[i].to = new Vector3(i, 0, 0);
		}
		ApplyKnife1 cut = OnChildOf<ApplyKnife1>(knife);
		cut.guesture = Obj("gesture");
		cut.placementpostion = At(1, 1, 1);
		cut.fruitSlices = Obj("slices", null, false);
		cut.fruitSlices.AddComponent<TweenAlpha>();
		cut.fullFruit = Obj("fruit");
		cut.fullFruit.AddComponent<TweenAlpha>();
		cut.sliceGuesture = Obj("slice gesture", null, false);
		EngineHost.Run(EngineHost.FrameTime);

		Enter(cut, "knifePlacement");
		// Times add up: one cutting sound by 1.1 s and three by 2.8 s. By 3.6 s the knife is at
		// its last stroke with the slices shown, and by 5.3 s the whole fruit and the knife are
		// gone and the slice hint shows.
		EngineHost.Run(1.1f);
		Assert.Equal(1, Played(Sound.cuttingSound));
		EngineHost.Run(1.7f);
		Assert.Equal(3, Played(Sound.cuttingSound));
		EngineHost.Run(0.8f);
		Assert.Equal(strokes[3].to, knife.transform.localPosition);
		Assert.True(cut.fruitSlices.activeSelf);
		Assert.True(knife.GetComponent<ToolController>().enabled);
		EngineHost.Run(1.7f);
		Assert.False(cut.fullFruit.activeSelf || knife.activeSelf);
		Assert.True(cut.sliceGuesture.activeSelf);
	}

	[Fact]
	public void LastSliceOnThePlateBringsNextWhichOpensJuicing()
	{
		SelectionPanel selection = Panel<SelectionPanel>(State.SelectionScene);
		selection.fruits = new[] { Obj("apple", selection.gameObject, false), Obj("banana", selection.gameObject, false) };
		selection.nextButton = Obj("next", selection.gameObject, false);
		GameNavigationController navigation = Navigation(selection, Panel<BasePanel>(State.JuicePanel));
		navigation.PushPanel(State.SelectionScene);
		// Two slices are required, so the first slice on the plate leaves Next hidden and the
		// second reveals it.
		Game.NumberOfSlices = 2;

		// The fruit choice arrives as the string "1" and is stored as the number 1.
		selection.OnClickFruit("1");
		Assert.Equal(1, Game.fruitNumber);
		Assert.True(selection.fruits[1].activeSelf);
		Assert.False(selection.fruits[0].activeSelf);
		FruitPlacementInPlate[] slices = new FruitPlacementInPlate[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject slice = Tool("slice");
			slice.transform.parent = selection.fruits[1].transform;
			slices[i] = slice.AddComponent<FruitPlacementInPlate>();
			slices[i].guesture = Obj("gesture");
			slices[i].placementpostion = At(i, 0, 0);
		}
		Enter(slices[0], "plate");
		Assert.False(selection.nextButton.activeSelf);
		Enter(slices[1], "plate");
		Assert.True(selection.nextButton.activeSelf);

		selection.NextButton();
		Assert.Equal(State.JuicePanel, navigation.TopPanel.state);
	}

	[Fact]
	public void PressingAToolHidesItsGestureUntilItIsPlaced()
	{
		GameObject fruit = Tool("fruit");
		PuttFruitOnBoard board = OnChildOf<PuttFruitOnBoard>(fruit);
		board.guesture = Obj("gesture");
		board.placementpostion = At(0, 0, 0);
		board.knives = new[] { Obj("knife", null, false) };
		GameObject jug = Tool("milk jug");
		PourMilk milk = OnChildOf<PourMilk>(jug);
		milk.gesture = Obj("milk gesture");
		EngineHost.Run(EngineHost.FrameTime);

		// Presses go to the tool object while the script sits on its child. Releasing before
		// placement restores the hint; releasing after a fruitOnBoard entry does not.
		Press(fruit, true);
		Assert.False(board.guesture.activeSelf);
		Press(fruit, false);
		Assert.True(board.guesture.activeSelf);
		Press(fruit, true);
		Enter(board, "fruitOnBoard");
		Press(fruit, false);
		Assert.False(board.guesture.activeSelf);

		// Pressing the milk jug likewise hides the pour script's hint.
		Press(jug, true);
		Assert.False(milk.gesture.activeSelf);
	}
}
