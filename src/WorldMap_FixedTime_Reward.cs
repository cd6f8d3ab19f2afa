using System.Linq;

/// <summary>
/// The timed gift on the world map: the stamina the server hands out at its set times, an
/// unclaimed RECOVERY reward in the reward list. Setup asks for the list and shows the gift while
/// there is one; ClaimReward claims it and tells what it gave.
/// </summary>
public class WorldMap_FixedTime_Reward : WorldMap_Item {
	Reward _reward;

	public void Setup() {
		Game.GetRewardList(() => {
			_reward = Game.runtimeData.rewards.FirstOrDefault(r => r.rewardType == Reward.Type.RECOVERY && !r.claimed && !r.isLocked);
			// The map may have been left before the list came.
			if (this != null) SetActive(_reward != null);
		});
	}

	public void ClaimReward() {
		SetActive(false);
		Game.ClaimReward(_reward.rewardId, (diamondCompensated, pendingDiamond, amount) => {
			var dialog = new DialogBuilder();
			dialog.SetTitle(_reward.title);
			dialog.SetMessage(Reward.GetRewardDetailByType(_reward.rewardType, amount, 0));
			dialog.AddButton(Locale.t("LABEL_OK"), null);
			dialog.Show();
		}, true, TencentManager.GetInstance().TC_GetLoginData());
	}
}
