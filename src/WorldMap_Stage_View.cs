using TOS;

/// <summary>
/// The current zone's stages; a row makes the stage current and opens its floor list.
/// </summary>
public class WorldMap_Stage_View : ListView
{
	public override void Setup(ViewData data = null)
	{
		base.Setup(data);
		_titleName = Game.runtimeData.currentZone.name;
		ListViewAdapter adapter = new ListViewAdapter();
		foreach (Stage stage in Game.runtimeData.currentZone.stages) {
			Stage s = stage;
			adapter.Add(new ScrollMenuOptionBasic.Content(s.name), () => {
				AudioController.sfx.Play(SfxId.MENUOPTION_CLICK);
				Game.runtimeData.currentStage = s;
				ViewController.SwitchView(ViewIndex.WORLDMAP_FLOOR);
			});
		}
		listPrefab = ListPrefab.Create(transform, null);
		listPrefab.Setup(adapter, Core.globalPrefab.ScrollMenuOptionBasic, 0);
	}

	public override void BackPressed()
	{
		AudioController.sfx.Play(SfxId.BACK_PRESS);
		ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
	}
}
