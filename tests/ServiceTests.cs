/*
 * Checks RateUs, the sound managers, TsAdsManager and Analytics against the calls, events and URLs
 * recorded by Host, Advertisement, Vungle and GameAnalytics.
 */
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Stage;

public class ServiceTests
{
	[Fact]
	public void RateUsYesRatesAndNoMovesOn()
	{
		// Each answer runs from a fresh Begin. The ?. with == true counts a null OpenedUrl as no
		// URL opened, which is expected only for yes.
		foreach (bool yes in new[] { true, false })
		{
			Begin();
			RateUs r = new GameObject("RateUs").AddComponent<RateUs>();
			r.rateUsBox = Prop("box");
			Button("yes", -1, 0, r.gameObject, "BtnYes").transform.parent = r.rateUsBox.transform;
			Button("no", 1, 0, r.gameObject, "BtnNo").transform.parent = r.rateUsBox.transform;
			r.nextBtn = Button("next", 6, -3.5f, r.gameObject, "next");
			r.nextBtn.GetComponent<tk2dButton>().enabled = false;
			r.nextBtn.SetActive(false);
			Host.Tap(GameObject.Find(yes ? "yes" : "no"));
			Assert.Null(GameObject.Find("box"));
			Assert.True(r.nextBtn.GetComponent<tk2dButton>().enabled);
			Assert.True(r.nextBtn.activeSelf);
			Assert.Equal(yes ? 1 : 0, PlayerPrefs.GetInt("rated"));
			Assert.Equal(yes, Host.OpenedUrl?.StartsWith("market://details?id=") == true);
		}
	}

	[Fact]
	public void SoundsPlayAndStop()
	{
		SoundManager m = Begin();
		AudioSource a = Prop("moo").GetComponent<AudioSource>(), l = m.loopSource;
		SoundController.Inst.SoundPlaying("moo");
		Assert.True(a.isPlaying);
		SoundController.Inst.SoundStop("moo");
		Assert.False(a.isPlaying);
		AudioClip c = m.arrayOfCheerUps[0];
		m.PlayEffect(c);
		Assert.Same(c, m.effectSource.oneShot);
		m.PlayLoop(c);
		Assert.True(l.isPlaying && l.clip == c);
		m.StopLoop();
		// l.clip uses the UnityEngine.Object bool conversion, so StopLoop must leave the loop
		// source without a clip.
		Assert.False(l.isPlaying || l.clip);
	}

	static void Ads(string id)
	{
		TsAdsManager t = new GameObject("ads").AddComponent<TsAdsManager>();
		(t.PSUnityID, t.PSVungleAd, t.PSPlacementID, t.GooglePackage) = ("u" + id, "v" + id, "p" + id, "g" + id);
		Host.Step();
	}

	[Fact]
	public void AdsInitialiseOnceAndReachTheServices()
	{
		Begin();
		TsAdsManager.FirstTimeFlag = false;
		// Two managers are created, yet every recorded call uses the IDs ending in 1, and
		// GameAnalytics initialises once.
		Ads("1");
		Ads("2");
		TsAdsManager.showBanner();
		TsAdsManager.hideBanner();
		TsAdsManager.showfb();
		TsAdsManager.showvungleAds();
		TsAdsManager.RateUs();
		Assert.Equal(new[] { "Initialize u1", "Banner.Show", "Banner.Hide", "Show" }, Advertisement.Calls);
		Assert.Equal(new[] { "init v1", "playAd p1" }, Vungle.Calls);
		Assert.Equal(new[] { "Initialize" }, GameAnalytics.Events);
		Assert.Equal("market://details?id=g1", Host.OpenedUrl);
	}

	[Fact]
	public void AnalyticsRecordsScreensEventsAndLevels()
	{
		Host.Reset();
		Analytics.init();
		Analytics.LogScreen("Main");
		Analytics.LogEvent("ui", "tap", 1);
		Analytics.LogLevelStart(3);
		Analytics.LogLevelComplete(3);
		Analytics.LogLevelFail(3);
		// Screens are recorded as screenName:Main, events as category:action:value, and levels as
		// GamePlay:Level 3.
		Assert.Equal(new[] { "Initialize", "Design screenName:Main", "Design ui:tap:1", "Progression Start GamePlay:Level 3",
			"Progression Complete GamePlay:Level 3", "Progression Fail GamePlay:Level 3" }, GameAnalytics.Events);
	}
}
