// Stand-in for the analytics service, which can't be had here: it sends nothing and records each
// screen name it is given.
using System.Collections.Generic;

public static class GoogleAnalytics
{
	public static readonly List<string> screensLogged = new List<string>();

	public static void LogScreenView(string screenName) { screensLogged.Add(screenName); }
}
