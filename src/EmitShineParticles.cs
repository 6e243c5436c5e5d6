/*
 * Provides a scene-wide shine effect: EmitTheParticles turns on the legacy ParticleEmitter and
 * plays the AudioSource, then stops both 2 seconds later.
 */
using UnityEngine;

public class EmitShineParticles : MonoBehaviour
{

	private static EmitShineParticles instance;

	public static EmitShineParticles Instance
	{
		get
		{
			// Before Start has run, the first access finds the component by searching the scene.
			if (instance == null)
			{
				instance = FindObjectOfType<EmitShineParticles>();
			}
			return instance;
		}

		set { instance = value; }
	}

	// Use this for initialization
	void Start ()
	{
		instance = this;
	}
	
	public void EmitTheParticles()
	{
		GetComponent<ParticleEmitter>().emit = true;
		
		GetComponent<AudioSource>().Play();
		
		Invoke("StopEmittingParticles", 2.0f);
	}
	
	void StopEmittingParticles()
	{
		GetComponent<AudioSource>().Stop();
		GetComponent<ParticleEmitter>().emit = false;
	}
}
