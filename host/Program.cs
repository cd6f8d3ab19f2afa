// The engine's part: loads the first scene (BootLoader) and runs frames. For the touch screen it reads lines from
// standard input: "tap <object name>" (taps the active object of that name), "wait <seconds>" (runs frames),
// "dump" (prints the active objects and their texts, the renderer's stand-in) and "quit".
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	const float Frame = 1 / 30f;

	public static void Main(string[] args)
	{
		Application.LoadLevel(args.Length > 0 ? args[0] : "BootLoader");
		Engine.Step(Frame);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			switch (words[0])
			{
				case "wait":
					Engine.RunUntil(() => false, float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture), Frame);
					break;
				case "tap":
					GameObject target = GameObject.Find(words[1]);
					if (target == null) Console.WriteLine("host: no active object " + words[1]);
					else target.SendMessage("OnTap", null, SendMessageOptions.DontRequireReceiver);
					Engine.Step(Frame);
					break;
				case "dump":
					Dump();
					break;
				case "quit":
					return;
			}
		}
	}

	static void Dump()
	{
		foreach (var go in UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.parent == null))
			Dump(go, 0);
	}

	static void Dump(Transform t, int depth)
	{
		if (!t.gameObject.activeInHierarchy) return;
		string text = string.Join(" | ", t.GetComponents<Component>().Select(c =>
			c.GetType().GetField("text")?.GetValue(c) ?? c.GetType().GetProperty("text")?.GetValue(c) ?? c.GetType().GetProperty("Text")?.GetValue(c))
			.OfType<string>().Where(s => s != ""));
		Console.WriteLine(new string(' ', depth * 2) + t.name + (text != "" ? ": " + text : ""));
		foreach (Transform c in t) Dump(c, depth + 1);
	}
}
