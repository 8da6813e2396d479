/*
 * Four xUnit tests drive the chicken scenes through a frame-stepped host: each builds the scene's
 * objects with the Stage helpers, feeds in simulated drags, taps, keys and elapsed time, then
 * checks positions, sprites, sounds and which scene is loaded. Tapping "next" is asserted to chain
 * the scenes: cleaning to ChickenFeed, feeding to ChickenMove, moving to ChickenEgg, and eggs back
 * to Sel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Stage;

public class ChickenTests
{
	/// <summary>
	/// Steps one frame at a time until the condition holds. The cap of 1000 steps ends the loop if
	/// the condition never becomes true, so the test fails at its next assertion instead of
	/// hanging.
	/// </summary>
	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 1000 && !done(); i++)
			Host.Step();
	}

	/// <summary>
	/// The "legs" prop is created as the only child of each hen, so child 0 is where that hen's
	/// Animator is found.
	/// </summary>
	static Animator Legs(GameObject hen) => hen.transform.GetChild(0).GetComponent<Animator>();

	/// <summary>
	/// Builds the cleaning scene. Waste sits at x = 2i - 6, so i = 0..5 gives -6 to 4. Dirt patches
	/// dirt1 to dirt3 are at x -2, 0 and 2, and poops at -1, 1 and 3, each with its collider turned
	/// off.
	/// </summary>
	static ChickenArea Coop()
	{
		Begin();
		ChickenArea a = Scene<ChickenArea>();
		// The Canvas image is expected to show this texture, and the test checks that it is the
		// same object.
		GameManager.Instance.texture = new Texture2D(1, 1);
		new GameObject("Canvas", typeof(RawImage), typeof(ShowImage));
		Box("basket", 7, -1.87f);
		for (int i = 0; i < 6; i++)
			a.wasteItems.Add(Box("waste" + i, 2 * i - 6, 3.5f));
		Box("Brush", -9, -2.18f);
		Box("DirtBrush", -9, -2.18f);
		// The picker is made under the Shovel, and its child count later records how many poops
		// were scooped.
		Box("picker", 0, -0.6f, Box("Shovel", -9, -0.79f));
		Props("alldirt", "rub", "stars");
		Box("dirt", 0, 2);
		for (int i = 1; i < 4; i++)
		{
			Box("dirt" + i, 2 * i - 4, -2.18f);
			GameObject p = Box("poop" + i, 2 * i - 3, -0.9f);
			p.tag = "poop";
			p.AddComponent<poop_col>();
			p.GetComponent<BoxCollider>().enabled = false;
		}
		return a;
	}

	[Fact]
	public void CoopCleaningTakesWasteDirtAndPoopsAway()
	{
		Coop();
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.Equal("Sel", Host.Scene);
		// Coop is called a second time for a fresh scene to clean, because the Escape press left
		// the first one for Sel.
		ChickenArea a = Coop();
		Host.Run(1.1f);
		RawImage img = GameObject.Find("Canvas").GetComponent<RawImage>();
		Assert.True(img.enabled);
		Assert.Same(GameManager.Instance.texture, img.texture);
		GameObject basket = GameObject.Find("basket"), brush = GameObject.Find("Brush"), db = GameObject.Find("DirtBrush"), sh = GameObject.Find("Shovel");
		foreach (GameObject w in a.wasteItems)
			Host.Drag(w, basket.transform.position);
		Assert.Equal(6, basket.transform.childCount);
		Host.Run(2.5f);
		Assert.Equal(6, basket.transform.position.x, 2);
		Host.Drag(brush, new Vector3(0, 2));
		Host.Run(1.5f);
		Assert.Equal(-6, brush.transform.position.x, 2);
		AudioSource rub = GameObject.Find("rub").GetComponent<AudioSource>();
		Host.Drag(db, new Vector3(-1.5f, -2.18f));
		// The rub sound plays during a scrub over dirt and stops once the dragging ends.
		Assert.True(rub.isPlaying);
		Host.Drag(db, new Vector3(3, -2.18f));
		Assert.False(rub.isPlaying);
		Host.Run(1.5f);
		// dirt3 at x 2 was crossed on the way to x 3, and 1.5 seconds later it has faded to fully
		// transparent.
		Assert.Equal(0, GameObject.Find("dirt3").GetComponent<SpriteRenderer>().color.a);
		Host.Drag(db, Vector3.zero);
		Assert.Equal(-8, db.transform.position.x, 2);
		// The drag from x -9 to 3.5 passes all three poops at -1, 1 and 3, so the picker ends up
		// holding 3.
		Host.Drag(sh, new Vector3(3.5f, -0.79f));
		Assert.Equal(3, GameObject.Find("picker").transform.childCount);
		Host.Run(1.3f);
		Assert.Equal(-8, sh.transform.position.x, 2);
		Assert.Equal("cheer", SoundManager.instance.effectSource.oneShot.name);
		Assert.True(Plays("stars"));
		Host.Tap(GameObject.Find("next"));
		Assert.Equal("ChickenFeed", Host.Scene);
	}

	[Fact]
	public void FeedingWalksTheHensUntilTheyEat()
	{
		Begin();
		ChickenFeed f = Scene<ChickenFeed>();
		GameObject[] h = new GameObject[4];
		// Each hen is placed at y -1.1 and gets a "legs" child that Legs reads.
		for (int i = 0; i < 4; i++)
			Prop("legs", 0, 0, h[i] = Prop("Hen" + (i + 1), 0, -1.1f));
		(f.hen1, f.hen2, f.hen3, f.hen4) = (h[0], h[1], h[2], h[3]);
		f.allgrains = Prop("allgrains");
		f.grain = Prop("grain", 0, 1);
		// The grain is registered as a prefab so the feed button can clone it into "grain(Clone)".
		Host.Prefab(f.grain);
		SpriteRenderer arrow = Prop("arrow").GetComponent<SpriteRenderer>();
		arrow.color = new Color(1, 1, 1, 0);
		Prop("popup").transform.localScale = Vector3.zero;
		Button("ok", 0, -3.5f, f.gameObject, "tapOk");
		Button("feed", -6, -3.5f, f.gameObject, "instantiateGrain");
		Host.Run(10);
		for (int i = 0; i < 4; i++)
		{
			// After 10 seconds every hen is flipped to face left and its legs play that hen's foot
			// state.
			Assert.Equal(-1, h[i].transform.localScale.x);
			Assert.Equal($"hen{i + 1}foot", Legs(h[i]).state);
		}
		Host.Tap(GameObject.Find("ok"));
		Host.Run(1);
		Assert.Equal(1, arrow.color.a);
		Host.Tap(GameObject.Find("feed"));
		Assert.NotNull(GameObject.Find("grain(Clone)"));
		f.SendMessage("eatAll");
		Vector3 p = h[0].transform.position;
		Host.Run(1);
		// After eatAll, the first hen no longer moves, the fourth plays its neck animation and the
		// grain pile is removed.
		Assert.Equal(p, h[0].transform.position);
		Assert.Equal("hen4withneckanim", Legs(h[3]).state);
		Assert.Null(GameObject.Find("allgrains"));
		Host.Tap(GameObject.Find("next"));
		Assert.Equal("ChickenMove", Host.Scene);
	}

	[Fact]
	public void HensDraggedOntoTheSlotsSitThere()
	{
		SoundManager s = Begin();
		ChickenMove m = Scene<ChickenMove>();
		GameObject[] h = new GameObject[4], slot = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Hens stand at x -3, 0, 3 and 6, and slots sit at x -4.5, -1.5, 1.5 and 4.5 at height
			// 2.5.
			h[i] = Prop("Hen" + (i + 1), 3 * i - 3, -1.1f);
			h[i].tag = "chicken";
			h[i].AddComponent<hen_drag>();
			h[i].GetComponent<BoxCollider>().enabled = false;
			Prop("legs", 0, 0, h[i]);
			slot[i] = Box("slot" + i, 3 * i - 4.5f, 2.5f);
			slot[i].tag = "pos";
			slot[i].AddComponent<henplace_col>();
			Prop("picture", 0, 0, slot[i]);
		}
		(m.hen1, m.hen2, m.hen3, m.hen4) = (h[0], h[1], h[2], h[3]);
		Props("allchicks", "arrow", "task", "popup");
		Button("ok", 0, -3.5f, m.gameObject, "tapOk");
		Host.Run(1);
		Host.Tap(GameObject.Find("ok"));
		Host.Run(1);
		Transform t = h[0].transform;
		Host.Drag(h[0], new Vector3(t.position.x, 0.5f));
		// A hen dropped away from any slot goes back to its walking height and keeps moving along
		// x.
		Assert.Equal(-1.1f, t.position.y);
		float x = t.position.x;
		Host.Run(0.5f);
		Assert.NotEqual(x, t.position.x);
		for (int i = 0; i < 4; i++)
		{
			Host.Drag(h[i], slot[i].transform.position);
			Assert.Equal(slot[i].transform.position, h[i].transform.position);
			// A hen dropped on a slot snaps to it and is deactivated, and the slot's picture shows
			// that hen's sprite.
			Assert.False(h[i].activeSelf);
			Assert.Equal("Hen_" + (i + 1), slot[i].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		}
		Assert.Equal(4, GameObject.Find("allchicks").transform.childCount);
		Assert.True(Plays("task"));
		Assert.Equal("cheer", s.effectSource.oneShot.name);
		Host.Tap(GameObject.Find("next"));
		Assert.Equal("ChickenEgg", Host.Scene);
	}

	[Fact]
	public void EggsCaughtFillTheBarAndDroppedOnesBreak()
	{
		Begin();
		// A fixed seed makes the egg spawning, and so the timings checked below, repeat on every
		// run.
		UnityEngine.Random.InitState(4);
		ChickenEgg e = Scene<ChickenEgg>();
		GameObject mover = Prop("mover", 0, 6), basket = Prop("basket", 0, 0, mover), egg = Prop("egg"), splash = Prop("splash");
		mover.AddComponent<BoxCollider2D>().enabled = false;
		mover.AddComponent<basketMover>().enabled = false;
		basket.AddComponent<BoxCollider2D>();
		Prop("surface", 0, -4.5f).AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
		SpriteRenderer bar = Prop("bar", 0, 0, Prop("barbg", -9, 0.28f)).GetComponent<SpriteRenderer>();
		bar.size = new Vector2(3.2f, 0.25f);
		Props("crack", "stars", "hit1", "hit2", "hit3", "hit4");
		Prop("popup").transform.localScale = Vector3.zero;
		Button("ok", -5, 3, e.gameObject, "tapOk");
		egg.tag = "eggs";
		egg.AddComponent<eggBreaks>().splashPrefab = splash;
		egg.AddComponent<Rigidbody2D>();
		egg.AddComponent<CircleCollider2D>();
		Host.Prefab(egg);
		Host.Prefab(splash);
		eggSpawner sp = e.eggInstantiate = new GameObject("spawner").AddComponent<eggSpawner>();
		sp.eggPrefab = new[] { egg };
		sp.spawnPoints = new[] { Prop("point", 0, 4.5f).transform };
		Host.Run(3);
		// Within 3 seconds the mover falls from y 6 to -2.37, the bar background slides in from x
		// -9, and the popup opens.
		Assert.Equal(-2.37f, mover.transform.position.y, 3);
		Assert.Equal(-4.31f, GameObject.Find("barbg").transform.position.x, 3);
		Assert.Equal(1, GameObject.Find("popup").transform.localScale.x, 3);
		Host.Tap(GameObject.Find("ok"));
		Host.Run(1);
		// The only spawn point is at x 0, so parking the basket at x 5 makes the next egg miss,
		// hit the surface and crack.
		Host.Drag(mover, new Vector3(5, -2.37f));
		Assert.Equal(5, mover.transform.position.x, 2);
		AudioSource crack = GameObject.Find("crack").GetComponent<AudioSource>();
		Until(() => crack.isPlaying);
		Host.Run(0.5f);
		// The splash is checked while it is partly faded.
		Assert.InRange(GameObject.Find("splash(Clone)").GetComponent<SpriteRenderer>().color.a, 0.01f, 0.9f);
		Assert.Equal(0, basket.transform.childCount);
		// The basket is held through the last catch.
		Host.PointerDown(Camera.main.WorldToScreenPoint(mover.transform.position));
		Host.Step();
		Host.PointerMove(Camera.main.WorldToScreenPoint(new Vector3(0.3f, -2.37f)));
		Until(() => basket.transform.childCount > 0);
		// A catch widens the bar from 3.2 to 3.25.
		Assert.Equal(3.25f, bar.size.x, 3);
		Until(() => e.nextButton.activeSelf);
		Host.PointerUp();
		Assert.Equal(3.22f, bar.size.x, 3);
		Assert.Equal(-2.371f, mover.transform.position.y, 3);
		Transform caught = basket.transform.GetChild(0);
		Vector3 p = caught.position;
		GameObject last = sp.spawnedFruit;
		Host.Drag(mover, new Vector3(4, -2.37f));
		Host.Run(3);
		// Once the bar is full, a drag no longer holds the mover away: it returns to x 0 with its
		// caught egg fixed in place, and no further egg is spawned.
		Assert.Equal(0, mover.transform.position.x);
		Assert.Equal(p, caught.position);
		Assert.Same(last, sp.spawnedFruit);
		// An egg still falling when the bar fills lands in the parked basket.
		GameObject late = UnityEngine.Object.Instantiate(egg, new Vector3(0, 0), Quaternion.identity);
		Host.Run(1);
		Assert.Same(basket.transform, late.transform.parent);
		Assert.Contains(Vungle.Calls, c => c.StartsWith("playAd"));
		Assert.True(Plays("stars"));
		Host.Tap(GameObject.Find("next"));
		Assert.Equal("Sel", Host.Scene);
	}
}
