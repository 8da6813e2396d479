// The tests' shared helper: builds a scene's named objects on the engine stand-in (the host's part).
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Stage
{
	/// <summary>A fresh stand-in with a main camera and a SoundManager holding one cheer and one random sound.</summary>
	public static SoundManager Begin()
	{
		Host.Reset();
		Scenes.Camera();
		SoundManager sounds = new GameObject("SoundManager").AddComponent<SoundManager>();
		sounds.effectSource = new GameObject("effects", typeof(AudioSource)).GetComponent<AudioSource>();
		sounds.loopSource = new GameObject("loop", typeof(AudioSource)).GetComponent<AudioSource>();
		sounds.arrayOfCheerUps = new[] { AudioClip.Create("cheer", 1, 1, 44100, false) };
		sounds.arrayRandomSounds = new[] { AudioClip.Create("random", 1, 1, 44100, false) };
		return sounds;
	}

	/// <summary>The scene's controller, named after its class, with its next button (hidden) wired to next.</summary>
	public static T Scene<T>() where T : MonoBehaviour
	{
		GameObject controller = new GameObject(typeof(T).Name);
		T scene = controller.AddComponent<T>();
		FieldInfo next = typeof(T).GetField("nextButton");
		if (next != null)
		{
			GameObject button = Button("next", 6, -3.5f, controller, "next");
			button.SetActive(false);
			next.SetValue(scene, button);
		}
		return scene;
	}

	/// <summary>A named object at local (x, y) with a sprite, a sound, particles and an animator.</summary>
	public static GameObject Prop(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		GameObject prop = Parts(new GameObject(name));
		prop.transform.parent = parent ? parent.transform : null;
		prop.transform.localPosition = new Vector3(x, y, 0);
		return prop;
	}

	public static void Props(params string[] names)
	{
		foreach (string name in names)
			Prop(name);
	}

	/// <summary>A prop with a collider, to be tapped, dragged or touched.</summary>
	public static GameObject Box(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		GameObject box = Prop(name, x, y, parent);
		box.AddComponent<BoxCollider>();
		return box;
	}

	/// <summary>A prop that is a button sending its message, with the parameter, to the target.</summary>
	public static GameObject Button(string name, float x, float y, GameObject target, string message, int parameter = 0) =>
		Parts(Scenes.Button(name, x, y, target, message, parameter));

	/// <summary>Makes the object's sprite transparent, so that a later check of it being lit means something.</summary>
	public static GameObject Clear(GameObject gameObject)
	{
		gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		return gameObject;
	}

	/// <summary>Whether the named object's particles are playing.</summary>
	public static bool Plays(string name) => GameObject.Find(name).GetComponent<ParticleSystem>().isPlaying;

	static GameObject Parts(GameObject gameObject)
	{
		foreach (System.Type part in new[] { typeof(SpriteRenderer), typeof(AudioSource), typeof(ParticleSystem), typeof(Animator) })
			gameObject.AddComponent(part);
		return gameObject;
	}
}
