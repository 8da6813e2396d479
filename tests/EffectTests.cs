/*
 * Checks the small movement and input components one at a time. Each test calls Begin, places bare
 * GameObjects at known points with At, adds a component, advances frames with Host.Step or seconds
 * with Host.Run, and compares results with Near to two decimals. Pointer calls are given screen
 * positions, so world points pass through S, which projects them with Camera.main.
 */
using UnityEngine;
using Xunit;
using static Stage;

public class EffectTests
{
	static GameObject At(string name, float x, float y, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static Vector3 S(float x, float y) => Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));

	static void Near(float x, float y, float z, Vector3 v)
	{
		Assert.Equal(x, v.x, 2);
		Assert.Equal(y, v.y, 2);
		Assert.Equal(z, v.z, 2);
	}

	/// <summary>
	/// After 26 frames the down arrow is at y 1.8 with z 0, the left arrow at x -0.8 and the button
	/// at scale 1.1. 25 frames later all are back at their starting values, and the same checks
	/// hold again after a further 20.5 seconds.
	/// </summary>
	[Fact]
	public void ArrowsBobAndButtonsSwellElasticallyForever()
	{
		Begin();
		Transform d = At("d", 1, 2, 1).transform, l = At("l", -1, 2).transform, s = At("s", 3, 0).transform;
		d.gameObject.AddComponent<DownArrowEffect>();
		l.gameObject.AddComponent<LeftArrowEffect>();
		s.gameObject.AddComponent<ScaleBtnEffect>();
		Host.Step(5);
		Assert.True(s.localScale.x > 1.12f);
		Host.Step(21);
		for (int i = 0; i < 2; i++)
		{
			Near(1, 1.8f, 0, d.position);
			Near(-0.8f, 2, 0, l.position);
			Near(1.1f, 1.1f, 1, s.localScale);
			Host.Step(25);
			Near(1, 2, 1, d.position);
			Near(-1, 2, 0, l.position);
			Near(1, 1, 1, s.localScale);
			Host.Run(20.5f);
		}
	}

	/// <summary>
	/// Euler angles read back between 0 and 360. Rotation reads 5 after one frame, 345 after 51
	/// frames and 225 after 24 seconds more, while LoopRotate reads 315 at both later checks.
	/// </summary>
	[Fact]
	public void LoopRotateStartsOverAndRotationSpinsOnFromItsTilt()
	{
		Begin();
		Transform loop = At("loop", 0, 0).transform, rot = At("rot", 2, 0).transform;
		loop.gameObject.AddComponent<LoopRotate>();
		rot.gameObject.AddComponent<Rotation>();
		Host.Step();
		Assert.Equal(5, rot.eulerAngles.z, 1);
		Host.Step(50);
		Assert.Equal(315, loop.eulerAngles.z, 1);
		Assert.Equal(345, rot.eulerAngles.z, 1);
		Host.Run(24);
		Assert.Equal(315, loop.eulerAngles.z, 0);
		Assert.Equal(225, rot.eulerAngles.z, 1);
	}

	[Fact]
	public void ScrollerMovesLeftAndFollowerKeepsItsOffset()
	{
		Begin();
		GameObject s = At("s", 1, 1);
		s.AddComponent<ScrollScript>();
		Follow f = At("f", 0, 0).AddComponent<Follow>();
		f.target = s.transform;
		f.offset = new Vector3(0, 2, 1);
		// One second moves the scroller from x 1 to -2. The follower ends at the target plus its
		// offset: (-2, 1, 0) + (0, 2, 1) = (-2, 3, 1).
		Host.Run(1);
		Near(-2, 1, 0, s.transform.position);
		Near(-2, 3, 1, f.transform.position);
	}

	[Fact]
	public void ParallaxStripWrapsWithTheCameraXAndFollowsItsY()
	{
		Begin();
		SpriteCycleParallax p = new GameObject("bg").AddComponent<SpriteCycleParallax>();
		p.factor = new Vector2(0.5f, 0.2f);
		SpriteCycle c = p.GetComponent<SpriteCycle>();
		foreach (float w in new[] { 2f, 3f })
		{
			SpriteRenderer r = new GameObject("s", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
			r.sprite = new Sprite { bounds = new Bounds { size = new Vector3(w, 1, 0) } };
			r.transform.parent = p.transform;
			c.spriteRenderers.Add(r);
		}
		Transform cam = Camera.main.transform, a = c.spriteRenderers[0].transform, b = c.spriteRenderers[1].transform;
		// The expected x values fit the camera x times 0.5, wrapped into the strip width 2 + 3 =
		// 5, with the second sprite 2 further on. Camera x 7 gives 3.5, and 5.5 wrapped to 0.5.
		// Camera x -14 gives -7 wrapped to 3, and 5 wrapped to 0. The strip's y is the camera y
		// times 0.2.
		foreach ((float x, float y, float ax, float bx) in new[] { (2f, 0f, 1f, 3f), (7f, 5f, 3.5f, 0.5f), (-14f, -5f, 3f, 0f) })
		{
			cam.position = new Vector3(x, y, -10);
			Host.Step();
			Assert.Equal(ax, a.localPosition.x, 3);
			Assert.Equal(bx, b.localPosition.x, 3);
			Assert.Equal(y * 0.2f, p.transform.position.y, 3);
		}
	}

	[Fact]
	public void EyeLensLooksTowardThePointerWithinATenth()
	{
		Begin();
		Transform lens = At("lens", 1, 1).transform;
		lens.gameObject.AddComponent<Eye>();
		// With the pointer 5 units to the right, the lens moves 0.1 toward it. With the pointer
		// back on its start, the lens stays at (1, 1).
		foreach ((float x, float y, float ex, float ey) in new[] { (6f, 1f, 1.1f, 1f), (1f, 1f, 1f, 1f) })
		{
			Host.PointerMove(S(x, y));
			Host.Step(3);
			Near(ex, ey, 0, lens.position);
		}
	}

	[Fact]
	public void CharacterFacesTheAxisDirectionAndAnimatesItsSize()
	{
		Begin();
		GameObject c = new GameObject("c", typeof(Animator), typeof(CharacterMotion));
		// An axis of 0 keeps the previous case's facing of 180, and in each case Forward is
		// expected to equal the absolute axis value.
		foreach ((float axis, float y) in new[] { (-0.5f, 180f), (0f, 180f), (1f, 0f) })
		{
			Host.SetAxis("Horizontal", axis);
			Host.Step();
			Assert.Equal(y, c.transform.localEulerAngles.y, 1);
			Assert.Equal(System.Math.Abs(axis), c.GetComponent<Animator>().GetFloat("Forward"));
		}
	}

	[Fact]
	public void SpidersGoBackAndForthFourSecondsEachWay()
	{
		Begin();
		Transform a = At("a", 3.86f, 1.33f).transform, b = At("b", -0.66f, 1.52f).transform;
		a.gameObject.AddComponent<spider1move>();
		b.gameObject.AddComponent<spider2move>();
		// Every two seconds spider a moves down 0.2 and spider b moves right 0.72, for four
		// seconds, then both return over the next four. Positions therefore repeat every eight
		// seconds, and the loop checks two cycles.
		Host.Run(2);
		Near(3.86f, 1.13f, 0, a.position);
		Near(0.06f, 1.52f, 0, b.position);
		for (int i = 0; i < 2; i++)
		{
			Host.Run(2);
			Near(3.86f, 0.93f, 0, a.position);
			Near(0.78f, 1.52f, 0, b.position);
			Host.Run(4);
			Near(3.86f, 1.33f, 0, a.position);
			Near(-0.66f, 1.52f, 0, b.position);
			Host.Run(2);
		}
	}

	[Fact]
	public void DragMovesTheObjectWithItsGrabOffsetAndFiresItsEvents()
	{
		Begin();
		Drag d = At("d", 1, 1, 2).AddComponent<Drag>();
		int n = 0;
		d.ActionDownEvent += () => n += 1;
		d.ActionMoveEvent += () => n += 10;
		d.ActionUpEvent += () => n += 100;
		// The press lands 0.2 right of and 0.1 above the object. Moving the pointer to (3.2, -1.9)
		// places the object at (3, -2), keeping that offset, with z going from 2 to 0. The counter
		// shows down and move firing once each (1 + 10), then up once (+100).
		Host.PointerDown(S(1.2f, 1.1f));
		Host.Step();
		Host.PointerMove(S(3.2f, -1.9f));
		Host.Step();
		Near(3, -2, 0, d.transform.position);
		Assert.Equal(11, n);
		Host.PointerUp();
		Host.Step();
		Assert.Equal(111, n);
	}

	[Fact]
	public void DragRotationTurnsOnlyCounterClockwiseAndReleaseStopsTheWallSound()
	{
		Begin();
		AudioSource wall = new GameObject("WallSound", typeof(AudioSource)).GetComponent<AudioSource>();
		wall.Play();
		Transform t = At("wheel", 2, 1).AddComponent<DragRotation>().transform;
		// Pressing right of the centre (2, 1) sets the 0 reference. Moving above the centre turns
		// the wheel to 90, and moving back to the right leaves it at 90.
		Host.PointerDown(S(2.4f, 1));
		Host.Step();
		foreach ((float x, float y) in new[] { (2f, 3f), (4f, 1f) })
		{
			Host.PointerMove(S(x, y));
			Host.Step();
			Assert.Equal(90, t.eulerAngles.z, 1);
		}
		Assert.True(wall.isPlaying);
		Host.PointerUp();
		Host.Step();
		Assert.False(wall.isPlaying);
	}
}
