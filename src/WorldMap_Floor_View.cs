using TOS;

/// <summary>
/// The current stage's floors with their stamina, the player's stamina in the title. A row enters
/// the floor with the current team and no helper; a floor the server refuses shows its message and
/// the list stays.
/// </summary>
public class WorldMap_Floor_View : ListView
{
	public override void Setup(ViewData data = null)
	{
		base.Setup(data);
		_titleName = Locale.t("WORLDMAP_FLOOR_TITLE", "@name", Game.runtimeData.currentStage.name, "@num", Game.runtimeData.user.currentStamina, "@max", Game.runtimeData.user.maxStamina);
		ListViewAdapter adapter = new ListViewAdapter();
		foreach (Floor floor in Game.runtimeData.currentStage.floors) {
			Floor f = floor;
			adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("WORLDMAP_FLOOR", "@name", f.name, "@num", f.stamina)), () => Enter(f));
		}
		listPrefab = ListPrefab.Create(transform, null);
		listPrefab.Setup(adapter, Core.globalPrefab.ScrollMenuOptionBasic, 0);
	}

	/// <summary>The sign-in's STATE_ENTER_CURRENT_FLOOR enters the floor with the server, then Core.GamePlayEnter.</summary>
	public static void Enter(Floor floor)
	{
		AudioController.sfx.Play(SfxId.MENUOPTION_CLICK);
		Game.runtimeData.currentStage = floor.stage;
		Game.runtimeData.currentFloor = floor;
		Game.runtimeData.currentSelectedHelper = null;
		TencentManager.successAction = () => ViewController.SwitchView(() => {
			Game.NetworkWaiting();
			Core.gamePlayDataReady = true;
			Core.GamePlayEnter();
		});
		TencentManager.cancelAction = () => { };
		TencentManager.GetInstance().TC_RefreshToken(Game.runtimeData.registrationType, TencentManager.STATE_ENTER_CURRENT_FLOOR);
	}

	public override void BackPressed()
	{
		AudioController.sfx.Play(SfxId.BACK_PRESS);
		ViewController.SwitchView(Game.runtimeData.currentZone.isStoryZone ? ViewIndex.WORLDMAP_STORYLIST : ViewIndex.WORLDMAP_STAGE);
	}
}
