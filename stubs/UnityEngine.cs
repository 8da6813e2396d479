// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// types and members that the game's scripts call, kept plain, and the host-facing class Host through
// which the example and the tests play the engine's part (frames, pointer, keys, scenes). Nothing is
// drawn; positions, colours, sounds and animator states are kept so that they can be read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
		public static Vector3 ClampMagnitude(Vector3 v, float max) => v.magnitude > max ? v * (max / v.magnitude) : v;
	}

	/// <summary>A rotation; Euler angles apply about z, then x, then y, as in Unity.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion Euler(float x, float y, float z)
		{
			float hx = x * Mathf.Deg2Rad / 2, hy = y * Mathf.Deg2Rad / 2, hz = z * Mathf.Deg2Rad / 2;
			return new Quaternion(0, MathF.Sin(hy), 0, MathF.Cos(hy)) * new Quaternion(MathF.Sin(hx), 0, 0, MathF.Cos(hx))
				* new Quaternion(0, 0, MathF.Sin(hz), MathF.Cos(hz));
		}

		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public Vector3 eulerAngles
		{
			get
			{
				float sx = Math.Clamp(2 * (w * x - y * z), -1f, 1f);
				return new Vector3(Mathf.Repeat(MathF.Asin(sx) * Mathf.Rad2Deg, 360),
					Mathf.Repeat(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y)) * Mathf.Rad2Deg, 360),
					Mathf.Repeat(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z)) * Mathf.Rad2Deg, 360));
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color green => new Color(0, 1, 0, 1);
		public static Color LerpUnclamped(Color x, Color y, float t) =>
			new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
		public static float Abs(float f) => MathF.Abs(f);
		public static float Min(float a, float b) => MathF.Min(a, b);
		public static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;

		public static float DeltaAngle(float current, float target)
		{
			float delta = Repeat(target - current, 360);
			return delta > 180 ? delta - 360 : delta;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) => random = new System.Random(seed);
		public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
		/// <summary>
		/// The result never equals max here, since NextDouble stays below 1; Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly 0.02 s here, while Unity's deltaTime is the measured length of
		/// the last frame.
		/// </summary>
		public static float deltaTime => Host.DeltaTime;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
		public static Vector3 mousePosition => Host.pointer;
		/// <summary>
		/// An axis that was never set gives 0 here, unlike Unity, which throws for a name not
		/// defined in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float value) ? value : 0;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 1200 by 800 pixels here, while Unity reports the real window
		/// size.
		/// </summary>
		public static int width => 1200;
		public static int height => 800;
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	/// <summary>Editor drawing is not rebuilt: Gizmos draw nothing.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live only in Host's memory, and Host.Reset clears them; Unity keeps them on disk
		/// between runs.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) => Host.prefs.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) => Host.prefs[key] = value;
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability => Host.Reachability;
		/// <summary>
		/// Only a flag is set and the program keeps running, whereas Unity closes the player.
		/// </summary>
		public static void Quit() => Host.QuitRequested = true;

		public static void OpenURL(string url)
		{
			// Nothing is opened here: the address is kept in Host.OpenedUrl and logged, while
			// Unity opens it in the browser.
			Host.OpenedUrl = url;
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Resources
	{
		/// <summary>A sprite named after the path's last part when Resources/&lt;path&gt;.png lies beside the program.</summary>
		public static T Load<T>(string path) where T : Object
		{
			// Any type but Sprite gives null here, and the sprite has no pixels; Unity loads any
			// asset type from its Resources folders.
			if (typeof(T) != typeof(Sprite) || !File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
				return null;
			return (T)(Object)new Sprite { name = Path.GetFileName(path), bounds = new Bounds { size = Vector3.one } };
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class ExecuteInEditMode : Attribute { }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

		/// <summary>Acts at the end of the frame; Destroy(null) does nothing.</summary>
		public static void Destroy(Object obj)
		{
			if (obj)
				Host.pendingDestroys.Add(obj);
		}

		/// <summary>Copies a game object with its children and its components' fields into the scene.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Host.Copy(original as GameObject, null, copies);
			copy.name = original.name + "(Clone)";
			foreach (Component component in copies.Values.OfType<Component>())
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(component) is Object value && copies.TryGetValue(value, out Object mapped))
							field.SetValue(component, mapped);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Awaken(copy);
			return (T)(Object)copy;
		}

		internal Object Clone() => (Object)MemberwiseClone();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, prefab;
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when a tag is set that is not
		/// defined in its tag list.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform { owner = this };
			this.components.Add(transform);
			Host.objects.Add(this);
			foreach (Type type in components)
				AddComponent(type);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && !prefab && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>Finds active objects only.</summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SetActive(bool value)
		{
			// OnEnable and OnDisable are never sent here, unlike Unity, which sends them when an
			// object is activated or deactivated; only Awake follows.
			active = value;
			if (activeInHierarchy)
				Host.Awaken(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>Adds the [RequireComponent] types first; Awake runs at once on an active object.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) is null)
					AddComponent(required.type);
			ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			Component component = (Component)(constructor != null ? constructor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type));
			component.owner = this;
			component.enabled = true;
			components.Add(component);
			if (activeInHierarchy)
				Host.Awaken(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		/// <summary>Calls the named method on every behaviour of this object that has one.</summary>
		public void SendMessage(string methodName, object value = null) => Host.Send(this, methodName, value);
	}

	public class Component : Object
	{
		internal GameObject owner;
		public bool enabled { get; set; } = true;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }
		public T GetComponent<T>() => owner.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => owner.SendMessage(methodName, value);
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Nothing is returned here, while Unity's StartCoroutine returns a Coroutine that
		/// StopCoroutine can stop on its own.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public void StopAllCoroutines() => Host.StopCoroutines(this);
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.Now + time));
		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Position, rotation and scale through the parent chain; children in order of parenting.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>Setting it keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 worldPosition = position, worldScale = lossyScale;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				localScale = Divide(worldScale, value is null ? Vector3.one : value.lossyScale);
			}
		}

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles => localRotation.eulerAngles;
		public Vector3 lossyScale => parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
		public Vector3 right => rotation * Vector3.right;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Translate(Vector3 translation) => position = position + rotation * translation;

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform is null ? local : parentTransform.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = parentTransform is null ? point : parentTransform.InverseTransformPoint(point);
			return Divide(Quaternion.Inverse(localRotation) * (local - localPosition), localScale);
		}

		static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
	}

	/// <summary>A collider as the stand-in sees it: a rectangle in x and y, z ignored but for the pointer.</summary>
	internal interface IShape
	{
		bool Is2D { get; }
		Vector3 Centre { get; }
		Vector2 Half { get; }
	}

	public class Collider : Component { }

	public class BoxCollider : Collider, IShape
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
		bool IShape.Is2D => false;
		Vector3 IShape.Centre => transform.TransformPoint(center);
		/// <summary>
		/// The half sizes ignore the object's rotation, so a turned box is tested as if upright,
		/// while Unity's box turns with its object.
		/// </summary>
		Vector2 IShape.Half => new Vector2(MathF.Abs(size.x * transform.lossyScale.x) / 2, MathF.Abs(size.y * transform.lossyScale.y) / 2);
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D, IShape
	{
		public Vector2 size = new Vector2(1, 1);
		bool IShape.Is2D => true;
		Vector3 IShape.Centre => transform.position;
		Vector2 IShape.Half => new Vector2(MathF.Abs(size.x * transform.lossyScale.x) / 2, MathF.Abs(size.y * transform.lossyScale.y) / 2);
	}

	public class CircleCollider2D : Collider2D, IShape
	{
		public float radius = 0.5f;
		bool IShape.Is2D => true;
		Vector3 IShape.Centre => transform.position;
		/// <summary>
		/// A circle is tested as the square around it, so two circles that meet only at those
		/// corners still overlap; Unity tests the round shape.
		/// </summary>
		Vector2 IShape.Half => new Vector2(MathF.Abs(radius * transform.lossyScale.x), MathF.Abs(radius * transform.lossyScale.y));
	}

	/// <summary>A 3D body does nothing here.</summary>
	public class Rigidbody : Component { }

	public enum RigidbodyConstraints2D { None = 0, FreezeAll = 7 }

	/// <summary>Falls under gravity unless frozen.</summary>
	public class Rigidbody2D : Component
	{
		public float gravityScale = 1;
		public RigidbodyConstraints2D constraints;
		internal float fallSpeed;
	}

	public class Sprite : Object
	{
		public Bounds bounds;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored and not kept here, unlike Unity, whose Texture2D reports
		/// them.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class SpriteRenderer : Component
	{
		public int sortingOrder { get; set; }
		public Color color { get; set; } = Color.white;
		public Sprite sprite { get; set; }
		public Vector2 size { get; set; } = new Vector2(1, 1);
	}

	/// <summary>Keeps the state played and the float parameters; no clip is played.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		/// <summary>Host-facing: the state last played, null after Rebind.</summary>
		public string state { get; private set; }
		public void Play(string stateName) => state = stateName;
		public void SetFloat(string parameter, float value) => floats[parameter] = value;
		public float GetFloat(string parameter) => floats.TryGetValue(parameter, out float value) ? value : 0;

		public void Rebind()
		{
			state = null;
			floats.Clear();
		}
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Length, channels, frequency and stream are ignored here, so the clip holds no samples,
		/// unlike Unity's.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name };
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>Host-facing: the clip of the last PlayOneShot.</summary>
		public AudioClip oneShot { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, while in Unity it turns false by itself when a clip
		/// that does not loop ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => oneShot = clip;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// As with AudioSource, isPlaying stays true until Stop, while Unity's turns false once a
		/// system that does not loop has finished.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	/// <summary>Orthographic, size 5, looking along +z.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// The camera is always orthographic here, while a new Unity camera is perspective unless
		/// set otherwise.
		/// </summary>
		public float aspect = (float)Screen.width / Screen.height;
		public float orthographicSize = 5;

		public static Camera main => Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			// Only the camera's position is used and its rotation is ignored, unlike Unity, which
			// turns the result with the camera.
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (point.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				eye.y + (point.y / Screen.height - 0.5f) * 2 * orthographicSize, eye.z + point.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 eye = transform.position;
			return new Vector3(((point.x - eye.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
				((point.y - eye.y) / (2 * orthographicSize) + 0.5f) * Screen.height, point.z - eye.z);
		}
	}

	/// <summary>
	/// Host-facing: plays the engine's part. Frames, pointer, keys, axes and scenes are driven from here.
	/// </summary>
	public static class Host
	{
		public const float DeltaTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroys = new List<Object>();
		internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		internal static Vector3 pointer;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<KeyCode> keysPending = new HashSet<KeyCode>();
		static HashSet<(IShape, IShape)> overlaps = new HashSet<(IShape, IShape)>();
		static bool pressPending, releasePending, held;
		static GameObject pressed;
		static string sceneToLoad;

		static int frameCount;
		public static double Now => frameCount * (double)DeltaTime;
		/// <summary>The scene last loaded.</summary>
		public static string Scene { get; private set; }
		public static bool QuitRequested { get; set; }
		public static string OpenedUrl { get; set; }
		public static NetworkReachability Reachability { get; set; } = DefaultReachability();

		/// <summary>Clears everything: objects, scenes, time, input, saved prefs, tweens and the ad and analytics records.</summary>
		public static void Reset()
		{
			objects.Clear();
			pendingDestroys.Clear();
			invokes.Clear();
			routines.Clear();
			builders.Clear();
			keysDown.Clear();
			keysPending.Clear();
			axes.Clear();
			prefs.Clear();
			overlaps.Clear();
			pressPending = releasePending = held = false;
			pressed = null;
			pointer = Vector3.zero;
			sceneToLoad = Scene = OpenedUrl = null;
			QuitRequested = false;
			Reachability = DefaultReachability();
			frameCount = 0;
			DG.Tweening.DOTween.tweens.Clear();
			Advertisements.Advertisement.Calls.Clear();
			Vungle.Calls.Clear();
			GameAnalyticsSDK.GameAnalytics.Events.Clear();
		}

		static NetworkReachability DefaultReachability() =>
			NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		/// <summary>Registers the builder that creates a scene's objects when the scene is loaded.</summary>
		public static void AddScene(string name, Action build) => builders[name] = build;

		internal static void LoadScene(string name) => sceneToLoad = name;

		/// <summary>Takes an object out of the scene: it is not found, updated or touched until copied.</summary>
		public static void Prefab(GameObject gameObject) => gameObject.prefab = true;

		public static void PressKey(KeyCode key) => keysPending.Add(key);
		public static void SetAxis(string name, float value) => axes[name] = value;

		public static void PointerDown(Vector3 screen)
		{
			pointer = screen;
			pressPending = true;
		}

		public static void PointerMove(Vector3 screen) => pointer = screen;
		public static void PointerUp() => releasePending = true;

		/// <summary>Presses on the object, one frame, releases, one frame.</summary>
		public static void Tap(GameObject target)
		{
			PointerDown(ToScreen(target.transform.position));
			Step();
			PointerUp();
			Step();
		}

		/// <summary>Presses on the object and moves the pointer to the world target in small steps, a frame each, then releases.</summary>
		public static void Drag(GameObject target, Vector3 worldTarget)
		{
			Vector3 from = target.transform.position;
			PointerDown(ToScreen(from));
			Step();
			int steps = Math.Max(1, (int)MathF.Ceiling(Vector3.Distance(from, worldTarget) / 0.1f));
			for (int i = 1; i <= steps; i++)
			{
				PointerMove(ToScreen(Vector3.LerpUnclamped(from, worldTarget, (float)i / steps)));
				Step();
			}
			Step();
			PointerUp();
			Step();
		}

		static Vector3 ToScreen(Vector3 world)
		{
			Vector3 screen = Camera.main.WorldToScreenPoint(world);
			return new Vector3(screen.x, screen.y, 0);
		}

		/// <summary>Runs that many seconds of frames.</summary>
		public static void Run(float seconds) => Step((int)MathF.Round(seconds / DeltaTime));

		/// <summary>Runs n frames.</summary>
		public static void Step(int n = 1)
		{
			for (int i = 0; i < n; i++)
				RunFrame();
		}

		static void RunFrame()
		{
			frameCount++;
			keysDown = keysPending;
			keysPending = new HashSet<KeyCode>();
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy && !behaviour.destroyed)
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			Physics();
			Pointer();
			Update("Update");
			foreach ((MonoBehaviour owner, string method, double at) invoke in invokes.Where(i => i.at <= Now + 1e-4).ToList())
			{
				invokes.Remove(invoke);
				if (invoke.owner)
					Call(invoke.owner, invoke.method, null);
			}
			foreach (Routine routine in routines.ToList())
				if (!routine.stopped && routine.frame < frameCount && routine.wakeAt <= Now + 1e-4)
					Advance(routine);
			DG.Tweening.DOTween.Update(DeltaTime);
			Update("LateUpdate");
			while (pendingDestroys.Count > 0)
			{
				Object obj = pendingDestroys[0];
				pendingDestroys.RemoveAt(0);
				DestroyNow(obj);
			}
			if (sceneToLoad != null)
			{
				foreach (GameObject gameObject in objects.Where(o => !o.prefab && o.transform.parent is null).ToList())
					DestroyNow(gameObject);
				Scene = sceneToLoad;
				sceneToLoad = null;
				if (builders.TryGetValue(Scene, out Action build))
					build();
			}
		}

		static List<MonoBehaviour> Behaviours() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static void Update(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy && !behaviour.destroyed)
					Call(behaviour, message, null);
		}

		static List<IShape> Shapes() => objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.components.Where(c => c.enabled).OfType<IShape>()).ToList();

		static GameObject Owner(IShape shape) => ((Component)shape).gameObject;

		static void Physics()
		{
			foreach (Rigidbody2D body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
				if (body.constraints != RigidbodyConstraints2D.FreezeAll)
				{
					// Bodies fall through every collider because there are no collisions here,
					// whereas Unity stops a body against colliders that are not triggers.
					body.fallSpeed += 9.81f * body.gravityScale * DeltaTime;
					body.transform.position = body.transform.position - new Vector3(0, body.fallSpeed * DeltaTime, 0);
				}
			List<IShape> shapes = Shapes();
			HashSet<(IShape, IShape)> now = new HashSet<(IShape, IShape)>();
			List<(IShape, IShape)> entered = new List<(IShape, IShape)>(), stayed = new List<(IShape, IShape)>();
			for (int i = 0; i < shapes.Count; i++)
				for (int j = i + 1; j < shapes.Count; j++)
				{
					IShape a = shapes[i], b = shapes[j];
					Transform ta = Owner(a).transform, tb = Owner(b).transform;
					// Any two overlapping colliders raise trigger messages here, with no Rigidbody
					// or isTrigger needed; Unity sends them only when one of the pair is a trigger
					// and one has a rigidbody.
					if (a.Is2D != b.Is2D || IsAncestor(ta, tb) || IsAncestor(tb, ta) || !Overlap(a, b))
						continue;
					now.Add((a, b));
					(overlaps.Contains((a, b)) ? stayed : entered).Add((a, b));
				}
			overlaps = now;
			foreach ((IShape a, IShape b) in entered)
			{
				string message = a.Is2D ? "OnTriggerEnter2D" : "OnTriggerEnter";
				Send(Owner(a), message, b);
				Send(Owner(b), message, a);
			}
			// Only 3D pairs get a stay message: OnTriggerStay2D, which Unity sends, never comes,
			// and no OnTriggerExit or OnTriggerExit2D is sent when a pair parts.
			foreach ((IShape a, IShape b) in stayed.Where(pair => !pair.Item1.Is2D))
			{
				Send(Owner(a), "OnTriggerStay", b);
				Send(Owner(b), "OnTriggerStay", a);
			}
		}

		static bool IsAncestor(Transform ancestor, Transform of)
		{
			for (Transform t = of; t != null; t = t.parent)
				if (ReferenceEquals(t, ancestor))
					return true;
			return false;
		}

		static bool Overlap(IShape a, IShape b)
		{
			Vector3 ca = a.Centre, cb = b.Centre;
			Vector2 ha = a.Half, hb = b.Half;
			return MathF.Abs(ca.x - cb.x) <= ha.x + hb.x && MathF.Abs(ca.y - cb.y) <= ha.y + hb.y;
		}

		/// <summary>The object whose collider holds the pointer and whose collider centre is nearest the camera.</summary>
		static GameObject Hit()
		{
			Vector3 point = Camera.main.ScreenToWorldPoint(pointer);
			IShape best = null;
			foreach (IShape shape in Shapes())
			{
				Vector3 centre = shape.Centre;
				Vector2 half = shape.Half;
				if (MathF.Abs(point.x - centre.x) <= half.x && MathF.Abs(point.y - centre.y) <= half.y && (best == null || centre.z < best.Centre.z))
					best = shape;
			}
			return best == null ? null : Owner(best);
		}

		static void Pointer()
		{
			// Only press, release and drag messages exist here; OnMouseEnter, OnMouseOver and
			// OnMouseExit, which Unity sends, never come.
			if (pressPending)
			{
				pressPending = false;
				held = true;
				pressed = Hit();
				if (pressed)
					Send(pressed, "OnMouseDown", null);
			}
			else if (releasePending)
			{
				releasePending = held = false;
				if (pressed)
				{
					if (Hit() == pressed)
						Send(pressed, "OnMouseUpAsButton", null);
					Send(pressed, "OnMouseUp", null);
				}
				pressed = null;
			}
			else if (held && pressed)
				Send(pressed, "OnMouseDrag", null);
		}

		/// <summary>Messages are not sent to inactive objects.</summary>
		internal static void Send(GameObject target, string message, object value)
		{
			if (!target.activeInHierarchy)
				return;
			// A method that no behaviour has is skipped silently here, while Unity's
			// GameObject.SendMessage reports an error for a message with no receiver.
			foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
				Call(behaviour, message, value);
		}

		/// <summary>Calls a method by name through reflection, private ones and those of base classes included.</summary>
		static void Call(MonoBehaviour behaviour, string message, object value)
		{
			Type type = behaviour.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; method == null && t != null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
				methods[(type, message)] = method;
			}
			if (method == null)
				return;
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			method.Invoke(method.IsStatic ? null : behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		internal static void Awaken(GameObject gameObject)
		{
			foreach (Component component in gameObject.components.ToList())
				Awaken(component);
			foreach (Transform child in gameObject.transform.children.ToList())
				if (child.gameObject.activeInHierarchy)
					Awaken(child.gameObject);
		}

		internal static void Awaken(Component component)
		{
			if (component is MonoBehaviour behaviour && !behaviour.awoken)
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake", null);
			}
		}

		internal static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)component.Clone();
				clone.owner = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.awoken = behaviour.started = false;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject gameObject)
			{
				foreach (Transform child in gameObject.transform.children.ToList())
					DestroyNow(child.gameObject);
				gameObject.transform.parent?.children.Remove(gameObject.transform);
				foreach (Component component in gameObject.components)
					component.destroyed = true;
				objects.Remove(gameObject);
			}
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
			obj.destroyed = true;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double wakeAt;
			public int frame;
			public bool stopped;
		}

		/// <summary>Runs the routine to its first yield; null waits a frame, WaitForSeconds that long.</summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Advance(routine);
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Routine routine in routines.Where(r => ReferenceEquals(r.owner, owner)).ToList())
			{
				routine.stopped = true;
				routines.Remove(routine);
			}
		}

		static void Advance(Routine routine)
		{
			if (!routine.owner || !routine.steps.MoveNext() || routine.stopped)
			{
				routines.Remove(routine);
				return;
			}
			routine.frame = frameCount;
			routine.wakeAt = Now + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class RawImage : Behaviour
	{
		public Texture texture { get; set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => Host.LoadScene(sceneName);
	}
}
