using UnityEngine;

/// <summary>
/// Selection step: the player picks a fruit, puts it on the board, cuts it and moves the slices
/// onto the plate; the fruits, board, knives and plate are this panel's children.
/// </summary>
public class SelectionPanel : BasePanel
{
	public GameObject[] fruits;
	public GameObject nextButton;

	/// <summary>
	/// fruitName is the fruit's index, which every later step reads from GameManager.fruitNumber.
	/// </summary>
	public void OnClickFruit(string fruitName)
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<GameManager>.Instance.fruitNumber = int.Parse(fruitName);
		fruits[Singleton<GameManager>.Instance.fruitNumber].SetActive(true);
	}

	// Sent upwards by the last slice placed on the plate.
	void ActiveNextButton()
	{
		nextButton.SetActive(true);
	}

	public void NextButton()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.JuicePanel);
	}
}
