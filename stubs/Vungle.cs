// Stand-in for the Vungle ad SDK: a plain ad service that keeps and logs what it was asked; no ad is
// shown.
using System;
using System.Collections.Generic;

public static class Vungle
{
	/// <summary>Host-facing: "init &lt;app id&gt;", "playAd &lt;placement id&gt;".</summary>
	public static readonly List<string> Calls = new List<string>();

	public static void init(string appId) => Ask("init " + appId);
	public static void playAd(string placementId) => Ask("playAd " + placementId);

	static void Ask(string call)
	{
		Calls.Add(call);
		Console.WriteLine("Vungle: " + call);
	}
}
