using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's log, and named timers for measuring loads.
/// </summary>
public class Watchdog
{
	static readonly Dictionary<string, float> timers = new Dictionary<string, float>();

	public static int GetTimeStamp()
	{
		return Common.getTimeStamp();
	}

	public static void Log(string message)
	{
		Debug.Log("[Watchdog] " + message);
	}

	public static void LogWarning(string message)
	{
		Debug.LogWarning("[Watchdog] " + message);
	}

	public static void LogError(string message)
	{
		Debug.LogError("[Watchdog] " + message);
	}

	public static void SetTimer(string name)
	{
		timers[name] = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Logs the seconds since SetTimer(name); an unset timer logs nothing.
	/// </summary>
	public static void ReadTimer(string name)
	{
		float start;
		if (timers.TryGetValue(name, out start))
		{
			Log(name + ": " + (Time.realtimeSinceStartup - start) + " s");
		}
	}
}
