/*
 * Handles a draggable lid: its hint hides while it is pressed and shows again on release, until it
 * is placed. When its trigger meets an object tagged "plate", it turns off its own collider,
 * dragging and ToolController. It then tweens to the placement point while rotating, and 0.8 s
 * later plays the shine effect and shows the juicer button with its hint.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoverTheJuicer : MonoBehaviour {

	private bool pressed;

	public  GameObject guesture;

	public  GameObject placementpostion;
	
	private bool toolDone;

	public GameObject juicerButton;
	
	public GameObject juicerButtonGesture;
	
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
			Invoke("ActiveJuicerButton", 0.8f);
		}
	}


	void ActiveJuicerButton()
	{
		EmitShineParticles.Instance.EmitTheParticles();
		juicerButton.SetActive(true);
		juicerButtonGesture.SetActive(true);
	}

}
