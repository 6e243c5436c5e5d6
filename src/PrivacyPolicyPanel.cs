/*
 * Backs a privacy policy panel whose OK button plays a click and closes it through PopMenu.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel
{
	// Use this for initialization
	void Start ()
    {
	
	}

	public void OnOkButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButton1ClickSound ();
		GameNavigationController.Instance.PopMenu ();
	}
}
