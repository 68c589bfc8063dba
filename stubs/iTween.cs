// Stand-in for iTween, an outside animation library that no registry serves: MoveTo, ScaleTo and
// RotateTo add an iTween component that moves its object frame by frame on scaled time; removing
// the component stops it. A tween that starts stops an older one of the same kind on the object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInBack }
	public enum LoopType { pingPong }

	string kind;
	Hashtable args;
	float delay, time, elapsed;
	bool running, pingPong;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = tween.Number("delay", 0);
	}

	float Number(string key, float fallback) => args[key] == null ? fallback : Convert.ToSingle(args[key]);

	/// <summary>Scale and rotation are always local; a move is local when "islocal" is true.</summary>
	Vector3 Value
	{
		get => kind == "scale" ? transform.localScale : kind == "rotation" ? transform.localEulerAngles
			: Equals(args["islocal"], true) ? transform.localPosition : transform.position;
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (kind == "rotation") transform.localEulerAngles = value;
			else if (Equals(args["islocal"], true)) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Begin()
	{
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.running && other.kind == kind) DestroyImmediate(other);
		running = true;
		from = Value;
		to = args[kind] == null ? from : (Vector3)args[kind];
		to = new Vector3(Number("x", to.x), Number("y", to.y), Number("z", to.z));
		time = args["speed"] == null ? Number("time", 1) : Vector3.Distance(from, to) / Number("speed", 1);
		pingPong = Equals(args["looptype"]?.ToString(), "pingPong");
	}

	void Update()
	{
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0) return;
			Begin();
		}
		elapsed += Time.deltaTime;
		float t = time > 0 ? Math.Min(elapsed / time, 1) : 1;
		Value = from + (to - from) * Ease(t);
		if (t < 1) return;
		if (pingPong)
		{
			(from, to) = (to, from);
			elapsed = 0;
			return;
		}
		DestroyImmediate(this);
		if (args["oncomplete"] != null) gameObject.SendMessage((string)args["oncomplete"]);
	}

	float Ease(float t)
	{
		const float s = 1.70158f;
		switch (args["easetype"]?.ToString())
		{
			case "easeOutBack": t -= 1; return t * t * ((s + 1) * t + s) + 1;
			case "easeInBack": return t * t * ((s + 1) * t - s);
			default: return t;
		}
	}
}
