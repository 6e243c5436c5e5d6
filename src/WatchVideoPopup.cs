using UnityEngine;

/// <summary>
/// Opened by a locked decoration item: watching a rewarded video unlocks the category last tried.
/// </summary>
public class WatchVideoPopup : BasePanel
{
	public void OnClickWatch()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<AdvertisementManager>.Instance.ShowRewardedVideo(OnVideoWatched);
		GameNavigationController.Instance.PopMenu();
	}

	void OnVideoWatched()
	{
		// RewardUser is private to DecorationScreen, so it is reached as a message.
		FindObjectOfType<DecorationScreen>().SendMessage("RewardUser");
	}

	public void OnClickClose()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}
}
