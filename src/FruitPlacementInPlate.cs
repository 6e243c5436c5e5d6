/*
 * Handles one fruit slice: pressing it hides its hint, and touching a "plate"-tagged trigger locks
 * it and tweens it to its placement point. Each placement counts toward the shared GameManager
 * slice total.
 */
using UnityEngine;

public class FruitPlacementInPlate : MonoBehaviour {
	
	private bool pressed;

	public  GameObject guesture;

	public  GameObject placementpostion;

	private bool toolDone;

	// Use this for initialization
	void Start ()
	{
		toolDone = false;
	}
	
	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			// Releasing does not show the hint again.
			guesture.SetActive(false);
		}
		else
		{

		}
	}
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "plate")
		{
			
			toolDone = true;
			// Every slice adds to the same counter, and nothing here resets it.
			Singleton<GameManager>.Instance.sliceNumber++;
			GetComponent<BoxCollider>().enabled = false;
			GetComponent<UIDragObject>().enabled = false;
			GetComponent<ToolController>().enabled = false;
			Vector3 finalPos = new Vector3(placementpostion.transform.position.x, placementpostion.transform.position.y, 0);
			TweenPosition.Begin(gameObject, 0.7f, finalPos, true);
			// With NumberOfSlices 3, the third placed slice sends ActiveNextButton to this object
			// and its parents.
			if (Singleton<GameManager>.Instance.sliceNumber >= Singleton<GameManager>.Instance.NumberOfSlices)
			{
				SendMessageUpwards("ActiveNextButton");
			}
		}
	}
}
