/*
 * Shows a one-line reward message and calls back when it is done. Each static Create method builds
 * its text and passes it to _Play. _Play makes a new object under the dialog layer, gives it a
 * TextMesh and this component, and starts _Run on it. _Run waits DURATION, destroys the object,
 * then calls the callback. The reward and compensation diamond cutscenes show the same text.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Short full-screen cutscenes announcing what the player got (gold, diamonds, stamina, a VIP
/// level...). Each shows for a moment in the dialog layer, then calls back.
/// </summary>
public class CutsceneAnimationController : MonoBehaviour
{
	/// <summary>
	/// Seconds each message stays up before it is removed and its callback runs.
	/// </summary>
	public const float DURATION = 1.5f;

	public TextMesh message_TM;

	public static void CreateGold(int amount, Action onComplete) { _Play("Gold +" + amount, onComplete); }
	public static void CreateDiamondReward(int amount, Action onComplete) { _Play("Diamond +" + amount, onComplete); }
	public static void CreateDiamondCompensation(int amount, Action onComplete) { _Play("Diamond +" + amount, onComplete); }
	public static void CreateFriendPoint(int amount, Action onComplete) { _Play("Friend Point +" + amount, onComplete); }
	public static void CreateFriendSlot(Action onComplete) { _Play("Friend Slot +1", onComplete); }
	public static void CreateInventory(Action onComplete) { _Play("Inventory +1", onComplete); }
	public static void CreateTCHelper(Action onComplete) { _Play("Helper", onComplete); }
	/// <summary>Stamina refilled (fully, or by one unit).</summary>
	public static void CreateStamina(bool full, Action onComplete) { _Play(full ? "Stamina Full" : "Stamina +1", onComplete); }
	public static void CreateVip(int level, Action onComplete = null) { _Play("VIP " + level, onComplete); }

	static void _Play(string message, Action onComplete)
	{
		var go = new GameObject("Cutscene");
		go.transform.parent = MenuLayer.dialogLayer_T;
		go.transform.localPosition = new Vector3(320, -480, -300);
		CutsceneAnimationController cutscene = go.AddComponent<CutsceneAnimationController>();
		cutscene.message_TM = go.AddComponent<TextMesh>();
		cutscene.message_TM.text = message;
		// The coroutine runs on the new component, so it does not depend on the object that called
		// the static method.
		cutscene.StartCoroutine(cutscene._Run(onComplete));
	}

	IEnumerator _Run(Action onComplete)
	{
		yield return new WaitForSeconds(DURATION);
		// Destroy takes effect at the end of the frame, so the callback on the next line still
		// runs; onComplete may be null, as CreateVip allows.
		Destroy(gameObject);
		if (onComplete != null) onComplete();
	}
}
