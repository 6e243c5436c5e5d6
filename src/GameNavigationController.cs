using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows the panel of each game state and keeps the stack of panels the player has opened.
/// </summary>
public class GameNavigationController : MonoBehaviour
{
	public enum GameState
	{
		MainMenu,
		SelectionScene,
		PrivacyPolicy,
		RateUsPanel,
		JuicePanel,
		DecorationPanel,
		AddOnsPanel,
		WatchVideoPopup
	}

	private static GameNavigationController instance;

	public static GameNavigationController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<GameNavigationController>();
			}
			return instance;
		}

		set { instance = value; }
	}

	// The panels the scene holds, one for each state.
	public BasePanel[] panels;

	private Stack<BasePanel> panelStack = new Stack<BasePanel>();

	public BasePanel TopPanel
	{
		get { return panelStack.Peek(); }
	}

	/// <summary>
	/// Every panel starts hidden so that only the one MainMenu push shows anything.
	/// </summary>
	void Start()
	{
		instance = this;
		foreach (BasePanel panel in panels)
		{
			panel.gameObject.SetActive(false);
		}
		PushPanel(GameState.MainMenu);
	}

	public void PushPanel(GameState state)
	{
		// Every state pushed needs a panel in panels. Otherwise Find returns null and the next
		// line throws.
		BasePanel panel = System.Array.Find(panels, p => p.state == state);
		// A popup leaves the panel below it visible. The first push has nothing to hide.
		if (panelStack.Count > 0 && !panel.isPopup)
		{
			panelStack.Peek().gameObject.SetActive(false);
		}
		panelStack.Push(panel);
		panel.gameObject.SetActive(true);
	}

	public void PopMenu()
	{
		panelStack.Pop().gameObject.SetActive(false);
		// This re-shows the panel a non-popup push hid. Popping the last panel leaves Peek
		// throwing on the empty stack.
		panelStack.Peek().gameObject.SetActive(true);
	}

	public void PopMenuToState(GameState state)
	{
		// If the state is not on the stack, this pops it empty and Peek then throws.
		while (panelStack.Peek().state != state)
		{
			panelStack.Pop().gameObject.SetActive(false);
		}
		panelStack.Peek().gameObject.SetActive(true);
	}
}
