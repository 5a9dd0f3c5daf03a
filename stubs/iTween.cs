// Stand-in for iTween (outside code that can't be had here): a small working replacement. Each tween is a
// component on the object it moves, taking it from where it is to the target over "time" (or at "speed")
// after "delay" on the player's clock, on a linear curve; a pingpong tween goes back and forth until stopped.
// Keys are read whatever their case. Positions are world positions, so "islocal" changes nothing here.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInCubic, easeOutBounce }
	public enum LoopType { none, pingPong }

	string type;
	Hashtable args;
	float start, duration;
	bool running, pingPong;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "MoveTo", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "ScaleTo", args);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "RotateTo", args);
	public static void RotateBy(GameObject target, Hashtable args) => Launch(target, "RotateBy", args);

	public static void Stop(GameObject target, string type)
	{
		foreach (var tween in target.components.OfType<iTween>().Where(t => string.Equals(t.type, type, StringComparison.OrdinalIgnoreCase)).ToList())
			Destroy(tween);
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = args;
		tween.start = Engine.time + Number(args, "delay", 0f);
	}

	static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	void Update()
	{
		if (Engine.time < start) return;
		if (!running) Begin();
		float t = duration > 0f ? Math.Min((Engine.time - start) / duration, 1f) : 1f;
		Apply(from + (to - from) * t);
		if (t < 1f) return;
		if (!pingPong) Destroy(this);
		else (from, to, start) = (to, from, start + duration);
	}

	void Begin()
	{
		running = true;
		foreach (var other in gameObject.components.OfType<iTween>().Where(t => t != this && t.running && t.type == type).ToList())
			Destroy(other);
		from = type == "MoveTo" ? transform.position : type == "ScaleTo" ? transform.localScale : new Vector3(0f, 0f, transform.rotationZ);
		to = type == "RotateBy" ? from + new Vector3(0f, 0f, Number(args, "z", 0f))
			: args["scale"] as Vector3? ?? new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
		var distance = to - from;
		duration = args.ContainsKey("speed") && !args.ContainsKey("time")
			? (float)Math.Sqrt(distance.x * distance.x + distance.y * distance.y + distance.z * distance.z) / Number(args, "speed", 1f)
			: Number(args, "time", 1f);
		pingPong = string.Equals(args["looptype"]?.ToString(), "pingpong", StringComparison.OrdinalIgnoreCase);
	}

	void Apply(Vector3 value)
	{
		if (type == "MoveTo") transform.position = value;
		else if (type == "ScaleTo") transform.localScale = value;
		else transform.rotationZ = value.z;
	}
}
