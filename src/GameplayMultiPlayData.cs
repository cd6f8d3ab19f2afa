using System.Linq;
using UnityEngine;

/// <summary>
/// The race a multiplayer floor is played as, made up before the floor is entered: the racers'
/// uids, the local player's first. While it is set, the floor entered is a race
/// (FloorAttributeController). The local player's progress goes to the race, which hands every
/// racer's progress to GameplayMultiPlayController.UpdateProgress; the local link hands it straight
/// back.
/// </summary>
public class GameplayMultiPlayData
{
	public static GameplayMultiPlayData instance;

	public int[] uids;

	public GameplayMultiPlayData(params int[] uids)
	{
		this.uids = uids;
	}

	/// <summary>The racers as they stand when the floor starts, numbered from 1.</summary>
	public SingleMultiPlayerInstance[] GetDataInstances()
	{
		ProgressController.instance.updatedEvent += ReportProgress;
		return uids.Select((uid, i) => new SingleMultiPlayerInstance(uid, i + 1)).ToArray();
	}

	void ReportProgress()
	{
		float progress = ProgressController.instance.progress;
		GameplayMultiPlayController.instance.UpdateProgress(Game.runtimeData.user.uid, progress, RestoreGameplay.averageCombo, PlayerData.mCurrentHP / PlayerData.mMaxHP, Time.time, progress >= 1);
	}
}
