using UnityEngine;
using TOS;

/// <summary>
/// The team tab: the current team's cards (a long press shows a card) and the way to edit the
/// team. A team changed by the edit is sent to the server when it is shown here again.
/// </summary>
public class Team_Team_View : ListView
{
	public override void Setup(ViewData data = null)
	{
		base.Setup(data);
		_titleName = Locale.t("MENU_32");
		if (Game.runtimeData.teamChanged) {
			Game.UserInfoUpdated();
		}

		foreach (var slot in Game.runtimeData.user.currentTeam.cards) {
			if (slot.Value == null) continue;
			CardIcon icon = CardIcon.Create(slot.Value, transform);
			icon.name = "TeamCard" + slot.Key;
			icon.transform.localPosition = new Vector3(20 + 120 * slot.Key, -150, -1);
		}

		ListViewAdapter adapter = new ListViewAdapter();
		adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("MENU_TEAM_EDIT")), () => {
			AudioController.sfx.Play(SfxId.MENUOPTION_CLICK);
			ViewController.SwitchView(ViewIndex.TEAM_SELECTION_MULTI);
		});
		listPrefab = ListPrefab.Create(transform, null);
		listPrefab.Setup(adapter, Core.globalPrefab.ScrollMenuOptionBasic, 0);
	}

	public override void BackPressed()
	{
		AudioController.sfx.Play(SfxId.BACK_PRESS);
		ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
	}
}
