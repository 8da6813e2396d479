/*
 * Walks the horse scenes in order: HorseAreaCleaning, HorseFeed, HorseEat, HorseHoofRepair and
 * HorseRide. Each test checks the tap or drag steps of one scene and its hand-off to the next. The
 * first test registers a scene builder with Host.AddScene so it can load the scene twice; the
 * others build their scene in place with Scene<T>. F finds by name, A reads sprite alpha and P
 * reads world position.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Stage;

public class HorseTests
{
	static GameObject F(string name) => GameObject.Find(name);
	static float A(GameObject g) => g.GetComponent<SpriteRenderer>().color.a;
	static float A(Transform t) => A(t.gameObject);
	static Vector3 P(string name) => F(name).transform.position;

	[Fact]
	public void StableCleaningRunsThroughAndStartsAfreshOnTheSecondVisit()
	{
		Begin();
		// Registered as a builder, the scene is constructed on each LoadScene, which the second
		// visit at the end relies on.
		Host.AddScene("HorseAreaCleaning", () =>
		{
			Scenes.Camera();
			GameManager.Instance.rect1 = GameManager.Instance.rect2 = true;
			HorseAreaCleaning s = Scene<HorseAreaCleaning>();
			Props("popup", "kill", "hit2", "hit3", "task", "stars", "alldirt");
			Button("ok", -6, -2.5f, s.gameObject, "tapOk");
			GameObject pole = Box("Pole", -9, -1.07f);
			pole.GetComponent<BoxCollider>().enabled = false;
			pole.AddComponent<flycatcher_drag>().enabled = false;
			Box("catcher", 0, 2, pole);
			// Creates five bees at x = 1.6i - 1 with nets above at 2i - 4, four poops at 2i - 1.5
			// with colliders off, and seven waste items at 1.2i - 6.5. Bee1 and bee3 also get the
			// spider movers.
			for (int i = 0; i < 7; i++)
			{
				if (i < 5)
				{
					GameObject b = Box("bee" + i, i * 1.6f - 1, 1.3f);
					b.tag = "bees";
					b.AddComponent<flycatch_col>();
					Prop("wings", 0, 0, b);
					Clear(Prop("mark", 0, 0, Box("net" + (i + 1), 2 * i - 4, 3.5f)));
				}
				if (i < 4)
				{
					GameObject p = Box("poop" + (i + 1), 2 * i - 1.5f, -0.79f);
					p.tag = "poop";
					p.AddComponent<poop_col>();
					p.GetComponent<BoxCollider>().enabled = false;
				}
				s.wasteItems.Add(Box("waste" + i, 1.2f * i - 6.5f, -4));
			}
			F("bee1").AddComponent<spider2move>();
			F("bee3").AddComponent<spider1move>();
			Box("picker", 0, 0, Box("Shovel", -9, -0.79f));
			foreach (string n in new[] { "basket", "Brush", "DirtBrush" })
				Box(n, 9, -1.82f);
			Box("rect1", 2, -1.82f);
			Box("rect2", 4, -1.82f);
		});
		SceneManager.LoadScene("HorseAreaCleaning");
		Host.Run(1);
		Host.Tap(F("ok"));
		Host.Run(2);
		// One pole drag to (6, -0.8) is expected to catch all five bees. Each bee is parented to
		// catcher, and the animator on bee3's wings is disabled.
		Host.Drag(F("Pole"), new Vector3(6, -0.8f));
		Transform catcher = F("catcher").transform;
		Assert.All(Enumerable.Range(0, 5), i => Assert.Equal(catcher, F("bee" + i).transform.parent));
		Assert.False(F("bee3").transform.GetChild(0).GetComponent<Animator>().enabled);
		Assert.True(F("kill").GetComponent<AudioSource>().isPlaying);
		Host.Run(2.2f);
		Assert.Equal(-8, P("Pole").x, 2);
		// Filling the basket plays task. Three seconds later the basket is at x 6, and net4's
		// first child, its mark, is fully shown.
		foreach (GameObject w in F("HorseAreaCleaning").GetComponent<HorseAreaCleaning>().wasteItems)
			Host.Drag(w, P("basket"));
		Assert.True(Plays("task"));
		Host.Run(3);
		Assert.Equal(6, P("basket").x, 2);
		Assert.Equal(1, A(F("net4").transform.GetChild(0)));
		// The two brush drags across y 3.5 are expected to leave five children under alldirt.
		Host.Drag(F("Brush"), new Vector3(-5, 3.5f));
		Host.Drag(F("Brush"), new Vector3(5, 3.5f));
		Assert.Equal(5, F("alldirt").transform.childCount);
		Host.Run(1.6f);
		Host.Drag(F("Shovel"), new Vector3(5, -0.79f));
		// The shovel's picker ends with four children, matching the four poops.
		Assert.Equal(4, F("picker").transform.childCount);
		Host.Run(2.2f);
		Assert.Null(F("next"));
		Host.Drag(F("DirtBrush"), new Vector3(5, -1.82f));
		Host.Run(1);
		Assert.True(Plays("stars"));
		Host.Tap(F("next"));
		Assert.Equal("HorseFeed", Host.Scene);

		// The second load rebuilds the scene. After 1.5 seconds next is still absent, and Escape
		// leads to Sel.
		SceneManager.LoadScene("HorseAreaCleaning");
		Host.Run(1.5f);
		Assert.Null(F("next"));
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.Equal("Sel", Host.Scene);
	}

	[Fact]
	public void FeedIsMixedInTheBucketAndTheRatePromptFollowsTheNetwork()
	{
		Begin();
		HorseFeed s = Scene<HorseFeed>();
		GameObject o = s.gameObject, b = Button("mixbucket", 3, -1, o, "tapMix");
		b.GetComponent<tk2dButton>().enabled = false;
		Prop("base", 0, 0, b);
		GameObject mix = Prop("mix", 0, 0, b), yes = Button("yes", -1, 3, o, "BtnYes"), no = Button("no", 1, 3, o, "BtnNo");
		Clear(mix);
		// Three feeds with horsefeed_drag go into allfeed. The rate box holds yes and no as
		// children and starts inactive.
		for (int i = 0; i < 3; i++)
			s.allfeed.Add(Prop("feed" + i, 2 * i - 5, 2).AddComponent<horsefeed_drag>().gameObject);
		Props("arrow", "stars");
		Clear(F("arrow"));
		s.rateUsBox = Prop("box");
		yes.transform.parent = no.transform.parent = s.rateUsBox.transform;
		s.rateUsBox.SetActive(false);
		Host.Run(0.2f);
		// At 0.2 seconds the first feed is still below scale 1. After all three are dropped on the
		// bucket they settle at 0.8, and the arrow shows.
		Assert.True(s.allfeed[0].transform.localScale.x < 1);
		foreach (GameObject f in s.allfeed)
			Host.Drag(f, b.transform.position);
		Host.Run(1.3f);
		Assert.All(s.allfeed, f => Assert.Equal(0.8f, f.transform.localScale.x, 3));
		Assert.Equal(1, A(F("arrow")));
		// Ten taps bring the mix to full alpha and fade every feed. The eleventh tap hides the
		// arrow, plays stars and enables next.
		for (int i = 0; i < 10; i++)
			Host.Tap(b);
		Assert.Equal(1, A(mix), 3);
		Assert.All(s.allfeed, f => Assert.Equal(0, A(f), 3));
		Host.Tap(b);
		Assert.Equal(0, A(F("arrow")));
		Assert.True(Plays("stars"));
		tk2dButton next = s.nextButton.GetComponent<tk2dButton>();
		Assert.True(F("next") && next.enabled);

		// Without a network, showRateUs shows no box. With a network, two calls in a row still
		// need only one answer, and either answer closes the box and re-enables next.
		Host.Reachability = NetworkReachability.NotReachable;
		o.SendMessage("showRateUs");
		Assert.Null(F("box"));
		Host.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		foreach (GameObject answer in new[] { yes, no })
		{
			o.SendMessage("showRateUs");
			o.SendMessage("showRateUs");
			Assert.False(next.enabled);
			Host.Tap(answer);
			Assert.Null(F("box"));
			Assert.True(next.enabled);
		}
		// Rated stays 1 after the no pass that follows the yes pass.
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
		Assert.StartsWith("market://", Host.OpenedUrl);
		Host.Tap(s.nextButton);
		Assert.Equal("HorseEat", Host.Scene);
	}

	[Fact]
	public void TappingTheHorseEatsTheMixture()
	{
		Begin();
		HorseEat s = Scene<HorseEat>();
		Props("arrow", "horseats", "mouth", "mixture", "hit2", "hit3", "stars");
		Clear(F("arrow"));
		Clear(F("mouth"));
		GameObject h = Button("Horse", -2, 0, s.gameObject, "tapHorse");
		Animator eat = h.GetComponent<Animator>();
		eat.enabled = false;
		Host.Step();
		Assert.Equal(1, A(F("arrow")));
		Host.Tap(h);
		Assert.Equal(0, A(F("arrow")));
		Assert.True(Plays("horseats") && eat.enabled);
		// Over 20 frames the mouth alpha is expected to take exactly two values. Two seconds later
		// it is 0, and the sound and animator are off.
		HashSet<float> mouth = new HashSet<float>();
		for (int i = 0; i < 20; i++)
		{
			Host.Step();
			mouth.Add(A(F("mouth")));
		}
		Assert.Equal(2, mouth.Count);
		Assert.True(F("mixture").transform.localScale.x < 1);
		Host.Run(2);
		Assert.Equal(0, A(F("mouth")));
		Assert.False(Plays("horseats") || eat.enabled);
		Assert.True(Plays("stars"));
		Host.Tap(F("next"));
		Assert.Equal("HorseHoofRepair", Host.Scene);
	}

	[Fact]
	public void HoofIsCleanedReshodAndHammered()
	{
		Begin();
		HorseHoofRepair s = Scene<HorseHoofRepair>();
		Props("nailpick", "nailsound", "task", "hit1", "hit2", "hammersound", "star");
		foreach (string n in new[] { "brush", "nailremover", "hoofpick", "newhoof", "hammer" })
			Box(n, 0, -8);
		Box("removercol", 0, 0, F("nailremover"));
		GameObject hoof = Box("horsehoof", -1.2f, -3), leg = Box("leg", -1.2f, -3), tray = Prop("tray", 8, -0.26f);
		// Old nails sit at x 7 - 2i, from 5 down to -5. Slots sit at 1.2i - 1.06, and new nails
		// sit in the tray at local 1.2i - 4.2, inactive. Each slot has three parts, and only part
		// 1 gets a collider, 0.5 square.
		for (int i = 1; i < 7; i++)
		{
			GameObject old = Box("oldnail" + i, 7 - 2 * i, 3), pos = Box("pos" + i, 1.2f * i - 1.06f, -4), nail = Prop("newnail" + i, 1.2f * i - 4.2f, 0, tray);
			old.tag = "oldnails";
			old.AddComponent<oldnail_col>();
			old.AddComponent<nuteffect>().enabled = false;
			Prop("tip", 0, 0, old);
			pos.tag = "pos";
			pos.GetComponent<BoxCollider>().enabled = false;
			for (int k = 0; k < 3; k++)
				Clear(Prop("part", 0, 0, pos));
			pos.transform.GetChild(1).gameObject.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1);
			nail.tag = "newnails";
			nail.AddComponent<oldnail_col>();
			nail.AddComponent<horsehoof_drag>();
			nail.SetActive(false);
			s.newNials.Add(nail);
		}
		GameObject rem = F("nailremover"), pick = F("hoofpick");
		Host.Run(1);
		Host.Drag(F("brush"), leg.transform.position);
		Host.Run(1.6f);
		Assert.True(F("oldnail6").transform.localScale.x < 1);
		for (int i = 1; i < 7; i++)
		{
			Vector3 p = P("oldnail" + i);
			Host.Drag(rem, new Vector3(p.x, 1));
			Host.Drag(rem, p);
			Assert.True(F("nailpick").GetComponent<AudioSource>().isPlaying);
			Host.Run(3);
		}
		Host.Run(2.5f);
		// After removal, every old nail is expected between x 7 and 9.
		Assert.All(Enumerable.Range(1, 6), i => Assert.InRange(P("oldnail" + i).x, 7, 9));
		Host.Drag(pick, leg.transform.position);
		Host.Run(3.5f);
		Assert.Equal(pick.transform, hoof.transform.parent);
		Host.Drag(F("newhoof"), leg.transform.position);
		// The new hoof takes exactly the leg's position.
		Assert.Equal(leg.transform.position, P("newhoof"));
		Host.Run(1.2f);
		for (int i = 1; i < 7; i++)
		{
			if (i == 6)
			{
				// A filled slot refuses a second nail.
				Host.Drag(s.newNials[5], P("pos1") + new Vector3(0, 0.3f));
				// Nail 6, dropped 0.3 above slot 1, which already holds nail 1, stays in the tray
				// at full alpha.
				Assert.Equal(tray.transform, s.newNials[5].transform.parent);
				Assert.Equal(1, A(s.newNials[5]));
			}
			// Each nail dropped on its own slot becomes the slot's child and shows part 1.
			Host.Drag(s.newNials[i - 1], P("pos" + i));
			Assert.Equal(F("pos" + i).transform, s.newNials[i - 1].transform.parent);
			Assert.Equal(1, A(F("pos" + i).transform.GetChild(1)));
		}
		Host.Run(2);
		for (int i = 1; i < 7; i++)
		{
			Host.Drag(F("hammer"), P("pos" + i));
			Assert.True(F("hammersound").GetComponent<AudioSource>().isPlaying);
			Host.Run(2);
			Transform pos = F("pos" + i).transform;
			// Hammering a slot hides part 1 and shows part 2.
			Assert.Equal(0, A(pos.GetChild(1)));
			Assert.Equal(1, A(pos.GetChild(2)));
		}
		Host.Run(1);
		Assert.True(Plays("star"));
		Host.Tap(F("next"));
		Assert.Equal("HorseRide", Host.Scene);
	}

	[Fact]
	public void TheRideFollowsTheTappedDots()
	{
		Begin();
		HorseRide s = Scene<HorseRide>();
		GameObject v = s.horseView = Prop("horseview");
		GameObject[] d = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			Clear(Prop("arrow" + (i + 1)));
			d[i] = Button("dot" + (i + 1), 2 * i - 4, 2, s.gameObject, "tapPoints", i + 1);
			d[i].SetActive(i == 0);
		}
		// HorseRide and each of horsepos1 to horsepos4 need public instance fields dot1 to dot4.
		// GetField returns null for a missing name, and SetValue would then throw.
		foreach (object c in new object[] { s, v.AddComponent<horsepos1>(), v.AddComponent<horsepos2>(), v.AddComponent<horsepos3>(), v.AddComponent<horsepos4>() })
			for (int i = 0; i < 4; i++)
				c.GetType().GetField("dot" + (i + 1)).SetValue(c, d[i]);
		v.GetComponent<horsepos2>().enabled = v.GetComponent<horsepos3>().enabled = false;
		Animator a = v.GetComponent<Animator>();
		Host.Step();
		Assert.Equal(1, A(F("arrow1")));
		Host.Tap(d[0]);
		Assert.Equal(0, A(F("arrow1")));
		// Tapping dot1 puts the animator in horsepos1, hides dot1, disables horsepos1, shows next,
		// enables horsepos3 and records a playAd call.
		Assert.Equal("horsepos1", a.state);
		Assert.False(d[0].activeSelf || v.GetComponent<horsepos1>().enabled);
		Assert.True(F("next") && v.GetComponent<horsepos3>().enabled);
		Assert.StartsWith("playAd", Vungle.Calls.Last());
		v.SendMessage("pos1");
		Assert.True(d[1].activeSelf && d[2].activeSelf);
		// Dot2 leads to state horsepos3, not horsepos2, and hides dots 2 and 3 together.
		Host.Tap(d[1]);
		Assert.Equal("horsepos3", a.state);
		Assert.False(d[1].activeSelf || d[2].activeSelf);
		v.SendMessage("pos3");
		v.transform.position = new Vector3(-0.5331f, -2.7641f);
		Host.Tap(d[3]);
		Assert.Equal("horsepos4", a.state);
		Assert.False(d[3].activeSelf);
		Host.Tap(F("next"));
		Assert.Equal("Sel", Host.Scene);
	}
}
