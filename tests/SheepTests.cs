/*
 * Three xUnit tests play the sheep-care scenes in order, from pen cleaning to hay cutting to wool
 * trimming, and check that each hands over to the next by scene name. Each test starts with
 * Stage.Begin, which resets Host, and Scene<T>, then builds the scene's named objects. It then
 * alternates Host.Run calls with drags and taps, asserting positions, child counts, animator
 * states, colours and whether particles or sounds are playing. The times passed to Run add up, so
 * changing one shifts every later assertion in that test.
 */
using UnityEngine;
using Xunit;
using static Stage;

public class SheepTests
{
	/// <summary>
	/// GameObject.Find only returns active objects, so a hidden or missing name ends in a
	/// NullReferenceException rather than a failed assertion.
	/// </summary>
	static T G<T>(string name) => GameObject.Find(name).GetComponent<T>();

	/// <summary>
	/// Checks only x and y, each rounded to two decimals, so an actual 3.614 matches an expected
	/// 3.61.
	/// </summary>
	static void At(GameObject go, float x, float y)
	{
		Assert.Equal(x, go.transform.position.x, 2);
		Assert.Equal(y, go.transform.position.y, 2);
	}

	[Fact]
	public void PenCleaningGoesFromWasteToHammerThenNext()
	{
		// Begin gives the SoundManager exactly one cheer clip, named "cheer", which is why the
		// one-shot name check further down can be exact.
		SoundManager s = Begin();
		SheepAreaClean pen = Scene<SheepAreaClean>();
		// Six items at x = -6, -4.5 and so on up to 1.5, matching the six basket children asserted
		// once they are dragged in.
		for (int i = 0; i < 6; i++)
			pen.wasteItems.Add(Prop("waste", -6 + i * 1.5f, 3.5f));
		GameObject basket = Box("basket", 7, -1.87f), brush = Prop("Brush", -9, -2.18f), shovel = Prop("Shovel", -9, -0.79f), hammer = Prop("hammer", 9, -2.46f), dirt = Box("dirt", -1, -3);
		// The picker is a child of the shovel; dragging the shovel to x = 3 sweeps past the three
		// poops at x = -1, 0.5 and 2, and the picker is expected to hold all three.
		Box("picker", 0, 0, shovel);
		Props("task", "stars", "hammersound");
		for (int i = 1; i < 4; i++)
		{
			GameObject p = Box("poop" + i, i * 1.5f - 2.5f, -0.79f);
			p.tag = "poop";
			p.AddComponent<sheeppoop_col>();
			p.GetComponent<BoxCollider>().enabled = false;
		}
		// Index 0 is unused so that f[i] matches the "fence" + i name and the parameter i sent
		// with tapFence.
		GameObject[] f = new GameObject[3];
		for (int i = 1; i < 3; i++)
		{
			f[i] = Button("fence" + i, i * 4 - 6, 1.5f, pen.gameObject, "tapFence", i);
			// The fence buttons start disabled and are expected to be enabled and tinted (red
			// below 1) only after the shovel step.
			f[i].GetComponent<tk2dButton>().enabled = false;
			Prop("plank", 0, 0.5f, f[i]).transform.localScale = Vector3.zero;
		}
		Host.Run(1.1f);
		At(basket, 3.61f, -1.87f);
		foreach (GameObject w in pen.wasteItems)
			Host.Drag(w, basket.transform.position);
		Host.Run(2.5f);
		// After all six drags, the basket is expected to leave at (6, 0.8) carrying the waste.
		At(basket, 6, 0.8f);
		Assert.Equal(6, basket.transform.childCount);
		Assert.Equal("cheer", s.effectSource.oneShot.name);
		Assert.True(Plays("task"));
		At(brush, -3.65f, -2.18f);
		Host.Drag(brush, dirt.transform.position);
		Host.Run(1.5f);
		// The brush is expected back at x = -6, not its starting x of -9.
		Assert.Equal(-6, brush.transform.position.x, 2);
		At(shovel, -3.65f, -0.79f);
		Host.Drag(shovel, new Vector3(3, -0.79f));
		Assert.Equal(3, G<Transform>("picker").childCount);
		Host.Run(1.3f);
		Assert.Equal(-8, shovel.transform.position.x, 2);
		foreach (int i in new[] { 1, 2 })
		{
			Assert.True(f[i].GetComponent<tk2dButton>().enabled);
			Assert.True(f[i].GetComponent<SpriteRenderer>().color.r < 1);
			Host.Tap(f[i]);
		}
		Host.Run(2.5f);
		// eulerAngles.z lies in [0, 360), so 325.5 here is a tilt of -34.5 degrees.
		Assert.Equal(325.5f, f[1].transform.eulerAngles.z, 1);
		Assert.Equal(36.06f, f[2].transform.eulerAngles.z, 1);
		Assert.Equal(1, f[2].transform.GetChild(0).localScale.x, 2);
		At(hammer, 4, -2.46f);
		Host.Drag(hammer, f[1].transform.position);
		Assert.Equal("hammeranim", hammer.GetComponent<Animator>().state);
		Assert.True(G<AudioSource>("hammersound").isPlaying);
		Host.Run(2);
		Assert.False(G<AudioSource>("hammersound").isPlaying);
		Host.Run(1.3f);
		At(hammer, 4, -2.46f);
		Host.Drag(hammer, f[2].transform.position);
		Assert.Equal("hammeranim2", hammer.GetComponent<Animator>().state);
		Host.Run(3.3f);
		At(hammer, 8, -2.46f);
		Assert.True(Plays("stars") && G<AudioSource>("stars").isPlaying);
		// "next" is created hidden by Scene<T>, so finding it here also proves the scene showed
		// it.
		Host.Tap(GameObject.Find("next"));
		Assert.Equal("SheepHayCutting", Host.Scene);
		// A separate short run with a fresh stage checks that Escape, after one step, returns to
		// "Sel".
		Begin();
		Scene<SheepAreaClean>();
		Props("basket", "picker");
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.Equal("Sel", Host.Scene);
	}

	[Fact]
	public void HayCuttingFillsTheBarThenTheSheepEats()
	{
		Begin();
		SheepHayCutting cut = Scene<SheepHayCutting>();
		Props("wheel1", "wheel2", "arrow", "heymat", "sheepeat", "mouthopen", "task", "stars");
		GameObject trolley = Prop("trolley", -8, -2.11f), hay = Prop("Hay", -3.3f, -0.4f), blade = Box("Blade", 0.9f, 0.5f), hc = Prop("heycut", 3, -2), sheep = Prop("sheepmove", -8, -0.88f), motor = Button("motor", 4, -3, cut.gameObject, "tapMotor");
		Prop("walk", 0, 0, sheep);
		motor.GetComponent<tk2dButton>().enabled = false;
		// The arrow starts transparent, so its later alpha of 1 shows the scene lit it.
		G<SpriteRenderer>("arrow").color = new Color(1, 1, 1, 0);
		SpriteRenderer bar = Prop("bar").GetComponent<SpriteRenderer>();
		// Each hay cut adds 0.5 to this 0.22 width, so after six cuts it is 3.22.
		bar.size = new Vector2(0.22f, 0.25f);
		Transform w = G<Transform>("wheel1");
		Host.Run(0.5f);
		Assert.Equal(180, w.eulerAngles.z, 1);
		Host.Run(1.6f);
		// The wheel is expected to have stopped by now, so its angle holds over the next 0.3.
		float z = w.eulerAngles.z;
		Host.Run(0.3f);
		Assert.Equal(z, w.eulerAngles.z, 1);
		At(trolley, 0.76f, -2.11f);
		Assert.Equal(1, G<SpriteRenderer>("arrow").color.a);
		Host.Tap(motor);
		Host.Run(0.48f);
		Assert.Equal(180, blade.transform.eulerAngles.z, 1);
		Assert.True(motor.GetComponent<AudioSource>().isPlaying);
		float y = hc.transform.localScale.y;
		// Each round: the hay is faded and carried right after 1, back at its start and opaque
		// after 2.1 more; for example, round 3 expects a bar width of 0.22 + 1.5 = 1.72.
		for (int i = 1; i < 7; i++)
		{
			Host.Drag(hay, blade.transform.position);
			Host.Run(1);
			Assert.True(hay.GetComponent<SpriteRenderer>().color.a < 1 && hay.transform.position.x > -2);
			Host.Run(2.1f);
			At(hay, -3.3f, -0.4f);
			Assert.Equal(1, hay.GetComponent<SpriteRenderer>().color.a);
			Assert.Equal(0.22f + i * 0.5f, bar.size.x, 2);
			Assert.True(hc.transform.localScale.y > y);
			y = hc.transform.localScale.y;
		}
		Host.Run(4);
		At(sheep, -1.98f, -0.88f);
		Assert.False(sheep.transform.GetChild(0).GetComponent<Animator>().enabled);
		Assert.True(Plays("sheepeat"));
		// The mouth is expected hidden at 0.1 and shown again by 0.3, so the two checks bracket
		// the toggle.
		Host.Run(0.1f);
		Assert.Equal(0, G<SpriteRenderer>("mouthopen").color.a);
		Host.Run(0.2f);
		Assert.Equal(1, G<SpriteRenderer>("mouthopen").color.a);
		Host.Run(4.1f);
		Assert.Equal(0, hc.transform.localScale.y);
		Assert.False(motor.GetComponent<AudioSource>().isPlaying);
		Assert.True(Plays("task") && G<AudioSource>("stars").isPlaying);
		Host.Tap(GameObject.Find("next"));
		Assert.Equal("SheepHairTrim", Host.Scene);
	}

	[Fact]
	public void WoolTrimFillsTheBarThenBandagesFiveCuts()
	{
		Begin();
		SheepHairTrim trim = Scene<SheepHairTrim>();
		// The bandage is also stored in trim.bandage; the popup starts at zero scale so that its
		// growth to 1 can be checked.
		GameObject c = trim.gameObject, band = trim.bandage = Box("bandage", 8, -1.84f), popup = Prop("popup"), sheep = Prop("sheepmove", -8), trimmer = Prop("trimmer", 8, -1.7f), mask = Box("MaskingObject", 0, 1), bg = Prop("barbg", -2, 4), blade = Prop("blade", 8, 4);
		band.GetComponent<BoxCollider>().enabled = false;
		popup.transform.localScale = Vector3.zero;
		mask.AddComponent<MadeBySelrinoGalvazoSynero.SelrinoMasking>();
		Prop("walk", 0, 0, sheep);
		Prop("sparks", 0, 0, blade);
		SpriteRenderer bar = Prop("bar", 0, 0, bg).GetComponent<SpriteRenderer>();
		bar.size = new Vector2(0.22f, 0.25f);
		GameObject ok = Button("ok", 0, -1, c, "tapOk"), all = Prop("allbandage");
		(trim.nextItemButton = Button("nextItemButton", -5, -3, c, "nextItem")).SetActive(false);
		GameObject[] cuts = new GameObject[5];
		for (int i = 0; i < 5; i++)
			(cuts[i] = Box("cut" + (i + 1), i * 1.5f - 3, -1)).GetComponent<BoxCollider>().enabled = false;
		Props("task", "stars");
		Host.Run(1.1f);
		Assert.Equal(1, popup.transform.localScale.x, 2);
		Host.Tap(ok);
		Host.Run(5.8f);
		Assert.Equal(0, popup.transform.localScale.x, 2);
		At(sheep, 0, 0);
		Assert.False(sheep.transform.GetChild(0).GetComponent<Animator>().enabled);
		At(trimmer, 2.84f, -1.7f);
		Host.Drag(trimmer, mask.transform.position);
		Host.Run(1);
		Assert.True(bar.size.x > 1);
		Assert.True(blade.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
		// Find returns null for an inactive object, so this asserts the next-item button is still
		// hidden mid-trim.
		Assert.Null(GameObject.Find("nextItemButton"));
		Host.Run(2);
		Assert.Equal(3.22f, bar.size.x, 2);
		Host.Tap(trim.nextItemButton);
		Assert.Equal(0, mask.GetComponent<SpriteRenderer>().color.a);
		At(trimmer, 5.95f, -2.04f);
		At(bg, -6, -0.16f);
		Assert.False(blade.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
		Host.Run(1);
		Assert.True(cuts[0].transform.localScale.x < 1);
		At(band, 2.78f, -1.84f);
		// Bandaging every cut should move five bandages under allbandage and remove the draggable
		// bandage.
		foreach (GameObject cut in cuts)
			Host.Drag(band, cut.transform.position);
		Assert.Equal(5, all.transform.childCount);
		Assert.Null(GameObject.Find("bandage"));
		Assert.True(Plays("stars") && G<AudioSource>("stars").isPlaying);
		Host.Tap(GameObject.Find("next"));
		// Exactly one call to Vungle is expected, and it must start with "playAd".
		Assert.StartsWith("playAd", Assert.Single(Vungle.Calls));
		Assert.Equal("Sel", Host.Scene);
	}
}
