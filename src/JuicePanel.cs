/*
 * Shows the chosen fruit and animates its juicing. Start activates the fruit object for
 * GameManager.fruitNumber and points both color tweens at that fruit's color; fruitNumber must be
 * a valid index into both arrays. The juicer button runs the tweens, fades the fruit and starts
 * the juicer sound. Five seconds later, StopAnimation stops the sound loop, hides the animation
 * and reveals the next button, which pushes the decoration panel.
 */
using UnityEngine;

public class JuicePanel : BasePanel
{
	public GameObject[] fruit;
	public TweenColor milkAnimation;
	public TweenColor milk;
	public Color[] fruitColors;

	public GameObject juicerbutton;
	public GameObject juicerbuttonGesture;
	public GameObject nextButton;

	void Start()
	{
		GoogleAnalytics.LogScreenView("Juice Screen");

		fruit[Singleton<GameManager>.Instance.fruitNumber].SetActive (true);

		milk.to = fruitColors [Singleton<GameManager>.Instance.fruitNumber];
		milkAnimation.to = fruitColors [Singleton<GameManager>.Instance.fruitNumber];
	}
	

	void Update()
	{
		
	}

	public void juicerButton()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		juicerbutton.SetActive (false);
		juicerbuttonGesture.SetActive (false);
		milkAnimation.gameObject.SetActive (true);
		milk.PlayForward ();
		milkAnimation.PlayForward ();
		// Invoke finds StopAnimation by name, so renaming it leaves the next button hidden.
		Invoke ("StopAnimation", 5f);
		fruit[Singleton<GameManager>.Instance.fruitNumber].GetComponent<TweenAlpha>().PlayForward();
		Singleton<SoundManager>.Instance.PlayJuicerSound ();
	}

	void StopAnimation()
	{
		Singleton<SoundManager>.Instance.StopInGameLoop ();
		milkAnimation.gameObject.SetActive (false);
		nextButton.SetActive (true);
	}

	public void NextButton()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DecorationPanel);
	}
}
