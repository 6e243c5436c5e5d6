/*
 * Handles a piece on a draggable fruit: its hint hides while the parent is held and shows on
 * release, until it is placed. Touching a "fruitOnBoard"-tagged trigger locks the parent and
 * tweens it onto the placement point. One second later, it shows the knife chosen by
 * GameManager.fruitNumber.
 */
using UnityEngine;

public class PuttFruitOnBoard : MonoBehaviour {
	

	private bool pressed;

	public  GameObject guesture;

	public  GameObject placementpostion;
	
	private bool toolDone;

	public GameObject[] knives;

	// Use this for initialization
	void Start ()
	{
		toolDone = false;
	}

	public void ParentPressed( )
	{ 
		if (!toolDone)
		{
			guesture.SetActive(false);
		}
		pressed = true;

	}

	public void ParentReleased()
	{
		pressed = false;
		if (!toolDone)
		{
			guesture.SetActive(true);
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "fruitOnBoard")
		{
			toolDone = true;
			transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
			transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
			GetComponent<BoxCollider>().enabled = false;
			Vector3 finalPos = new Vector3(placementpostion.transform.position.x, placementpostion.transform.position.y , 0);
			TweenPosition.Begin(transform.parent.gameObject, 0.7f, finalPos, true);
			Invoke("ActiveNextItem", 1.0f);
		}	
	}
	
	void ActiveNextItem()
	{
		// fruitNumber must be a valid index into knives; for example, fruitNumber 2 shows
		// knives[2].
		knives[Singleton<GameManager>.Instance.fruitNumber].SetActive(true);
	}
}
