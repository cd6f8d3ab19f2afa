using System.Linq;

/// <summary>
/// The race floor's progress bars: the racers ordered by progress, last the one ahead.
/// </summary>
public class ProgressBarController
{
	public static ProgressBarController instance;
	public SingleMultiPlayerInstance[] sortedMultiPlayerDatas;
	SingleMultiPlayerInstance[] players;

	public static void CreateSingleton(SingleMultiPlayerInstance[] players)
	{
		instance = new ProgressBarController { players = players, sortedMultiPlayerDatas = players };
		SkillInstance.exitGameplayEvent += () => instance = null;
	}

	public void UpdateProgress()
	{
		sortedMultiPlayerDatas = players.OrderBy(p => p.progress).ToArray();
		foreach (SingleMultiPlayerInstance p in players)
			p.SetProgress(p.progress);
	}
}
