// The engine's part: loads the first scene (BootLoader) and runs frames. For the touch screen it reads lines from
// standard input: "tap <object name>" and "longtap <object name>" (a touch on the active object of that name, which
// reaches it only where no collider lies over it), "drag <cell> <cell> ..." (a finger along board cells 0-29, row by
// row from the top left, then frames until the round has played out and the screen shows it, or until the battle's end
// has moved on), "key back" (the device's back key), "key home" (the device's home key: the game is paused, and the
// next line but "quit" resumes it), "wait <seconds>" (runs frames), "dump" (prints the active objects and their texts,
// and the board during a battle: the renderer's stand-in) and "quit". Application.Quit ends the run.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	public static void Main()
	{
		Application.LoadLevel("BootLoader");
		Engine.Step(TouchScreen.Frame);
		string line;
		bool paused = false;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			if (paused && words[0] != "quit") Engine.ApplicationPause(paused = false);
			switch (words[0])
			{
				case "wait":
					Engine.RunUntil(() => false, float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture), TouchScreen.Frame);
					break;
				case "tap":
				case "longtap":
					GameObject target = GameObject.Find(words[1]);
					if (target == null) Console.WriteLine("host: no active object " + words[1]);
					else TouchScreen.TopmostAt(target).SendMessage(words[0] == "tap" ? "OnTap" : "OnLongTap", null, SendMessageOptions.DontRequireReceiver);
					Engine.Step(TouchScreen.Frame);
					break;
				case "drag":
					if (!TouchScreen.Drag(words[1].Split(' ').Select(int.Parse).ToArray())) Console.WriteLine("host: the round has not ended");
					// Where the round ended the battle, until the defeat or victory has moved on to its view (the floor list, the result).
					else if (!Game.runtimeData.inGamePlay) Engine.RunUntil(() => ViewController.switchFlowStep == ViewController.SwitchFlowStep.STAND_BY
						&& ViewController.currentViewIndex != ViewIndex.None && ViewController.currentViewIndex != ViewIndex.EMPTY_VIEW, 30, TouchScreen.Frame);
					break;
				case "key":
					if (words[1] == "home")
					{
						Engine.ApplicationPause(paused = true);
						break;
					}
					if (words[1] == "back") Input.PressKey(KeyCode.Escape);
					Engine.Step(TouchScreen.Frame);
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
		if (Game.runtimeData != null && Game.runtimeData.inGamePlay && Puzzle.instance != null)
		{
			// W water, F fire, G wood, L light, D dark, H heart; a level 2 gem is marked +.
			Console.WriteLine("Board (cells 0-29 row by row):");
			for (int row = 0; row < 5; row++)
				Console.WriteLine("  " + string.Join(" ", Puzzle.instance.puzzleGems.Skip(row * 6).Take(6).Select(g => "-WFGLDH"[g.element] + (g.gemLv == 2 ? "+" : " "))));
		}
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

// The touch screen as the device hands it to the game; the host and the tests touch through it.
public static class TouchScreen
{
	internal const float Frame = 1 / 30f;

	// What a touch on the object (its box's middle, else its place) reaches: the object itself, unless a collider of
	// another object lies in front of it there (the tutorial's mask, a dialog's background).
	public static GameObject TopmostAt(GameObject target)
	{
		BoxCollider box = target.GetComponent<BoxCollider>();
		Vector3 p = box != null ? target.transform.TransformPoint(box.center) : target.transform.position;
		RaycastHit hit;
		if (Physics.Raycast(new Ray(new Vector3(p.x, p.y, p.z - 100000), Vector3.forward), out hit, 100000, -1)
			&& !hit.transform.IsChildOf(target.transform) && !target.transform.IsChildOf(hit.transform))
			return hit.transform.gameObject;
		return target;
	}

	// The finger goes down on the first cell, along the others and up on the last, as the touch screen hands it over
	// (the board fills the screen's width at its bottom); then frames run until the round has played out, and one
	// more, in which the screen shows it (texts are set in Update). False when it has not within 30 seconds.
	public static bool Drag(int[] path)
	{
		float size = Screen.width / 6f;
		Vector2 at = Vector2.zero;
		for (int i = 0; i < path.Length; i++)
		{
			at = new Vector2((path[i] % 6 + 0.5f) * size, (4 - path[i] / 6 + 0.5f) * size);
			Input.touches = new[] { new Touch { phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved, position = at } };
			Engine.Step(Frame);
		}
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = at } };
		Engine.Step(Frame);
		Input.touches = new Touch[0];
		Engine.RunUntil(() => Puzzle.duringPuzzleRound, 1, Frame);
		bool ready = Engine.RunUntil(Ready, 30, Frame);
		Engine.Step(Frame);
		return ready;
	}

	// The team, with HP left, can move gems again on a field with enemies standing, or the battle is over.
	public static bool Ready()
	{
		return Labyrinth.isDuringBattlePhase && !Puzzle.duringPuzzleRound && PlayerData.mCurrentHP > 0 && Labyrinth.BattleZoneEnemy.Any(e => !e.isDead) || !Game.runtimeData.inGamePlay;
	}
}
