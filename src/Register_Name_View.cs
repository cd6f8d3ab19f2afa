using TOS;

/// <summary>
/// The name input: shows the name from the sign-in; OK registers the new account (or, for a
/// registered one, logs in) with it and goes on to the world map, where a tutorial goes on with
/// its next step.
/// </summary>
public class Register_Name_View : ListView
{
	string _name;

	public override void Setup(ViewData data = null)
	{
		base.Setup(data);
		_titleName = Locale.t("MENU_NAME");
		_name = Game.runtimeData.user != null ? Game.runtimeData.user.name
			: !string.IsNullOrEmpty(Game.runtimeData.registrationSocialName) ? Game.runtimeData.registrationSocialName : Game.runtimeData.registrationSocialUID;

		ListViewAdapter adapter = new ListViewAdapter();
		adapter.Add(new ScrollMenuOptionBasic.Content(_name), null);
		adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("LABEL_OK")), _Confirm);
		listPrefab = ListPrefab.Create(transform, null);
		listPrefab.Setup(adapter, Core.globalPrefab.ScrollMenuOptionBasic, 0);
	}

	void _Confirm()
	{
		AudioController.sfx.Play(SfxId.MENUOPTION_CLICK);
		Game.runtimeData.registrationSocialName = _name;
		ViewController.SwitchView(() => {
			Game.Login(() => {
				MenuLayer.OnEnterUI(() => { ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP); });
			}, true, TencentManager.GetInstance().TC_GetLoginData());
		});
	}
}
