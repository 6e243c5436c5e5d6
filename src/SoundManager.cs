using UnityEngine;

/// <summary>
/// Plays the game's sounds: short ones one-shot, the juicer, pouring and drinking sounds on a loop
/// until StopInGameLoop.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
	public AudioClip buttonClickSound;
	public AudioClip button1ClickSound;
	public AudioClip cuttingSound;
	public AudioClip trashSound;
	public AudioClip dailyBonusSound;
	public AudioClip juicerSound;
	public AudioClip pouringSound;
	public AudioClip drinkingSound;

	public AudioSource effectsSource;
	public AudioSource inGameLoopSource;

	/// <summary>
	/// The sources are added here, so any assigned in the scene are replaced.
	/// </summary>
	void Awake()
	{
		// Two sources let one-shot effects overlap a running loop without cutting it off.
		effectsSource = gameObject.AddComponent<AudioSource>();
		inGameLoopSource = gameObject.AddComponent<AudioSource>();
		inGameLoopSource.loop = true;
	}

	public void PlayButtonClickSound()
	{
		effectsSource.PlayOneShot(buttonClickSound);
	}

	public void PlayButton1ClickSound()
	{
		effectsSource.PlayOneShot(button1ClickSound);
	}

	public void PlayCuttingSound()
	{
		effectsSource.PlayOneShot(cuttingSound);
	}

	public void PlayTrashSound()
	{
		effectsSource.PlayOneShot(trashSound);
	}

	public void PlayDailyBonusSound()
	{
		effectsSource.PlayOneShot(dailyBonusSound);
	}

	public void PlayJuicerSound()
	{
		PlayInGameLoop(juicerSound);
	}

	public void PlayPouringSound()
	{
		PlayInGameLoop(pouringSound);
	}

	public void PlayDrinkingSound()
	{
		PlayInGameLoop(drinkingSound);
	}

	void PlayInGameLoop(AudioClip clip)
	{
		// Only one looped sound plays at a time: setting the clip replaces the juicer, pouring or
		// drinking loop.
		inGameLoopSource.clip = clip;
		inGameLoopSource.Play();
	}

	public void StopInGameLoop()
	{
		inGameLoopSource.Stop();
	}
}
