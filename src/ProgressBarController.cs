using System.Linq;

/// <summary>
/// The race floor's progress bars: the racers ordered by progress, last the one ahead.
/// </summary>
public class ProgressBarController
{
	public static ProgressBarController instance;
	SingleMultiPlayerInstance[] players;

	// The order of the racers' current progress, which the bars show.
	public SingleMultiPlayerInstance[] sortedMultiPlayerDatas
	{
		get { return players.OrderBy(p => p.progress).ToArray(); }
	}

	public static void CreateSingleton(SingleMultiPlayerInstance[] players)
	{
		instance = new ProgressBarController { players = players };
		SkillInstance.exitGameplayEvent += () => instance = null;
	}

	public void UpdateProgress()
	{
		foreach (SingleMultiPlayerInstance p in players)
			p.SetProgress(p.progress);
	}
}
