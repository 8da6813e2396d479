/*
 * Covers the Main menu and the Sel area picker. Load calls Begin, registers the scene builder,
 * loads the scene and steps two frames before any checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using static Stage;

public class MainMenuTest
{
	static GameObject F(string n) => GameObject.Find(n);
	static bool On(string n) => F(n).GetComponent<tk2dButton>().enabled;

	static void Load(string scene, System.Action build)
	{
		Begin();
		Host.AddScene(scene, build);
		SceneManager.LoadScene(scene);
		Host.Step(2);
	}

	[Fact]
	public void MenuPlaysItsIntroAndItsButtonsAndEscapeWork()
	{
		// FirstTimeFlag is cleared before loading, and Main is then expected to record exactly the
		// ad initialise and banner show calls.
		TsAdsManager.FirstTimeFlag = false;
		Load("Main", Scenes.BuildMain);
		Transform bus = F("Bus").transform, r = F("rooster").transform, d = F("ExitDialog").transform;
		Assert.True(F("BgSound").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(new[] { "Initialize unity-game-id", "Banner.Show" }, Advertisement.Calls);
		Assert.False(bus.GetComponent<Animator>().enabled);
		// After one second the bus is in place with its animator on. Six seconds later the rooster
		// is at x 4.28 with scale x -1, and seven seconds after that it is at 2.02 with scale 1.
		Host.Run(1);
		Assert.Equal(new Vector3(-1.47f, -1.35f, 1), bus.localPosition);
		Assert.True(bus.GetComponent<Animator>().enabled);
		Host.Run(6);
		Assert.Equal(4.28, r.localPosition.x, 0.01);
		Assert.Equal(-1, r.localScale.x);
		Host.Run(7);
		Assert.Equal(2.02, r.localPosition.x, 0.01);
		Assert.Equal(1, r.localScale.x);
		Host.Tap(F("privacy"));
		Assert.NotNull(F("privacy notice"));
		Assert.False(On("Play"));
		// Escape while the privacy notice is open leaves the exit dialog at x 10. Once the notice
		// is closed, Escape brings the dialog to x 0 and disables Play.
		Host.PressKey(KeyCode.Escape);
		Host.Run(1);
		Assert.Equal(10, d.position.x);
		Host.Tap(F("ok"));
		Assert.Null(F("privacy notice"));
		Assert.True(On("Play"));
		Host.PressKey(KeyCode.Escape);
		Host.Run(1);
		Assert.Equal(0, d.position.x, 0.01);
		Assert.False(On("Play"));
		Host.Tap(F("yesBtn"));
		Assert.True(Host.QuitRequested);
		Host.Tap(F("noBtn"));
		Host.Run(1);
		Assert.Equal(10, d.position.x);
		Assert.True(On("Play"));
		Host.Tap(F("Play"));
		Assert.Equal("Sel", Host.Scene);
	}

	[Fact]
	public void PickerFillsTheBarOnceThenOpensTheAreas()
	{
		Load("Sel", Scenes.BuildSel);
		string[] b = { "cowhut", "hen coop", "Stable", "Fence" }, s = { "CowFeed", "ChickenArea", "HorseAreaCleaning", "SheepAreaClean" };
		Assert.Equal(new[] { "Banner.Hide" }, Advertisement.Calls);
		foreach (string n in new[] { "hen coop", "Stable" })
		{
			Assert.Equal(0, F(n + " (1)").GetComponent<SpriteRenderer>().color.a);
			Assert.Null(F(n + " lock"));
			Assert.True(On(n));
		}
		SpriteRenderer fill = F("fill").GetComponent<SpriteRenderer>();
		Host.PressKey(KeyCode.Escape);
		Host.Run(1);
		// Escape during the bar fill keeps the scene at Sel. The fill width is about 1 after one
		// second and 3.22 once barBg is gone.
		Assert.Equal(1, fill.size.x, 0.05);
		Assert.Equal("Sel", Host.Scene);
		Host.Run(2.3f);
		Assert.Null(F("barBg"));
		Assert.Equal(3.22, fill.size.x, 0.02);
		Host.Run(1);
		Assert.Equal(new[] { "Banner.Hide", "Show" }, Advertisement.Calls);
		F("Sel").SendMessage("ShowRewardedAd", 2);
		Assert.NotNull(F("noInternet"));
		// While noInternet shows, no area button is enabled. Sending tapOk re-enables only cowhut
		// and Fence.
		Assert.DoesNotContain(true, b.Select(On));
		F("Sel").SendMessage("tapOk");
		Assert.Null(F("noInternet"));
		Assert.Equal(new[] { true, false, false, true }, b.Select(On));
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.Equal("Main", Host.Scene);
		// b and s are matched by index. Each pass reloads Sel and expects the tapped button to
		// open its area.
		for (int i = 0; i < 4; i++)
		{
			SceneManager.LoadScene("Sel");
			Host.Step();
			Host.Tap(F(b[i]));
			Assert.Equal(s[i], Host.Scene);
		}
	}
}
