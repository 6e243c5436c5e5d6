/*
 * Holds game-wide state: the chosen fruit index, the names of selected items, slice counters,
 * pause flags and item dictionaries filled from DataProvider. Awake keeps a single copy across
 * scene loads by destroying any extra copy found through the "GameManager" tag, then loads every
 * dictionary. Pausing works through Time.timeScale, which halts scaled time and with it the Invoke
 * delays that the tool scripts use to chain their steps.
 */
using UnityEngine;
using System.Collections.Generic;
using ChartboostSDK;

public class GameManager : Singleton<GameManager>
{
	public Player player;
	public int fruitNumber;

	public string glassName;
	
	public string umbrellaName;
	
	public string glassFruitName;
	
	public string strawName;
	
	public string powderName;
	
	public string burgerName;
	
	public string cupCakeName;

	public string friesName;
	
	public int NumberOfSlices;
	
	public int sliceNumber;
	
	public Dictionary<string, BaseItem> glassDictionary;

	public Dictionary<string, BaseItem> umbrellaDictionary;
	
	public Dictionary<string, BaseItem> glassFruitDictionary;
	
	public Dictionary<string, BaseItem> strawDictionary;
	
	public Dictionary<string, BaseItem> powderDictionary;
	
	public Dictionary<string, BaseItem> burgerDictionary;
	
	public Dictionary<string, BaseItem> friesDictionary;
	
	public Dictionary<string, BaseItem> CupCakeDictionary;

	public bool isPaused;
	
	public bool isSoundPaused;

	public void PauseGame()
	{
		isPaused = true;
		// At a timeScale of 0, pending Invoke and InvokeRepeating calls wait until UnPauseGame
		// restores it to 1.
		Time.timeScale = 0;
	
	}
	
	public void UnPauseGame()
	{
		isPaused = false;
		Time.timeScale = 1;
	}

    void Awake()
    {
        // The search includes this object, so a count above 1 means another copy already exists.
        if (GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
        {
            // Destroy is deferred to the end of the frame, so the lines below still run for a copy
            // being removed.
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }
        Singleton<GameManager>.Instance.isSoundPaused = false;
        glassDictionary = DataProvider.GetGlassDictionary();

        umbrellaDictionary = DataProvider.GetUmbrellaDictionary();

        glassFruitDictionary = DataProvider.GetGlassFruitDictionary();

        strawDictionary = DataProvider.GetStrawsDictionary();

        powderDictionary = DataProvider.GetPowderDictionary();

        burgerDictionary = DataProvider.GetBurgerDictionary();

        friesDictionary = DataProvider.GetFriesDictionary();
        
        CupCakeDictionary = DataProvider.GetCupCakeDictionary();


    }
    public void OnDestroy()
    {
        // The flag is set only once no object tagged "GameManager" remains.
        if (GameObject.FindGameObjectsWithTag("GameManager").Length < 1)
        {
            Singleton<GameManager>.applicationIsQuitting = true;
        }
    }
    public void ShowMoreApps()
    {
        // The More Apps page is shown only when Chartboost reports it available for the default
        // location.
        if (Chartboost.hasMoreApps(CBLocation.Default))
        {
            Chartboost.showMoreApps(CBLocation.Default);
        }
    }
}
