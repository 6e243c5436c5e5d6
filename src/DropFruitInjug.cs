/*
 * Handles a draggable container of fruit: the pressed state toggles its hint until it is placed.
 * Touching a "plate"-tagged trigger locks it, moves it to the placement point and tilts it. After
 * 0.8 s, DropFruit animates the pieces of the fruit picked by GameManager.fruitNumber into the
 * jug. Another 0.8 s later, ChangeFruitParent moves that fruit under the jug, tilts the container
 * back, lets it be dragged again and unlocks the milk jug with its hint.
 */
using UnityEngine;

public class DropFruitInjug : MonoBehaviour {

	private bool pressed;

	public  GameObject guesture;

	public  GameObject placementpostion;
	
	private bool toolDone;

	public GameObject[] fruits;
	
	public GameObject jug;
	
	public GameObject milkjug;
	
	public GameObject milkjugGesture;


	// Use this for initialization
	void Start ()
	{
		toolDone = false;
	}
	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			if (!toolDone)
			{
				guesture.SetActive(false);
			}
		}
		else
		{
			if (!toolDone)
			{
				guesture.SetActive(true);
			}
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "plate")
		{
			guesture.SetActive(false);
			toolDone = true;
			GetComponent<BoxCollider>().enabled = false;
			GetComponent<UIDragObject>().enabled = false;
			GetComponent<ToolController>().enabled = false;
			Vector3 finalPos = new Vector3(placementpostion.transform.position.x, placementpostion.transform.position.y, 0);
			TweenPosition.Begin(gameObject, 0.7f, finalPos, true);
			gameObject.GetComponent<TweenRotation>().PlayForward();
			Invoke("DropFruit", 0.8f);
		}
	}

	void DropFruit()
	{
		// Each child of the chosen fruit must have a TweenPosition and a TweenRotation, and
		// fruitNumber must be a valid index into fruits; for example, fruitNumber 1 animates every
		// child of fruits[1].
		for(int i = 0; i < fruits[Singleton<GameManager>.Instance.fruitNumber].gameObject.transform.childCount; i++)
		{
			fruits[Singleton<GameManager>.Instance.fruitNumber].gameObject.transform.GetChild(i).GetComponent<TweenPosition>().PlayForward();
			fruits[Singleton<GameManager>.Instance.fruitNumber].gameObject.transform.GetChild(i).GetComponent<TweenRotation>().PlayForward();
		}
		Invoke("ChangeFruitParent", 0.8f);
	}
	
	void ChangeFruitParent()
	{
		// From here on, the fruit follows the jug's transform when the jug moves.
		fruits[Singleton<GameManager>.Instance.fruitNumber].transform.parent = jug.transform;
		// Reversing the same rotation tween returns the container to its upright pose.
		gameObject.GetComponent<TweenRotation>().PlayReverse();
		gameObject.GetComponent<ToolController>().enabled = true;
		// Enabling the milk jug's collider and dragging starts the next step.
		milkjug.gameObject.GetComponent<BoxCollider>().enabled = true;
		milkjug.gameObject.GetComponent<UIDragObject>().enabled = true;
		milkjugGesture.SetActive(true);
	}
}
