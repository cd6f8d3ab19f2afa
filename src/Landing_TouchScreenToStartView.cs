using System;
using UnityEngine;

/// <summary>
/// The title screen. When it stands by, a pending onStandBy runs once; otherwise it waits for a
/// touch. Starting shows the sign-in choices (QQ, WeChat, guest); the chosen one becomes the
/// registration type and the sign-in view opens, which signs in with it.
/// </summary>
public class Landing_TouchScreenToStartView : View
{
	/// <summary>Runs the next time the landing view stands by, once.</summary>
	public static Action onStandBy;

	static Landing_TouchScreenToStartView _instance;

	public Button touchToStart_Btn;
	public ContainerObject logins_CO;
	public Button qq_Btn;
	public Button weChat_Btn;
	public Button guest_Btn;

	public override void Setup(ViewData data = null)
	{
		base.Setup(data);
		_instance = this;
		touchToStart_Btn.onTap = () => { StartWithRegister(null); };
		logins_CO.ForceOut();
	}

	public override void OnEnterDidFinish()
	{
		if (onStandBy != null) {
			Action action = onStandBy;
			onStandBy = null;
			action();
		}
	}

	/// <summary>
	/// Offers the sign-in choices on the landing view; onComplete runs when one is picked, before
	/// the sign-in view opens.
	/// </summary>
	public static void StartWithRegister(Action onComplete)
	{
		_instance.touchToStart_Btn.gameObject.SetActive(false);
		_instance.logins_CO.OnEnter();
		_instance._Offer(_instance.qq_Btn, "qq", onComplete);
		_instance._Offer(_instance.weChat_Btn, "wechat", onComplete);
		_instance._Offer(_instance.guest_Btn, "guest", onComplete);
	}

	void _Offer(Button button, string registrationType, Action onComplete)
	{
		button.onTap = () => {
			AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
			Game.runtimeData.registrationType = registrationType;
			if (onComplete != null) onComplete();
			ViewController.SwitchView(ViewIndex.REGISTER_TYPESELECTION);
		};
	}

	/// <summary>Back on the title screen asks whether to quit.</summary>
	public override void BackPressed()
	{
		PresetDialog.Create.WorldMap_Quit_App_Confirm(null).Show();
	}
}
