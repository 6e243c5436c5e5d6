/*
 * Builds the finished result screen from the names stored in GameManager. The glass, juice,
 * umbrella, fruit slice and straw textures come from the same Resources folders the decoration
 * screen uses, and the burger, fries and cupcake textures come from OtherFoodScreenItem. Start
 * also places the drink layers with the per-glass position table and schedules an ad one second
 * later. The remaining methods are button handlers that play a click sound and then navigate back,
 * share a screenshot or show more apps.
 */
using UnityEngine;

public class FinalPanel : BasePanel 
{
	public UITexture glassTexture;
	public UITexture juiceTexture;
	public UITexture umbrellaTexture;
	public UITexture glassFruitTexture;
	public UITexture strawTexture;

	public UITexture burgerTexture;
	public UITexture FriesTexture;
	public UITexture cupCakeTexture;
	/// <summary>
	/// Indexed by GameManager.fruitNumber, as in JuicePanel and DecorationScreen. Keeping the same
	/// color order in all three gives the juice the same tint on every panel.
	/// </summary>
	public Color[] fruitColors;

	void Start()
	{
		// Google Analytics PageView
		GoogleAnalytics.LogScreenView("Final Screen"); 
		// ShowAd runs one second after the panel starts, and Invoke finds it by name.
		Invoke ("ShowAd", 1f);

		// With no glass chosen, the glass and juice keep whatever textures the scene holds, though
		// the juice is still tinted below.
		if (Singleton<GameManager>.Instance.glassName != null) 
		{
			this.glassTexture.mainTexture = Resources.Load<Texture> ("DecorationScreenItems/Glass/"+Singleton<GameManager>.Instance.glassName);
			this.glassTexture.MakePixelPerfect ();
			this.juiceTexture.mainTexture = Resources.Load<Texture> ("DecorationScreenItems/juice/" + Singleton<GameManager>.Instance.glassName);
			this.juiceTexture.MakePixelPerfect ();
		}

		this.juiceTexture.color = fruitColors [Singleton<GameManager>.Instance.fruitNumber];

		// These layers load from the same folder paths DecorationScreen uses, keyed by the names
		// it stored.
		this.umbrellaTexture.mainTexture = Resources.Load<Texture> ("DecorationScreenItems/Umbrella/" + Singleton<GameManager>.Instance.umbrellaName);
		this.umbrellaTexture.MakePixelPerfect ();
		this.glassFruitTexture.mainTexture = Resources.Load<Texture> ("DecorationScreenItems/FruitSlices/" + Singleton<GameManager>.Instance.glassFruitName);
		this.glassFruitTexture.MakePixelPerfect ();
		this.strawTexture.mainTexture = Resources.Load<Texture> ("DecorationScreenItems/Straws/" + Singleton<GameManager>.Instance.strawName);
		this.strawTexture.MakePixelPerfect ();

		// Same position table as DecorationScreen.glassItemClicked, so edits must be made in both
		// places. A null or unlisted glass name leaves the layers at their scene positions.
		if (Singleton<GameManager>.Instance.glassName == "0") 
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-62f, 179f, 0);
			strawTexture.transform.localPosition = new Vector3 (68f, 170f, 0);
			glassFruitTexture.transform.localPosition = new Vector3 (60f, 191f, 0);
			juiceTexture.transform.localPosition = new Vector3 (0, 67f, 0);
		} 
		else if(Singleton<GameManager>.Instance.glassName == "1")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-54.5f, 196.4f, 0);
			strawTexture.transform.localPosition = new Vector3 (66f, 174f, 0);
			glassFruitTexture.transform.localPosition = new Vector3 (60.6f, 210.2f, 0);
			juiceTexture.transform.localPosition = new Vector3 (2f, 86f, 0);
		}
		else if(Singleton<GameManager>.Instance.glassName == "2")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-59.5f, 176.6f, 0);
			strawTexture.transform.localPosition = new Vector3 (78f, 99f, 0);
			glassFruitTexture.transform.localPosition = new Vector3 (83.1f, 181.1f, 0);
			juiceTexture.transform.localPosition = new Vector3 (-1f, -5, 0);
		}
		else if(Singleton<GameManager>.Instance.glassName == "3")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-94.2f, 187.7f, 0);
			strawTexture.transform.localPosition = new Vector3 (66f, 193f, 0);
			glassFruitTexture.transform.localPosition = new Vector3 (120.3f, 190.4f, 0);
			juiceTexture.transform.localPosition = new Vector3 (2.6f, 106.3f, 0);
		}
		else if(Singleton<GameManager>.Instance.glassName == "4")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-31.3f, 208.7f, 0);
			strawTexture.transform.localPosition = new Vector3 (66f, 193f, 0);
			glassFruitTexture.transform.localPosition = new Vector3 (40.7f, 219.1f, 0);
			juiceTexture.transform.localPosition = new Vector3 (3f, 69.4f, 0);
		}
		else if(Singleton<GameManager>.Instance.glassName == "5")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-44.3f, 204f, 0);
			strawTexture.transform.localPosition = new Vector3 (66f, 193f, 0);
			glassFruitTexture.transform.localPosition = new Vector3 (50.6f, 218.1f, 0);
			juiceTexture.transform.localPosition = new Vector3 (-0.9f, 55, 0);
		}
		else if(Singleton<GameManager>.Instance.glassName == "6")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-28.2f, 205.9f, 0);
			strawTexture.transform.localPosition = new Vector3 (66f, 193f, 0);
			glassFruitTexture.transform.localPosition = new Vector3 (53.1f, 211.7f, 0);
			juiceTexture.transform.localPosition = new Vector3 (3.2f, 59, 0);
		}
		else if(Singleton<GameManager>.Instance.glassName == "7")
		{
			umbrellaTexture.transform.localPosition = new Vector3 (-49.4f, 211.5f, 0);
			strawTexture.transform.localPosition = new Vector3 (66f, 193f, 0);
			glassFruitTexture.transform.localPosition = new Vector3 (90f, 211f, 0);
			juiceTexture.transform.localPosition = new Vector3 (-4f, 12, 0);
		}

		burgerTexture.mainTexture = Resources.Load<Texture> ("OtherFoodScreenItem/burgers/" + Singleton<GameManager>.Instance.burgerName);
		burgerTexture.MakePixelPerfect ();

		// Burger "1" sits higher, at y 95, while every other name, including null, uses y 56.
		if (Singleton<GameManager>.Instance.burgerName == "1") 
		{
			burgerTexture.transform.localPosition = new Vector3 (-30, 95, 0);
		} 
		else 
		{
			burgerTexture.transform.localPosition = new Vector3 (-30, 56, 0);
		}

		FriesTexture.mainTexture = Resources.Load<Texture> ("OtherFoodScreenItem/fries/" + Singleton<GameManager>.Instance.friesName);
		FriesTexture.MakePixelPerfect ();
		cupCakeTexture.mainTexture = Resources.Load<Texture> ("OtherFoodScreenItem/cupcakes/" + Singleton<GameManager>.Instance.cupCakeName);
		cupCakeTexture.MakePixelPerfect ();

	Singleton<SoundManager>.Instance.PlayDailyBonusSound ();

	
}

    private void ShowAd()
    {
		Singleton<AdvertisementManager>.Instance.ShowAd (eAdsLoop.GAMEOVER);
    }

    public void OnHomeButtonClick()
    {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// Home returns to MainMenu, and play again returns to SelectionScene. Both go through
		// PopMenuToState rather than pushing a new panel.
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
    }

    public void OnPlayAgainButton()
    {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
    }
	public void SharingButton()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// Shares a screenshot together with a fixed promotional message.
		NativeShare.Instance.ShareScreenshotWithText("Hey, Checkout this awesome game, its just amazing.");
	}

	public void MoreGames()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		Singleton<GameManager>.Instance.ShowMoreApps();
	}
    // Update is called once per frame
    void Update ()
    {
	
	}
}
