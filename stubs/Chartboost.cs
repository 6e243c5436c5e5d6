// Stand-in for the Chartboost ad SDK, which can't be had here: a plain stand-in that shows nothing
// and records which more-apps pages it was asked to show.
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		/// <summary>Whether the stand-in reports a more-apps page; the host may clear it.</summary>
		public static bool moreAppsAvailable = true;
		public static readonly List<CBLocation> moreAppsShown = new List<CBLocation>();

		public static bool hasMoreApps(CBLocation location) { return moreAppsAvailable; }
		public static void showMoreApps(CBLocation location) { moreAppsShown.Add(location); }
	}
}
