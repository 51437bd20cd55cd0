// Small working replacement for the iTween tween library, written from its callers in Upgrade.cs:
// Hash, MoveFrom, ScaleFrom, ScaleTo and Stop. Each tween is a MonoBehaviour on the moved object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutSine, easeOutBack, linear, spring }

	public enum LoopType { none, pingPong }

	bool scale;
	Vector3 from, to;
	float begin, time;
	EaseType easeType;
	LoopType loopType;
	string onComplete;
	GameObject onCompleteTarget;

	/// <summary>
	/// Name/value pairs; the names are read case-insensitively.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Vector3 rest = target.transform.localPosition;
		target.transform.localPosition = With(rest, args);
		Add(target, args, false, target.transform.localPosition, rest);
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 rest = target.transform.localScale;
		target.transform.localScale = With(rest, args);
		Add(target, args, true, target.transform.localScale, rest);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 start = target.transform.localScale;
		Add(target, args, true, start, With(start, args));
	}

	/// <summary>
	/// Ends every tween on the object, leaving it where it stands.
	/// </summary>
	public static void Stop(GameObject target)
	{
		iTween tween;
		while ((tween = target.GetComponent<iTween>()) != null)
		{
			tween.Destroy();
		}
	}

	/// <summary>
	/// Reads only x and y and keeps the current z, whereas iTween also takes a z value from the
	/// hash.
	/// </summary>
	static Vector3 With(Vector3 value, Hashtable args)
	{
		return new Vector3(Get(args, "x", value.x), Get(args, "y", value.y), value.z);
	}

	static float Get(Hashtable args, string key, float defaultValue)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : defaultValue;
	}

	static void Add(GameObject target, Hashtable args, bool scale, Vector3 from, Vector3 to)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.from = from;
		tween.to = to;
		tween.time = Get(args, "time", 1);
		tween.begin = Time.time + Get(args, "delay", 0);
		// With no easeType given this stub eases out along a sine curve, while iTween's default is
		// easeOutExpo.
		tween.easeType = args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.easeOutSine;
		tween.loopType = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		tween.onComplete = args["OnComplete"] as string;
		tween.onCompleteTarget = args["OnCompleteTarget"] as GameObject ?? target;
	}

	void Update()
	{
		float t = time > 0 ? (Time.time - begin) / time : 1;
		if (t < 0)
		{
			return;
		}
		if (t >= 1 && loopType == LoopType.pingPong)
		{
			Vector3 turn = to;
			to = from;
			from = turn;
			begin += time;
			t -= 1;
		}
		else if (t >= 1)
		{
			Apply(to);
			Destroy();
			if (onComplete != null)
			{
				onCompleteTarget.SendMessage(onComplete);
			}
			return;
		}
		float e = Ease(t);
		Apply(new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e));
	}

	void Apply(Vector3 value)
	{
		if (scale)
		{
			transform.localScale = value;
		}
		else
		{
			transform.localPosition = value;
		}
	}

	float Ease(float t)
	{
		switch (easeType)
		{
			case EaseType.easeOutSine:
				return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeOutBack:
				const float s = 1.70158f;
				t -= 1;
				return t * t * ((s + 1) * t + s) + 1;
			case EaseType.spring:
				return 1 - (float)Math.Cos(t * Math.PI * 2.5) * (1 - t) * (1 - t);
			default:
				return t;
		}
	}
}
