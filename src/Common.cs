using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Text, time and image helpers, the tutorial's touch mask, and value tweens.
/// </summary>
public class Common
{
	/// <summary>
	/// Unix time in seconds.
	/// </summary>
	public static int getTimeStamp()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	/// <summary>
	/// A Unix time as local date and time, e.g. "2014-05-01 18:30".
	/// </summary>
	public static string getDateTime(int timestamp)
	{
		return DateTimeOffset.FromUnixTimeSeconds(timestamp).LocalDateTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// E.g. 3 days 4 hours: the largest unit, and with twoUnits the next one too; at least minutes.
	/// </summary>
	public static string GetRemainingTimeString(int seconds, bool twoUnits)
	{
		TimeSpan left = TimeSpan.FromSeconds(Math.Max(seconds, 0));
		var parts = new List<string>();
		if (left.Days > 0) parts.Add(Locale.t("TIME_DAYS", "@num", left.Days));
		if (left.Hours > 0 || parts.Count > 0) parts.Add(Locale.t("TIME_HOURS", "@num", left.Hours));
		parts.Add(Locale.t("TIME_MINUTES", "@num", left.Minutes));
		return string.Join(" ", parts.Take(twoUnits ? 2 : 1));
	}

	/// <summary>
	/// A number with thousands separators, e.g. 12,345.
	/// </summary>
	public static string number(int value)
	{
		return value.ToString("N0", CultureInfo.InvariantCulture);
	}

	public static string ColorText(string text, Color color)
	{
		Func<float, string> hex = c => Mathf.RoundToInt(Mathf.Clamp01(c) * 255).ToString("X2");
		return "<color=#" + hex(color.r) + hex(color.g) + hex(color.b) + hex(color.a) + ">" + text + "</color>";
	}

	/// <summary>
	/// Fills a server message's placeholders @name and @uid with the user's.
	/// </summary>
	public static string ReplaceMessage(string message)
	{
		User user = Game.runtimeData.user;
		return user == null || message == null ? message : message.Replace("@name", user.name).Replace("@uid", user.uid.ToString());
	}

	public static int GetIndexOf(int[] values, int value)
	{
		return Array.IndexOf(values, value);
	}

	public static string GetSortingTypeName(SortType type)
	{
		return Locale.t("SORT_" + type);
	}

	public static string Race2SmallSprite(Monster.RacialType race)
	{
		return "race_" + race.ToString().ToLowerInvariant();
	}

	/// <summary>
	/// Cached images are files path + name + ".png".
	/// </summary>
	public static void CacheAsPNG(Texture2D texture, string path, string name)
	{
		Directory.CreateDirectory(path);
		File.WriteAllBytes(path + name + ".png", texture.EncodeToPNG());
	}

	public static Texture2D GetCachedImage(string file, Vector2 size)
	{
		if (!File.Exists(file))
		{
			return null;
		}
		Texture2D texture = new Texture2D((int)size.x, (int)size.y);
		return texture.LoadImage(File.ReadAllBytes(file)) ? texture : null;
	}

	/// <summary>
	/// A routine for StartCoroutine; done gets the texture named name, or null when the download
	/// fails.
	/// </summary>
	public static IEnumerator DownloadImageByWWW(string url, Vector2 size, string path, string name, Action<Texture2D> done)
	{
		WWW www = new WWW(url);
		yield return www;
		Texture2D texture = www.error == null ? www.texture : null;
		if (texture != null)
		{
			texture.name = name;
		}
		done(texture);
	}

	/// <summary>
	/// A one-sprite collection of the texture under parent, replacing the one given.
	/// </summary>
	public static tk2dSpriteCollectionData SetSpriteCollectionData(tk2dSpriteCollectionData data, Texture2D texture, Transform parent)
	{
		if (data != null)
		{
			UnityEngine.Object.Destroy(data.gameObject);
		}
		// One texel per menu unit, anchored at the centre.
		data = tk2dSpriteCollectionData.CreateFromTexture(texture, tk2dSpriteCollectionSize.ForResolution(Screen.height / 2f, Screen.width, Screen.height), new[] { texture.name }, new[] { new Rect(0, 0, texture.width, texture.height) }, new[] { new Vector2(texture.width / 2f, texture.height / 2f) });
		data.transform.parent = parent;
		return data;
	}

	/// <summary>
	/// The tutorial's mask: it blocks touches everywhere but the hole (menu coordinates, 640x960
	/// from the top left), and shows dimmed when dim. It lies in the menu layer's tutorial mask
	/// layer, over the views and under the dialogs; a new mask replaces the last;
	/// MenuLayer.KillTutorMask removes it.
	/// </summary>
	public static void CreateGameMenuMask(Rect hole, bool dim = true)
	{
		UnityEngine.Object.Destroy(GameObject.Find("GameMenuMask"));
		GameObject mask = new GameObject("GameMenuMask");
		mask.transform.parent = MenuLayer.tutorMaskLayer_T;
		mask.transform.localPosition = Vector3.zero;
		mask.AddComponent<MeshRenderer>().enabled = dim;
		Rect[] blocks = { new Rect(0, 0, 640, hole.yMin), new Rect(0, hole.yMax, 640, 960 - hole.yMax), new Rect(0, hole.yMin, hole.xMin, hole.height), new Rect(hole.xMax, hole.yMin, 640 - hole.xMax, hole.height) };
		foreach (Rect r in blocks.Where(b => b.width > 0 && b.height > 0))
		{
			GameObject block = new GameObject("Block");
			block.transform.parent = mask.transform;
			block.transform.localPosition = new Vector3(r.center.x, -r.center.y, 0);
			block.AddComponent<BoxCollider>().size = new Vector3(r.width, r.height, 1);
		}
	}

	/// <summary>
	/// Runs update with a value going from 0 to 1 over time seconds on the object, eased, then
	/// done; it stops with the object.
	/// </summary>
	public static void iTweenTo(GameObject target, float time, Action<float> update, Action done, iTween.EaseType ease = iTween.EaseType.linear)
	{
		iTweenTo(target, 0f, time, update, done, ease);
	}

	public static void iTweenTo(GameObject target, float delay, float time, Action<float> update, Action done, iTween.EaseType ease)
	{
		iTween.ValueTo(target, iTween.Hash("from", 0f, "to", 1f, "delay", delay, "time", time, "easetype", ease, "onupdate", update, "oncomplete", done));
	}
}
