/*
 * Drives a knife that sits on a draggable parent tool: its hint object hides while the parent is
 * held and shows again on release, until the job is done. When this object's trigger meets one
 * tagged "knifePlacement", the parent is locked and tweened onto the placement point. Then a timed
 * chain of Invoke calls runs: three cuts with sounds, the slices fading in while the whole fruit
 * fades out, and finally the parent hidden and the slice hint shown. ParentPressed and
 * ParentReleased are not Unity messages, so other code has to call them.
 */
using UnityEngine;

public class ApplyKnife1 : MonoBehaviour {

	private bool pressed;

	public  GameObject guesture;

	public  GameObject placementpostion;
	
	public  GameObject fruitSlices;
	
	private bool toolDone;

	public GameObject fullFruit;
	
	public GameObject sliceGuesture;
	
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
		if(other.gameObject.tag == "knifePlacement")
		{
			toolDone = true;
			transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
			transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
			GetComponent<BoxCollider>().enabled = false;
			// Only x and y of the placement point are used; z is forced to 0.
			Vector3 finalPos = new Vector3(placementpostion.transform.position.x, placementpostion.transform.position.y , 0);
			TweenPosition.Begin(transform.parent.gameObject, 0.7f, finalPos, true);
			// The 1.0 s delay lets the 0.7 s move finish before the first cut starts.
			Invoke("ActiveAnimation1", 1.0f);
		}	
	}
	
	void ActiveAnimation1()
	{
		Singleton<SoundManager>.Instance.PlayCuttingSound();
		// Indices 1 to 3 pick the second to fourth TweenPosition on the parent, one per cut, so
		// the parent needs at least four of them.
		transform.parent.gameObject.GetComponents<TweenPosition>()[1].PlayForward();
		Invoke("ActiveAnimation2", 0.8f);	
	}
	
	void ActiveAnimation2()
	{
		Singleton<SoundManager>.Instance.PlayCuttingSound();
		transform.parent.gameObject.GetComponents<TweenPosition>()[2].PlayForward();
		Invoke("ActiveAnimation3", 0.8f);	
	}
	
	void ActiveAnimation3()
	{
		Singleton<SoundManager>.Instance.PlayCuttingSound();
		transform.parent.gameObject.GetComponents<TweenPosition>()[3].PlayForward();

		Invoke("ActiveFruitSlices",0.8f);
	}
	
	
	void ActiveFruitSlices()
	{
		fruitSlices.SetActive(true);
		fruitSlices.gameObject.GetComponent<TweenAlpha>().PlayForward();
		fullFruit.gameObject.GetComponent<TweenAlpha>().PlayForward();

		// The parent can be dragged again only after the cutting has finished.
		transform.parent.gameObject.GetComponent<ToolController>().enabled = true;
		Invoke("DeactiveFullFruit", 0.8f);	
	}


	void DeactiveFullFruit()
	{
		transform.parent.gameObject.GetComponent<TweenAlpha>().PlayForward();
		fullFruit.SetActive(false);
		Invoke("Deactive", 0.8f);	
	}
	void Deactive()
	{
		transform.parent.gameObject.SetActive(false);
		sliceGuesture.SetActive(true);
	}
}
