using UnityEngine;

/// <summary>
/// A screen that GameNavigationController shows for one game state.
/// </summary>
public class BasePanel : MonoBehaviour
{
	public GameNavigationController.GameState state;

	// A popup opens over the panel below it without hiding it.
	public bool isPopup;
}
