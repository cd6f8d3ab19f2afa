using System;
using TOS;

/// <summary>
/// The quest menu: a row per reward list (missions, promotions, rewards, VIP), each opening its
/// list in the reward view, which comes back here.
/// </summary>
public class Quest_Menu_View : ListView
{
	static readonly string[] _titles = { "LABEL_TC_108", "LABEL_TC_109", "LABEL_TC_169", "LABEL_TC_170" };

	/// <summary>Fetches the list of the quest type into Game.runtimeData.rewards and makes it the current one.</summary>
	public static void GetRewardList(QuestType questType, Action onDone)
	{
		Game.runtimeData.questType = questType;
		Game.GetRewardList(onDone, null, questType);
	}

	public override void Setup(ViewData data = null)
	{
		base.Setup(data);
		_titleName = Locale.t("MENU_QUEST");
		ListViewAdapter adapter = new ListViewAdapter();
		foreach (QuestType type in Enum.GetValues(typeof(QuestType))) {
			QuestType questType = type;
			adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t(_titles[(int)type])), () => {
				AudioController.sfx.Play(SfxId.MENUOPTION_CLICK);
				ViewController.SwitchView(() => GetRewardList(questType, () => {
					Game.runtimeData.rewardDisplayType = RewardDisplayType.BASIC;
					Game.runtimeData.gotoRewardFrom = ViewIndex.QUEST_MENU;
					ViewController.SwitchView(ViewIndex.SOCIAL_REWARD);
				}));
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
