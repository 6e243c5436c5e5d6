/*
 * Runs the drink decoration step, where the player picks a glass, umbrella, fruit slice, straw and
 * cocoa powder from sub-grids. Each pick is stored in GameManager as a name string and drawn on
 * the preview textures, which are loaded from Resources by that name. Start clears all five names
 * and marks the grid entries through the Initialize methods, so later panels only see choices made
 * on this visit. OnClickTableItem opens one sub-grid, and each category's click handler then
 * applies an item, clears it on "bin", or opens the watch-video popup when ValidateItem returns
 * true. A powder pick also runs a timed chain of Invoke calls that animates the powder, emits
 * particles and then restores the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class DecorationScreen : BasePanel
{
		private Dictionary<string,BaseItem>			itemsToUnlock = null;

		/// <summary>
		/// Preview layers for the decorated drink. The click handlers swap their mainTexture, and
		/// picking a glass also moves the umbrella, straw, fruit slice and juice layers.
		/// </summary>
		public UITexture glassTexture;
		public UITexture juiceTexture;
		public UITexture umbrellaTexture;
		public UITexture glassFruitTexture;
		public UITexture strawTexture;
		public UITexture powderTexture;

		/// <summary>
		/// Indexed by the integer parsed in OnClickTableItem, so the order here must match the
		/// numeric names the table buttons send.
		/// </summary>
		public GameObject[] subScrollViews;
		public GameObject subGridbg;

		// local variable set
		bool glassUsed;
		bool umbrellaUsed;
		bool glassfruitUsed;
		bool strawTextureUsed;
		bool powderUsed;

		public GameObject nextButton;

		/// <summary>
		/// Each array must follow the key order of the matching GameManager dictionary and hold at
		/// least as many entries, because the Initialize methods index it with a running counter
		/// over those keys. Entries in powderInGrid also need a BoxCollider, which the powder
		/// sequence switches off and on.
		/// </summary>
		public GameObject[] glassInGrid;
		public GameObject[] umbrellaInGrid;
		public GameObject[] glassfruitInGrid;
		public GameObject[] strawInGrid;
		public GameObject[] powderInGrid;

		public GameObject mainGrid;
		public GameObject glassGrid;
		public GameObject umbrellaGrid;
		public GameObject glassfruitGrid;
		public GameObject strawGrid;
		public GameObject powderGrid;

	// local variable set
	bool glassScrollcheck;
	bool umbrellaScrollcheck;
	bool glassfruitScrollcheck;
	bool strawScrollcheck;
	bool powderScrollcheck;

	/// <summary>
	/// Indexed by GameManager.fruitNumber to tint the juice. cocoPowderMaterial is indexed by the
	/// powder item name parsed as an integer, so powder "2" uses element 2.
	/// </summary>
	public Color[] fruitColors;
	public Material[] cocoPowderMaterial;

	void Start()
	{
		// Google Analytics PageView
		GoogleAnalytics.LogScreenView("Decoration Screen"); 

		// The juice is tinted before any glass is picked, so the default juice art already shows
		// the fruit color.
		juiceTexture.color = fruitColors[Singleton<GameManager>.Instance.fruitNumber];

		// local variable initialize
		glassUsed = false;
		umbrellaUsed= false;
		glassfruitUsed=false;
		strawTextureUsed= false;
		powderUsed= false;
		glassScrollcheck= false;
		umbrellaScrollcheck= false;
		glassfruitScrollcheck= false;
		strawScrollcheck= false;
		powderScrollcheck= false;
		// Clearing the chosen names here means FinalPanel only sees what is picked on this visit;
		// any category the player never touches stays null.
		Singleton<GameManager>.Instance.glassName = null;
		Singleton<GameManager>.Instance.umbrellaName = null;
		Singleton<GameManager>.Instance.glassFruitName = null;
		Singleton<GameManager>.Instance.strawName = null;
		Singleton<GameManager>.Instance.powderName = null;

		// call functions
		InitializeGlassArray ();
		InitializeUmbrellaArray ();
		InitializeGlassFruitArray ();
		InitializeStrawArray ();
		InitializePowderArray ();
	}

	/// <summary>
	/// Initialize glasses to show which are available and which are unavailable.
	/// </summary>
	public void InitializeGlassArray(){
		// count is the position of itemKey in the dictionary's enumeration order, so the third key
		// maps to glassInGrid[2]. Child 0 is hidden for every item whose ValidateItem returns
		// false, the same condition that lets a click apply the item. The method only ever hides
		// and never re-shows, so calling it again can hide more entries but cannot restore any.
		int count = 0;
		foreach (string itemKey in Singleton<GameManager>.Instance.glassDictionary.Keys) {
			if(Singleton<GameManager>.Instance.glassDictionary[itemKey].ValidateItem() == false)
			{
				glassInGrid [count].transform.GetChild (0).gameObject.SetActive (false);
			}
			count++;
		}
	}

	/// <summary>
	/// Initialize umbrella to show which are available and which are unavailable.
	/// </summary>
	public void InitializeUmbrellaArray()
	{
		int count = 0;
		foreach (string itemKey in Singleton<GameManager>.Instance.umbrellaDictionary.Keys) {
			// Same key-order-to-index mapping as InitializeGlassArray, applied to umbrellaInGrid.
			if(Singleton<GameManager>.Instance.umbrellaDictionary[itemKey].ValidateItem() == false)
			{
				umbrellaInGrid [count].transform.GetChild (0).gameObject.SetActive (false);
			}
			count++;
		}
	}

	/// <summary>
	/// Initialize glass fruits to show which are available and which are unavailable.
	/// </summary>
	public void InitializeGlassFruitArray()
	{
		int count = 0;
		foreach (string itemKey in Singleton<GameManager>.Instance.glassFruitDictionary.Keys) {
			// Same mapping, applied to glassfruitInGrid.
			if(Singleton<GameManager>.Instance.glassFruitDictionary[itemKey].ValidateItem() == false)
			{
				glassfruitInGrid [count].transform.GetChild (0).gameObject.SetActive (false);
			}
			count++;
		}
	}

	/// <summary>
	/// Initialize straw to show which are available and which are unavailable.
	/// </summary>
	public void InitializeStrawArray()
	{
		int count = 0;
		foreach (string itemKey in Singleton<GameManager>.Instance.strawDictionary.Keys) {
			// Same mapping, applied to strawInGrid.
			if(Singleton<GameManager>.Instance.strawDictionary[itemKey].ValidateItem() == false)
			{
				strawInGrid [count].transform.GetChild (0).gameObject.SetActive (false);
			}
			count++;
		}
	}

	/// <summary>
	/// Initialize powder to show which are available and which are unavailable.
	/// </summary>
	public void InitializePowderArray()
	{
		int count = 0;
		foreach (string itemKey in Singleton<GameManager>.Instance.powderDictionary.Keys) {
			// Same mapping, applied to powderInGrid.
			if(Singleton<GameManager>.Instance.powderDictionary[itemKey].ValidateItem() == false)
			{
				powderInGrid [count].transform.GetChild (0).gameObject.SetActive (false);
			}
			count++;
		}
	}
		

   public void OnClickTableItem(string itemName)
   {		
	    Singleton<SoundManager>.Instance.PlayButton1ClickSound();
		// itemName must be a decimal integer within the bounds of subScrollViews. For example, "2"
		// shows subScrollViews[2], and a non-numeric name makes int.Parse throw.
		int itemIndex = int.Parse(itemName);

		// Hiding every sub-view first leaves only the chosen category open.
		for (int i=0; i<subScrollViews.Length; i++) 
		{
			subScrollViews [i].SetActive (false);
		}
		subGridbg.SetActive (true);
		subScrollViews [itemIndex].SetActive (true);
		// Resetting the tween before playing makes the slide-in run again on every click, even
		// when that view was already showing.
		subScrollViews [itemIndex].transform.GetChild(0).GetComponent<TweenPosition> ().ResetToBeginning ();
		subScrollViews [itemIndex].transform.GetChild(0).GetComponent<TweenPosition> ().PlayForward ();
    }

	public void glassItemClicked(string ItemName)
	{
		// The "bin" entry clears only the glass choice; the juice texture and the layer positions
		// stay as they were.
		if (ItemName == "bin") {
			Singleton<SoundManager>.Instance.PlayTrashSound ();

			Singleton<GameManager>.Instance.glassName = null;
			this.glassTexture.mainTexture = null;
						
		} else {
			
			itemsToUnlock = Singleton<GameManager>.Instance.glassDictionary;

			// Any other name must be a key in glassDictionary or the lookup throws. When
			// ValidateItem returns true, the item is not applied and the watch-video popup opens
			// instead.
			if (Singleton<GameManager>.Instance.glassDictionary [ItemName].ValidateItem () == false) 
			{
				Singleton<SoundManager>.Instance.PlayButton1ClickSound ();
				Singleton<GameManager>.Instance.glassName = ItemName;
			
				this.glassTexture.mainTexture = Resources.Load<Texture> ("DecorationScreenItems/Glass/" + ItemName);
				this.glassTexture.MakePixelPerfect ();
				// The juice art is loaded under the same name as the glass, and the fruit tint is
				// set again after the swap.
				this.juiceTexture.mainTexture = Resources.Load<Texture> ("DecorationScreenItems/juice/" + ItemName);
				this.juiceTexture.color = fruitColors [Singleton<GameManager>.Instance.fruitNumber];
				this.juiceTexture.MakePixelPerfect ();
				EmitShineParticles.Instance.EmitTheParticles ();
			

				// Moves the other layers to fit the chosen glass; a name outside "0" to "7" leaves
				// them where they are. FinalPanel.Start repeats this same table, so any change
				// here must be mirrored there.
				if (ItemName == "0") 
				{
					umbrellaTexture.transform.localPosition = new Vector3 (-62f, 179f, 0);
					strawTexture.transform.localPosition = new Vector3 (68f, 170f, 0);
					glassFruitTexture.transform.localPosition = new Vector3 (60f, 191f, 0);
					juiceTexture.transform.localPosition = new Vector3 (0f, 67f, 0);
				} else if (ItemName == "1") {
					umbrellaTexture.transform.localPosition = new Vector3 (-54.5f, 196.4f, 0);
					strawTexture.transform.localPosition = new Vector3 (66f, 174f, 0);
					glassFruitTexture.transform.localPosition = new Vector3 (60.6f, 210.2f, 0);
					juiceTexture.transform.localPosition = new Vector3 (2f, 86f, 0);
				} else if (ItemName == "2") {
					umbrellaTexture.transform.localPosition = new Vector3 (-59.5f, 176.6f, 0);
					strawTexture.transform.localPosition = new Vector3 (78f, 99f, 0);
					glassFruitTexture.transform.localPosition = new Vector3 (83.1f, 181.1f, 0);
					juiceTexture.transform.localPosition = new Vector3 (-1f, -5, 0);
				} else if (ItemName == "3") {
					umbrellaTexture.transform.localPosition = new Vector3 (-94.2f, 187.7f, 0);
					strawTexture.transform.localPosition = new Vector3 (66f, 193f, 0);
					glassFruitTexture.transform.localPosition = new Vector3 (120.3f, 190.4f, 0);
					juiceTexture.transform.localPosition = new Vector3 (2.6f, 106.3f, 0);
				} else if (ItemName == "4") {
					umbrellaTexture.transform.localPosition = new Vector3 (-31.3f, 208.7f, 0);
					strawTexture.transform.localPosition = new Vector3 (66f, 193f, 0);
					glassFruitTexture.transform.localPosition = new Vector3 (40.7f, 219.1f, 0);
					juiceTexture.transform.localPosition = new Vector3 (3f, 69.4f, 0);
				} else if (ItemName == "5") {
					umbrellaTexture.transform.localPosition = new Vector3 (-44.3f, 204f, 0);
					strawTexture.transform.localPosition = new Vector3 (66f, 193f, 0);
					glassFruitTexture.transform.localPosition = new Vector3 (50.6f, 218.1f, 0);
					juiceTexture.transform.localPosition = new Vector3 (-0.9f, 55, 0);
				} else if (ItemName == "6") {
					umbrellaTexture.transform.localPosition = new Vector3 (-28.2f, 205.9f, 0);
					strawTexture.transform.localPosition = new Vector3 (66f, 193f, 0);
					glassFruitTexture.transform.localPosition = new Vector3 (53.1f, 211.7f, 0);
					juiceTexture.transform.localPosition = new Vector3 (3.2f, 59, 0);
				} else if (ItemName == "7") {
					umbrellaTexture.transform.localPosition = new Vector3 (-49.4f, 211.5f, 0);
					strawTexture.transform.localPosition = new Vector3 (66f, 193f, 0);
					glassFruitTexture.transform.localPosition = new Vector3 (90f, 211f, 0);
					juiceTexture.transform.localPosition = new Vector3 (-4f, 12, 0);
				}

			} else {
				
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);

			}
		}
	}

	public void UmbrellaItemClicked(string ItemName)
	{
		if (ItemName == "bin") {
			Singleton<SoundManager>.Instance.PlayTrashSound ();

			Singleton<GameManager>.Instance.umbrellaName = null;
			this.umbrellaTexture.mainTexture = null;
							
		} else {
			itemsToUnlock = Singleton<GameManager>.Instance.umbrellaDictionary;

			// Same apply-or-popup rule as glassItemClicked. On apply, the TweenScale is reset and
			// replayed so the pop-in runs on every pick.
			if (Singleton<GameManager>.Instance.umbrellaDictionary [ItemName].ValidateItem() == false) 
			{
				Singleton<SoundManager>.Instance.PlayButton1ClickSound ();

				Singleton<GameManager>.Instance.umbrellaName = ItemName;
				this.umbrellaTexture.mainTexture = Resources.Load<Texture> ("DecorationScreenItems/Umbrella/" + ItemName);
				umbrellaTexture.MakePixelPerfect ();
				umbrellaTexture.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				umbrellaTexture.gameObject.GetComponent<TweenScale> ().PlayForward ();
				EmitShineParticles.Instance.EmitTheParticles ();
				

			} else {
				
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);

			}
		}
	}

	public void GlassFruitItemClicked(string ItemName)
	{
		if (ItemName == "bin") {
			Singleton<SoundManager>.Instance.PlayTrashSound ();

			Singleton<GameManager>.Instance.glassFruitName = null;
			this.glassFruitTexture.mainTexture = null;
			
		} else {
			
			itemsToUnlock = Singleton<GameManager>.Instance.glassFruitDictionary;

			// Same apply-or-popup rule and replayed scale tween as for umbrellas, using the
			// FruitSlices folder.
			if (Singleton<GameManager>.Instance.glassFruitDictionary [ItemName].ValidateItem() == false) 
			{
				Singleton<SoundManager>.Instance.PlayButton1ClickSound();

				Singleton<GameManager>.Instance.glassFruitName = ItemName;
				this.glassFruitTexture.mainTexture = Resources.Load<Texture> ("DecorationScreenItems/FruitSlices/" + ItemName);
				glassFruitTexture.MakePixelPerfect ();
				glassFruitTexture.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				glassFruitTexture.gameObject.GetComponent<TweenScale> ().PlayForward ();
				EmitShineParticles.Instance.EmitTheParticles ();
							

			} else {
				
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);

			}
		}
	}

	public void StrawsItemClicked(string ItemName)
	{
		if (ItemName == "bin") {
			Singleton<SoundManager>.Instance.PlayTrashSound ();

			Singleton<GameManager>.Instance.strawName = null;
			this.strawTexture.mainTexture = null;
					
		} else {
			itemsToUnlock = Singleton<GameManager>.Instance.strawDictionary;
			// Same apply-or-popup rule and replayed scale tween, using the Straws folder.
			if (Singleton<GameManager>.Instance.strawDictionary [ItemName].ValidateItem() == false) 
			{
				Singleton<SoundManager>.Instance.PlayButton1ClickSound ();

				Singleton<GameManager>.Instance.strawName = ItemName;
				this.strawTexture.mainTexture = Resources.Load<Texture> ("DecorationScreenItems/Straws/" + ItemName);
				strawTexture.MakePixelPerfect ();
				strawTexture.gameObject.GetComponent<TweenScale> ().ResetToBeginning ();
				strawTexture.gameObject.GetComponent<TweenScale> ().PlayForward ();
				EmitShineParticles.Instance.EmitTheParticles ();
			

			} else {
				
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);

			}
		}
	}

	public void PowderItemClicked(string ItemName)
	{
		if (ItemName =="bin") {
			Singleton<SoundManager>.Instance.PlayTrashSound();
			Singleton<GameManager>.Instance.powderName = null;
			this.powderTexture.mainTexture = null;

		} else {
			itemsToUnlock = Singleton<GameManager>.Instance.powderDictionary;
			// Same apply-or-popup rule; on apply, the powder starts its own timed animation
			// instead of only swapping a texture.
			if (Singleton<GameManager>.Instance.powderDictionary [ItemName].ValidateItem() == false) 
			{
				// DeactivePowder hides the powder object at the end of each sequence, so it must
				// be switched back on for every pick.
				powderTexture.gameObject.SetActive (true);
				Singleton<SoundManager>.Instance.PlayButton1ClickSound();
				Singleton<GameManager>.Instance.powderName = ItemName;
				this.powderTexture.mainTexture = Resources.Load<Texture> ("DecorationScreenItems/CocoPowder/" + ItemName);
				powderTexture.MakePixelPerfect ();

				//particle attachment
				powderTexture.transform.GetChild (0).gameObject.GetComponent<ParticleRenderer> ().material = cocoPowderMaterial [int.Parse (ItemName)];
				powderTexture.gameObject.GetComponent<TweenPosition> ().PlayForward ();
				powderTexture.gameObject.GetComponent<TweenRotation> ().PlayForward ();
				powderTexture.gameObject.GetComponent<TweenAlpha> ().PlayForward ();

				// The grid colliders stay off until DeactivePowder runs, so a second powder cannot
				// be clicked while the sequence plays.
				for(int i=0; i<powderInGrid.Length; i++)
				{
					powderInGrid[i].gameObject.GetComponent<BoxCollider>().enabled = false;
				}

				// Starts a timed chain: particles begin 0.7 s after the pick, StopParticle runs 2
				// s later and DeactivePowder 0.8 s after that, about 3.5 s in all. Invoke finds
				// these methods by name, so renaming any of them breaks the chain without a
				// compile error.
				Invoke ("StartParticle", 0.7f);
			} else {
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
			}
		}
	}

	void StartParticle()
	{
		powderTexture.transform.GetChild (0).gameObject.GetComponent<ParticleEmitter> ().emit = true;

		Invoke ("StopParticle", 2f);	
	}

	void StopParticle()
	{
		powderTexture.transform.GetChild (0).gameObject.GetComponent<ParticleEmitter> ().emit = false;
		// Reversing the three tweens carries the powder back out before DeactivePowder hides it.
		powderTexture.gameObject.GetComponent<TweenPosition> ().PlayReverse ();
		powderTexture.gameObject.GetComponent<TweenRotation> ().PlayReverse ();
		powderTexture.gameObject.GetComponent<TweenAlpha> ().PlayReverse ();

		Invoke ("DeactivePowder", 0.8f);
	}

	void DeactivePowder()
	{
		// Ends the powder sequence and makes every powder grid entry clickable again.
		powderTexture.gameObject.SetActive (false);
		for(int i=0; i<powderInGrid.Length; i++)
		{
			powderInGrid[i].gameObject.GetComponent<BoxCollider>().enabled = true;
		}
	}

    public void NextButtonClick()
    {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// The chosen names stay in GameManager, where FinalPanel reads them later.
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.AddOnsPanel);
    }
	
	public void ScaleDownObj(GameObject obj)
	{
		// Sets the scale back to 1 on every axis, whatever it was before.
		obj.transform.localScale = new Vector3 (1,1, 1);
	}

	private void RewardUser ()
	{
		foreach (string itemKey in itemsToUnlock.Keys) 
		{
			itemsToUnlock[itemKey].SaveData ();

			InitializeGlassArray ();
			InitializeUmbrellaArray ();
			InitializeGlassFruitArray ();
			InitializeStrawArray ();
			InitializePowderArray ();
		
		}

}


}
