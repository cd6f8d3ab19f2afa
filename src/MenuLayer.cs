using System;
using UnityEngine;

/// <summary>
/// The menu scene's layers and chrome: the header (gold, diamonds) and footer (tabs and badges)
/// shown while the menu UI is up, the menu background, the black overlay used for fades, the menu
/// camera and the layers that dialogs, card views and tutorial masks are put in. Setup publishes it
/// to the static helpers.
/// </summary>
public class MenuLayer : MonoBehaviour
{
	public class Header : MonoBehaviour
	{
		public TextMesh gold_TM;
		public TextMesh diamond_TM;

		public void SetGold(int gold) { gold_TM.text = gold.ToString(); }
		public void SetDiamond(int diamond) { diamond_TM.text = diamond.ToString(); }
	}

	/// <summary>The tab bar: each tab switches to its view; the badges show unseen rewards and friend requests.</summary>
	public class Footer : MonoBehaviour
	{
		public Button[] tabs = new Button[0];
		public ViewIndex[] tabViews = new ViewIndex[0];
		public Badge rewardBadge;
		public Badge friendBadge;

		public void Setup()
		{
			for (int i = 0; i < tabs.Length; i++) {
				ViewIndex view = tabViews[i];
				tabs[i].onTap = () => {
					AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
					ViewController.SwitchView(view);
				};
			}
		}

		public void Block(bool block)
		{
			foreach (Button tab in tabs) tab.GetComponent<Collider>().enabled = !block;
		}

		public void ReloadBadge()
		{
			if (Game.runtimeData.user == null) return;
			if (rewardBadge != null) rewardBadge.SetBadge(Game.runtimeData.user.newReward);
			if (friendBadge != null) friendBadge.SetBadge(Game.runtimeData.user.newFriendRequest);
		}
	}

	public Transform dialogLayer;
	public Transform cardViewLayer;
	public Transform tutorMaskLayer;
	public Camera menuCamera;
	public AndroidBorder baseCamera;
	public Header header;
	public Footer footer;
	public GameObject background;
	public GameObject overlay;

	public static Transform dialogLayer_T;
	public static Transform cardViewLayer_T;
	public static Transform tutorMaskLayer_T;
	public static bool isShownUI;
	/// <summary>Set while a battle result is pending, so menu data is not refreshed meanwhile.</summary>
	public static bool dataUpdateBlock;

	static MenuLayer _instance;

	public void Setup()
	{
		_instance = this;
		dialogLayer_T = dialogLayer;
		cardViewLayer_T = cardViewLayer;
		tutorMaskLayer_T = tutorMaskLayer;
		isShownUI = false;
		header.gameObject.SetActive(false);
		footer.gameObject.SetActive(false);
		footer.Setup();
		overlay.SetActive(false);
	}

	// The device's back key.
	void Update() { Native.Input.PollBackKey(); }

	public static void OnEnterUI() { OnEnterUI(null); }

	/// <summary>Shows the header and footer with the user's current values.</summary>
	public static void OnEnterUI(Action onComplete)
	{
		isShownUI = true;
		WalkInHeader();
		_instance.footer.gameObject.SetActive(true);
		_instance.footer.ReloadBadge();
		_After(Core.Config.AnimDuration.OBJECT_IN, onComplete);
	}

	public static float WalkInHeader()
	{
		_instance.header.gameObject.SetActive(true);
		if (Game.runtimeData.user != null) {
			_instance.header.SetGold(Game.runtimeData.user.coin);
			_instance.header.SetDiamond(Game.runtimeData.user.diamond);
		}
		return Core.Config.AnimDuration.OBJECT_IN;
	}

	public static void WalkOutUI(Action onComplete)
	{
		isShownUI = false;
		_instance.header.gameObject.SetActive(false);
		_instance.footer.gameObject.SetActive(false);
		_After(Core.Config.AnimDuration.OBJECT_OUT, onComplete);
	}

	public static void BlockFooter(bool block) { _instance.footer.Block(block); }

	public static void Overlay(bool show) { _instance.overlay.SetActive(show); }

	public static void OverlayFadeIn(Action onComplete)
	{
		Overlay(true);
		_After(Core.Config.AnimDuration.FADE, onComplete);
	}

	public static void OverlayFadeOut() { OverlayFadeOut(null); }

	public static void OverlayFadeOut(Action onComplete)
	{
		_After(Core.Config.AnimDuration.FADE, () => {
			Overlay(false);
			if (onComplete != null) onComplete();
		});
	}

	public static void EnableMenuBackground() { _instance.background.SetActive(true); }
	public static void DisableMenuBackground() { _instance.background.SetActive(false); }

	/// <summary>Turns the menu camera off while a battle is shown, and back on after.</summary>
	public static void SetCamera(bool enable) { _instance.menuCamera.enabled = enable; }

	public static Camera getCamera() { return _instance.menuCamera; }
	public static AndroidBorder GetBaseCamera() { return _instance.baseCamera; }
	public static Header GetHeader() { return _instance.header; }
	public static Footer GetFooter() { return _instance.footer; }

	/// <summary>Removes the tutorial masks, which are kept in the tutorial mask layer.</summary>
	public static void KillTutorMask()
	{
		foreach (Transform mask in _instance.tutorMaskLayer) Destroy(mask.gameObject);
	}

	static void _After(float seconds, Action action)
	{
		_instance.StartCoroutine(Core.WaitAndStartAction(seconds, action));
	}
}
