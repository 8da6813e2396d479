/*
 * Drives the four cow scenes, Cow, CowCleaning, CowMilk and CowPlough. Each test builds the named
 * objects its scene looks up, then advances time with Host.Run or Host.Step, taps and drags
 * through Host, and asserts positions, scales, alpha, sounds and the next scene. Open<T> comes
 * first in each test, because it calls Begin and creates the scene component, the ok button and
 * the shared props. Scene-specific objects are added after it, and Ok then closes the intro popup
 * before play starts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Stage;

public class CowTests
{
	/// <summary>
	/// GameObject.Find returns null when no active object has the name, so Assert.Null(F("next"))
	/// checks that the next button has not appeared yet.
	/// </summary>
	static GameObject F(string n) => GameObject.Find(n);
	static SpriteRenderer R(string n) => F(n).GetComponent<SpriteRenderer>();
	static bool Sounds(string n) => F(n).GetComponent<AudioSource>().isPlaying;

	/// <summary>
	/// Begin is called before Scene&lt;T&gt; creates the component. The ok button sends tapOk to
	/// the scene's own object, and the popup starts at scale zero so that its growth to 1 can be
	/// asserted. The caller's props are added before the common ones.
	/// </summary>
	static T Open<T>(params string[] props) where T : MonoBehaviour
	{
		Begin();
		T c = Scene<T>();
		Button("ok", 0, 4, c.gameObject, "tapOk");
		Prop("popup").transform.localScale = Vector3.zero;
		Props(props);
		Props("stars", "task", "hit1", "hit2", "hit3", "hit4");
		return c;
	}

	/// <summary>
	/// Waits one second before tapping ok, then 1.1 seconds more, after which the watering test
	/// expects the popup back at scale 0.
	/// </summary>
	static void Ok()
	{
		Host.Run(1);
		Host.Tap(F("ok"));
		Host.Run(1.1f);
	}

	[Fact]
	public void WateringGrowsThreePlantsThenTheCowEatsTwo()
	{
		Cow c = Open<Cow>("water", "watersound", "cow", "CowMoves", "Mouth Open", "Mouth Close");
		GameObject can = Prop("watercan", -9, 1);
		// Plants sit at x = 2.5i - 3.5, giving -1, 1.5 and 4. Each starts at scale zero with its
		// button disabled, and passes i to tapPlant.
		for (int i = 1; i < 4; i++)
		{
			GameObject p = Button("plant_" + i, 2.5f * i - 3.5f, -2, c.gameObject, "tapPlant", i);
			p.GetComponent<tk2dButton>().enabled = false;
			p.transform.localScale = Vector3.zero;
			Clear(Prop("arrow" + i));
		}
		Host.Run(1);
		Assert.Equal(1, F("popup").transform.localScale.x, 2);
		Ok();
		Assert.Equal(0, F("popup").transform.localScale.x, 2);
		Host.Run(1);
		for (int i = 1; i < 4; i++)
		{
			Host.Drag(can, F("plant_" + i).transform.position);
			Assert.True(Plays("water") && Sounds("watersound"));
			Host.Run(5);
			Assert.Equal(1, F("plant_" + i).transform.localScale.x, 2);
			Assert.False(Plays("water") || Sounds("watersound"));
			// After each watering the can is expected at x -3.52, not at its starting x of -9.
			Assert.Equal(-3.52f, can.transform.position.x, 2);
		}
		Host.Run(5);
		Assert.Equal(0, R("watercan").color.a, 2);
		// Only plants 2 and 3 are eaten. The cow is expected at x -1.9 before the first and at
		// 1.34 before the second, and next must stay absent until the last plant has faded.
		for (int i = 2; i < 4; i++)
		{
			Assert.Equal(i == 2 ? -1.9f : 1.34f, F("CowMoves").transform.position.x, 2);
			Assert.Equal(1, R("arrow" + i).color.a);
			Assert.Null(F("next"));
			Host.Tap(F("plant_" + i));
			Host.Run(8);
			Assert.True(R("plant_" + i).color.a <= 0);
		}
		Assert.True(Plays("stars"));
		Host.Tap(F("next"));
		Assert.Equal("CowCleaning", Host.Scene);
		// After the scene change, a new Cow component is built only to check that Escape leads to
		// Sel after one frame.
		Scenes.Camera();
		Prop("popup");
		Scene<Cow>();
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.Equal("Sel", Host.Scene);
	}

	[Fact]
	public void CleaningFillsTheBasketThenBrushesAndHosesTheCow()
	{
		CowCleaning c = Open<CowCleaning>();
		GameObject basket = Box("basket", 8, -1.87f);
		Vector3 dirt = Box("dirt", 0, 2).transform.position;
		// Waste items line up at x = 1.1i - 6, from -6 to 0.6. The basket must stay at x 3.18
		// while it fills, and each dropped item becomes its child.
		for (int i = 0; i < 7; i++)
			c.wasteItems.Add(Prop("waste" + i, 1.1f * i - 6, -4));
		GameObject brush = Prop("Brush", -9, -2), pipe = Prop("waterpipe", -9, -2.4f);
		Ok();
		Host.Run(1);
		foreach (GameObject w in c.wasteItems)
		{
			Assert.Equal(3.18f, basket.transform.position.x, 2);
			Host.Drag(w, basket.transform.position);
			Assert.Same(basket.transform, w.transform.parent);
		}
		Host.Run(2.5f);
		Assert.Equal(6, basket.transform.position.x, 2);
		Host.Drag(brush, dirt);
		Host.Run(2);
		Assert.Equal(-6, brush.transform.position.x, 2);
		Assert.Null(F("next"));
		Host.Drag(pipe, dirt);
		Host.Run(1.5f);
		Assert.Equal(-7, pipe.transform.position.x, 2);
		Assert.True(Plays("stars"));
		Host.Tap(F("next"));
		Assert.Equal("CowMilk", Host.Scene);
	}

	[Fact]
	public void MilkingRaisesTheMilkUntilFullAndCheersOnce()
	{
		CowMilk m = Open<CowMilk>("milkmask");
		Transform mask = F("milkmask").transform;
		mask.localPosition = new Vector3(0, -2.67f);
		for (int i = 1; i < 5; i++)
		{
			Prop("milking" + i);
			Prop("Button" + i).AddComponent<Button>().interactable = false;
		}
		Box("teat", -3, 0).AddComponent<milk>();
		Ok();
		Assert.True(F("Button4").GetComponent<Button>().interactable);
		Host.Tap(F("teat"));
		Assert.Equal(0.9f, F("teat").transform.localScale.x, 3);
		for (int i = 1; i < 5; i++)
		{
			if (i == 4)
				F("stars").GetComponent<ParticleSystem>().Stop();
			m.SendMessage("tapToMilk", i);
			Host.Run(0.3f);
			Assert.True(Plays("milking" + i));
			m.SendMessage("tapUp", i);
			Host.Run(1.5f);
			// Only the first two pulls raise the milk mask by 0.05: it reads -2.62 after pull 1,
			// then -2.57 after pulls 2, 3 and 4.
			Assert.Equal(-2.67f + 0.05f * System.Math.Min(i, 2), mask.localPosition.y, 3);
			// Next appears from pull 3 on, and stars play only after pull 3. Stars are stopped
			// before pull 4, so the check shows that the last pull does not start them again.
			Assert.Equal(i > 2, F("next") != null);
			Assert.Equal(i == 3, Plays("stars"));
		}
		Host.Tap(F("next"));
		Assert.Equal("CowPlough", Host.Scene);
	}

	[Fact]
	public void PloughingTwoRowsThenSowingAndWateringSixSpots()
	{
		CowPlough c = Open<CowPlough>("cowsound", "cow", "seeds", "water", "watersound");
		GameObject bag = Button("bag", -5, 3, c.gameObject, "tapBag"), can = Button("watercan", -9, 1, c.gameObject, "tapWaterCan");
		bag.transform.localScale = Vector3.zero;
		foreach (GameObject t in new[] { bag, can })
			t.GetComponent<tk2dButton>().enabled = false;
		Clear(Box("field1", 2, 3));
		Clear(Prop("field2"));
		Clear(Prop("arrow (1)"));
		GameObject cow = Prop("CowMoves", -9, -0.17f);
		Box("ploughCol", 0, -0.6f, cow);
		for (int i = 1; i < 7; i++)
		{
			// Holes lie at x = 2*(i % 3) - 1, so holes 1 to 3 sit at x 1, 3 and -1 with y -0.77,
			// and holes 4 to 6 repeat those x values at y -2.06.
			GameObject h = Clear(Box("hole" + i, 2 * (i % 3) - 1, i < 4 ? -0.77f : -2.06f));
			h.tag = "holes";
			h.AddComponent<plough_col>();
			Prop("dust", 0, 0, h);
			h.transform.localScale = Vector3.zero;
			Prop("seed" + i).transform.localScale = Vector3.zero;
			Prop("plant" + i).transform.localScale = Vector3.zero;
		}
		Host.Step();
		Assert.True(Sounds("cowsound"));
		Ok();
		Host.Run(3);
		Assert.Equal(1, R("field1").color.a);
		Assert.Equal(1, R("arrow (1)").color.a);
		// Field2's alpha must be 0 before the first drag and 1 before the second. The first target
		// is the cow's current y plus 0.65, while the second keeps its y.
		for (int r = 0; r < 2; r++)
		{
			Assert.Equal(r, R("field2").color.a);
			// The first row is dragged half-way up, off its row.
			Host.Drag(cow, new Vector3(0, cow.transform.position.y + 0.65f * (1 - r)));
			Host.Run(5);
		}
		for (int i = 1; i < 7; i++)
		{
			Assert.Equal(1, R("hole" + i).color.a, 2);
			Assert.True(F("hole" + i).transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
		}
		// The seed bag and then the water can are each dropped on field1 and tapped six times, 5.5
		// seconds apart. This brings seed i and then plant i to scale 1 before the tool fades.
		foreach (GameObject t in new[] { bag, can })
		{
			Host.Drag(t, F("field1").transform.position);
			Host.Run(1.5f);
			for (int i = 1; i < 7; i++)
			{
				Host.Tap(t);
				Host.Run(5.5f);
				Assert.Equal(1, F((t == bag ? "seed" : "plant") + i).transform.localScale.x, 2);
			}
			Host.Run(2);
			Assert.Equal(0, t.GetComponent<SpriteRenderer>().color.a, 2);
		}
		Assert.Equal(0, R("seed6").color.a, 2);
		Assert.Equal(1, F("hole6").transform.localScale.x, 2);
		Assert.StartsWith("playAd", Vungle.Calls[^1]);
		Assert.True(Plays("stars"));
		Host.Tap(F("next"));
		Assert.Equal("Sel", Host.Scene);
	}
}
