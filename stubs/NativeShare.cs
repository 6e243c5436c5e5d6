// Stand-in for the device's share sheet, which can't be had here: it shares nothing and records
// the text it was handed.
using System.Collections.Generic;

public class NativeShare
{
	public static readonly NativeShare Instance = new NativeShare();
	public readonly List<string> sharedTexts = new List<string>();

	public void ShareScreenshotWithText(string text) { sharedTexts.Add(text); }
}
