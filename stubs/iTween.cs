// Stand-in for iTween: Hash, MoveTo, RotateTo and ScaleTo with the keys that the game's scripts pass
// (position, x, y, z, time, speed, easeType, loopType, onComplete, onCompleteTarget; keys ignore case).
// Each call adds a component that moves its own object in Update, from where it stands at its Start.
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Only three ease types and three loop types are defined here, while iTween offers many more ease
/// types.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeOutElastic }
	public enum LoopType { none, loop, pingPong }

	Hashtable args;
	Func<Vector3> get;
	Action<Vector3> set;
	Vector3 from, to;
	float duration, time;
	bool backward;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		// A last key without a value is dropped here, whereas iTween's Hash logs an error for an
		// odd number of arguments and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, t => () => t.position, t => v => t.position = v);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, t => () => t.eulerAngles, t => v => t.eulerAngles = v);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, t => () => t.localScale, t => v => t.localScale = v);

	static void Launch(GameObject target, Hashtable args, Func<Transform, Func<Vector3>> get, Func<Transform, Action<Vector3>> set)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.get = get(target.transform);
		tween.set = set(target.transform);
	}

	float Number(string key, float otherwise) => args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;

	void Start()
	{
		from = get();
		to = args.Contains("position") ? (Vector3)args["position"] : new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		duration = args.Contains("speed") ? Vector3.Distance(from, to) / Number("speed", 1) : Number("time", 1);
	}

	void Update()
	{
		time += Time.deltaTime;
		float done = Math.Min(time / duration, 1);
		Ease ease = args["easeType"] is EaseType type ? (type == EaseType.easeOutSine ? Ease.OutSine : type == EaseType.easeOutElastic ? Ease.OutElastic : Ease.Linear) : Ease.Linear;
		set(Vector3.LerpUnclamped(from, to, Eases.Evaluate(ease, backward ? 1 - done : done)));
		if (done < 1)
			return;
		time = 0;
		LoopType loop = args["loopType"] is LoopType l ? l : LoopType.none;
		if (loop == LoopType.pingPong)
			backward = !backward;
		else if (loop == LoopType.none)
		{
			Destroy(this);
			if (args["onComplete"] is string message)
				(args["onCompleteTarget"] as GameObject ?? gameObject).SendMessage(message);
		}
	}
}
