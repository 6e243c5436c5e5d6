/*
 * Handles a pouring spout that is a child of a draggable jug. When its trigger meets a
 * "plate"-tagged object, it locks the jug, moves it to the placement point and tilts it. After 0.7
 * s it shows a particle, plays the pouring sound and grows innerSprite in 0.001 steps on a
 * repeating Invoke. Once the fill passes 0.999, it stops, tilts the jug back and unlocks it, and
 * 0.7 s later makes the cap draggable and shows its hint with a shine effect.
 */
using UnityEngine;

public class PourMilk : MonoBehaviour {

	public  GameObject gesture;
	
	private bool pressed;

	private bool toolDone;

	public GameObject particle;

	public UI2DSprite innerSprite;
	
	public GameObject jugPlacement;
	
	public GameObject cap;
	
	public GameObject capGuesture;
	// Use this for initialization
	void Start ()
	{
		toolDone = false;
	}
	
	public void ParentPressed()
	{ 
		if (!toolDone)
		{
			gesture.SetActive(false);
		}
		pressed = true;

	}
	
	public void ParentReleased()
	{
		// The first release sets toolDone, so later presses no longer hide the gesture.
		if (!toolDone)
		{
			toolDone = true;
		}
		pressed = false;
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "plate")
		{
			gesture.SetActive(false);
			toolDone = true;
			transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
			transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
			GetComponent<BoxCollider>().enabled = false;
			Vector3 finalPos = new Vector3(jugPlacement.transform.position.x, jugPlacement.transform.position.y, 0);
			TweenPosition.Begin(transform.parent.gameObject, 0.7f, finalPos, true);
			transform.parent.gameObject.GetComponent<TweenRotation>().PlayForward();
			Invoke("EmitParticle", 0.7f);
		}	
	}
	
	void EmitParticle()
	{
		particle.SetActive(true);
		Singleton<SoundManager>.Instance.PlayPouringSound();
		// Each tick adds 0.001, so a fill starting at 0 passes 0.999 after about 1000 ticks.
		InvokeRepeating("FillOutSprite", 0.001f, 0.001f);
	}
	
	void FillOutSprite()
	{
		innerSprite.fillAmount += 0.001f;
		if (innerSprite.fillAmount > 0.999f)
		{
			// CancelInvoke with no arguments stops every pending Invoke on this behaviour, so
			// RePosition is scheduled only after it.
			CancelInvoke();
			Singleton<SoundManager>.Instance.StopInGameLoop();
			particle.SetActive(false);
			transform.parent.gameObject.GetComponent<TweenRotation>().PlayReverse();
			transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
			transform.parent.gameObject.GetComponent<UIDragObject>().enabled = true;
			transform.parent.gameObject.GetComponent<ToolController>().enabled = true;
			Invoke("RePosition", 0.7f);
			
		}
	}
	void RePosition()
	{
		cap.gameObject.GetComponent<BoxCollider>().enabled = true;
		cap.gameObject.GetComponent<UIDragObject>().enabled = true;
		capGuesture.SetActive(true);
		EmitShineParticles.Instance.EmitTheParticles();
	}
}
