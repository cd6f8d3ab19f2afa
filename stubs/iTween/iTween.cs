// Stand-in for the iTween animation plug-in. A tween is an iTween component on its target, run by the engine's
// frame loop: each Update eases a value, the scale, the position or the rotation and calls back onupdate, and
// at the end oncomplete (a method name sent to the target or to "<callback>target", or a delegate).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInSine, easeInExpo, easeOutExpo, easeOutCirc, easeOutBack, easeInOutBack }
	public enum LoopType { none, pingPong }

	Hashtable args;
	string type;
	float time, delay, elapsed;
	EaseType easeType;
	LoopType loopType;
	bool isLocal, running, reverse;
	Vector3 from, to, rotated;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ValueTo(GameObject target, Hashtable args) => Launch(target, args, "value");
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, "scale");
	public static void ScaleTo(GameObject target, Vector3 scale, float time) => Launch(target, Hash("scale", scale, "time", time), "scale");
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "move");
	// The amount (x, y, z or "amount") counts whole turns.
	public static void RotateBy(GameObject target, Hashtable args) => Launch(target, args, "rotate");

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.Dispose();
	}
	public static void Pause(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.enabled = false;
	}
	public static void Resume(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.enabled = true;
	}

	static void Launch(GameObject target, Hashtable args, string type)
	{
		var t = target.AddComponent<iTween>();
		t.type = type;
		t.args = new Hashtable();
		foreach (DictionaryEntry e in args) t.args[e.Key.ToString().ToLower()] = e.Value;
		t.time = t.Float("time", 1);
		t.delay = t.Float("delay", 0);
		t.easeType = t.args["easetype"] is EaseType ease ? ease : EaseType.easeOutExpo;
		t.loopType = t.args["looptype"] is LoopType loop ? loop : LoopType.none;
		t.isLocal = t.args["islocal"] is bool local && local;
	}

	float Float(string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

	void Dispose()
	{
		args = null;
		Destroy(this);
	}

	void Update()
	{
		if (args == null) { Destroy(this); return; }	// stopped, or copied by Instantiate without its tween
		if (delay > 0 && (delay -= Time.deltaTime) > 0) return;
		if (!running) Begin();
		if (elapsed < time)
		{
			float p = elapsed / time;
			Apply(Ease(easeType, reverse ? 1 - p : p));
			elapsed += Time.deltaTime;
			return;
		}
		Apply(reverse ? 0 : 1);
		Hashtable a = args;
		if (loopType == LoopType.none) Dispose();
		else
		{
			elapsed = 0;
			delay = Float("delay", 0);
			reverse ^= loopType == LoopType.pingPong;
		}
		Call(a, "oncomplete", a["oncompleteparams"]);
	}

	// Takes the start from the target as the tween starts (after its delay); a new tween of a kind replaces the
	// one running on the object.
	void Begin()
	{
		running = true;
		if (type != "value")
			foreach (iTween t in GetComponents<iTween>())
				if (t != this && t.running && t.type == type) t.Dispose();
		switch (type)
		{
			case "value": from = new Vector3(Float("from", 0), 0); to = new Vector3(Float("to", 0), 0); break;
			case "scale": from = transform.localScale; to = Target(from, "scale"); break;
			case "move": from = isLocal ? transform.localPosition : transform.position; to = Target(from, "position"); break;
			case "rotate": to = Target(Vector3.zero, "amount") * 360; break;
		}
	}

	Vector3 Target(Vector3 v, string key)
	{
		if (args[key] is Vector3 w) v = w;
		for (int i = 0; i < 3; i++)
			if (args.ContainsKey("xyz"[i].ToString())) v[i] = Float("xyz"[i].ToString(), 0);
		return v;
	}

	void Apply(float f)
	{
		Vector3 v = from + (to - from) * f;
		switch (type)
		{
			case "scale": transform.localScale = v; break;
			case "move": if (isLocal) transform.localPosition = v; else transform.position = v; break;
			case "rotate": transform.Rotate(v - rotated); rotated = v; break;
		}
		Call(args, "onupdate", type == "value" ? v.x : args["onupdateparams"]);
	}

	void Call(Hashtable a, string key, object arg)
	{
		switch (a[key])
		{
			case string method: (a[key + "target"] as GameObject ?? gameObject).SendMessage(method, arg, SendMessageOptions.DontRequireReceiver); break;
			case Action<object> f: f(arg); break;
			case Action<float> f: f(Convert.ToSingle(arg)); break;
			case Action f: f(); break;
		}
	}

	// The easing curves of iTween, as the share of the way from start to end at time share t.
	static float Ease(EaseType ease, float t)
	{
		const float s = 1.70158f, s2 = s * 1.525f;
		switch (ease)
		{
			case EaseType.easeInSine: return 1 - Mathf.Cos(t * Mathf.PI / 2);
			case EaseType.easeInExpo: return Mathf.Pow(2, 10 * (t - 1));
			case EaseType.easeOutExpo: return 1 - Mathf.Pow(2, -10 * t);
			case EaseType.easeOutCirc: t -= 1; return Mathf.Sqrt(1 - t * t);
			case EaseType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
			case EaseType.easeInOutBack:
				t *= 2;
				if (t < 1) return t * t * ((s2 + 1) * t - s2) / 2;
				t -= 2;
				return (t * t * ((s2 + 1) * t + s2) + 2) / 2;
			default: return t;
		}
	}
}
