using UnityEngine;

public class Drinking : MonoBehaviour {

	private bool pressed;

	public GameObject guesture;
	public UITexture juice;
	
	private bool continueDrinking;
	
	private bool toolDone;

	// Use this for initialization
	void Start ()
	{
		toolDone = false;
		continueDrinking = false;
	}

	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			if (!toolDone)
			{
				guesture.SetActive(false);
				continueDrinking = true;
				// Each tick drains 0.001, so a full glass takes about 1000 ticks of holding.
				// The repeating call of an earlier press stops first, so a re-press keeps that rate.
				CancelInvoke();
				InvokeRepeating("StartDrinking", 0.001f, 0.001f);
				Singleton<SoundManager>.Instance.PlayDrinkingSound();
			}
			else
			{

			}
		}
		else
		{
			// Releasing only pauses draining through continueDrinking, so the next press resumes
			// from the current level.
			if (!toolDone)
			{
				guesture.SetActive(true);
				Singleton<SoundManager>.Instance.StopInGameLoop();
				continueDrinking = false;
			}
		}
	}
	
	void StartDrinking()
	{
		if (continueDrinking && !toolDone)
		{
			Debug.Log("hye");
			
			juice.fillAmount -= 0.001f;
			// The drink is finished below 0.001. The collider is disabled so no further presses
			// reach this object.
			if (juice.fillAmount < 0.001f)
			{
				guesture.SetActive(false);
				Singleton<SoundManager>.Instance.StopInGameLoop();
				CancelInvoke();
				GetComponent<BoxCollider>().enabled = false;
				continueDrinking = false;
				toolDone = true;
			}
		}
	}
}
