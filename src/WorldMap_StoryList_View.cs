/*
 * Flattens the current zone's stages into one list of floors, stage by stage, each labelled with
 * its name and stamina cost; Back returns straight to the world map rather than to a stage list.
 */
using System.Linq;
using TOS;

/// <summary>
/// The story zone's floors; a row enters the floor as the floor list does.
/// </summary>
public class WorldMap_StoryList_View : ListView
{
	public override void Setup(ViewData data = null)
	{
		base.Setup(data);
		_titleName = Game.runtimeData.currentZone.name;
		ListViewAdapter adapter = new ListViewAdapter();
		foreach (Floor floor in Game.runtimeData.currentZone.stages.SelectMany(s => s.floors)) {
			// Each row's handler keeps its own floor through this copy.
			Floor f = floor;
			adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("WORLDMAP_FLOOR", "@name", f.name, "@num", f.stamina)), () => WorldMap_Floor_View.Enter(f));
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
