// Replacement for the iTween tweening plug-in: each call adds an iTween component that tweens its object over simulated frames (linear easing).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutQuint, easeOutBack, easeInBack }
	public enum LoopType { loop }

	enum Kind { Move, Scale, Rotate, Shake }

	Kind kind;
	Hashtable args;
	bool from, local, began;
	float turn, delay, time, clock;
	Vector3 start, end;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		// An odd trailing argument is dropped here, whereas iTween reports an error when the count
		// is odd.
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true); }
	/// <summary>Amounts are whole turns.</summary>
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false, 360); }
	/// <summary>Amounts are degrees.</summary>
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false, 1); }
	/// <summary>Random offsets up to the amounts each frame, then back to the start.</summary>
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake, false); }

	static void Launch(GameObject target, Hashtable args, Kind kind, bool from, float turn = 1)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.from = from;
		tween.turn = turn;
		tween.local = args.ContainsKey("islocal") ? (bool)args["islocal"] : kind == Kind.Rotate;
		tween.delay = Number("delay", 0);
		tween.time = Number("time", 1);

		float Number(string key, float byDefault) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : byDefault; }
	}

	Vector3 Current
	{
		get
		{
			if (kind == Kind.Scale) return transform.localScale;
			if (kind == Kind.Rotate) return local ? transform.localEulerAngles : transform.eulerAngles;
			return local ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == Kind.Scale) transform.localScale = value;
			else if (kind == Kind.Rotate && local) transform.localEulerAngles = value;
			else if (kind == Kind.Rotate) transform.eulerAngles = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	/// <summary>The values named in the hash: a whole vector ("position", "scale") or single axes.</summary>
	Vector3 Named(Vector3 baseValue, bool added)
	{
		object whole = args[kind == Kind.Scale ? "scale" : "position"];
		if (whole is Vector3 vector && !added) return vector;
		Vector3 v = added ? Vector3.zero : baseValue;
		if (args.ContainsKey("x")) v.x = Convert.ToSingle(args["x"]) * turn;
		if (args.ContainsKey("y")) v.y = Convert.ToSingle(args["y"]) * turn;
		if (args.ContainsKey("z")) v.z = Convert.ToSingle(args["z"]) * turn;
		return added ? baseValue + v : v;
	}

	void Begin()
	{
		began = true;
		start = Current;
		end = kind == Kind.Shake ? start : Named(start, kind == Kind.Rotate);
		if (from)
		{
			Vector3 swap = start;
			start = end;
			end = swap;
			Current = start;
		}
		if (args.ContainsKey("speed"))
			time = Vector3.Distance(start, end) / Convert.ToSingle(args["speed"]);
		Callback("onstart");
	}

	void Update()
	{
		clock += Time.deltaTime;
		if (clock < delay - 0.0001f) return;
		if (!began) Begin();
		float t = time <= 0 ? 1 : Math.Min(1, (clock - delay) / time);
		if (kind == Kind.Shake)
		{
			Vector3 amount = Named(Vector3.zero, false);
			// Each frame takes a fresh offset of up to the full amount for the whole time.
			// iTween's own shake shrinks as the tween goes on.
			Current = t < 1 ? start + new Vector3(Shake(amount.x), Shake(amount.y), Shake(amount.z)) : start;
		}
		else Current = Vector3.Lerp(start, end, t);
		if (t < 1) return;
		object loop = args["looptype"];
		if (loop is LoopType && (LoopType)loop == LoopType.loop || "loop".Equals(loop))
		{
			clock = delay;
			Current = start;
			return;
		}
		Destroy(this);
		Callback("oncomplete");
	}

	static float Shake(float amount) { return UnityEngine.Random.Range(-amount, amount); }

	void Callback(string name)
	{
		if (!(args[name] is string method)) return;
		GameObject target = args[name + "target"] as GameObject ?? gameObject;
		if (target) target.SendMessage(method, args[name + "params"]);
	}
}
