using System;

/// <summary>The quest menu: its tabs are reward lists of the quest types.</summary>
public class Quest_Menu_View : View
{
	/// <summary>Fetches the list of the quest type into Game.runtimeData.rewards and makes it the current one.</summary>
	public static void GetRewardList(QuestType questType, Action onDone)
	{
		Game.runtimeData.questType = questType;
		Game.GetRewardList(onDone, null, questType);
	}
}
