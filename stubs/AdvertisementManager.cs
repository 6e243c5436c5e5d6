// Stand-in for the ad network, which can't be had here: it shows no ad and records what it was
// asked to show. With no network to play a video, it reports a rewarded video as watched at once.
using System;
using System.Collections.Generic;

public enum eAdsLoop { GAMEOVER }

public class AdvertisementManager : Singleton<AdvertisementManager>
{
	public readonly List<eAdsLoop> adsShown = new List<eAdsLoop>();
	public int rewardedVideosShown;

	public void ShowAd(eAdsLoop adsLoop) { adsShown.Add(adsLoop); }

	public void ShowRewardedVideo(Action onVideoWatched)
	{
		rewardedVideosShown++;
		onVideoWatched();
	}
}
