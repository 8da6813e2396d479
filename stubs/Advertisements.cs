// Stand-in for Unity Ads (UnityEngine.Advertisements): a plain ad service that keeps and logs what it
// was asked; no ad is shown.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>Host-facing: "Initialize &lt;id&gt;", "Show", "Banner.Show", "Banner.Hide".</summary>
		public static readonly List<string> Calls = new List<string>();

		public static void Initialize(string gameId) => Ask("Initialize " + gameId);
		public static void Show() => Ask("Show");

		public static class Banner
		{
			public static void Show() => Ask("Banner.Show");
			public static void Hide() => Ask("Banner.Hide");
		}

		static void Ask(string call)
		{
			Calls.Add(call);
			Console.WriteLine("Advertisement: " + call);
		}
	}
}
