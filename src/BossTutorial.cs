using UnityEngine;
using System.Collections;

/// <summary>
/// A floor's dialogue: the first lines when the boss zone is reached (or at once for a start
/// dialogue), the rest after the boss falls, before the victory goes on.
/// </summary>
public class BossTutorial : Tutorial
{
	string[] lines;
	int numFirst, numEnd;
	bool atStart;

	void Awake()
	{
		instance = this;
	}

	public void Set(int numFirst, int numEnd, string[] lines, bool atStart = false)
	{
		this.numFirst = numFirst;
		this.numEnd = numEnd;
		this.lines = lines;
		this.atStart = atStart;
	}

	public override IEnumerator showTutorial(int step)
	{
		while (!atStart && (Labyrinth.protectedData.currentBattleZoneIndex < Labyrinth.protectedData.totalBattleZone || !Labyrinth.isDuringBattlePhase))
			yield return null;
		yield return StartCoroutine(Show(0, numFirst));
		if (numEnd > 0)
			SkillInstance.victoryEvent += EndLines;
		else
			Destroy();
	}

	void EndLines(ref bool skipVictoryFlow)
	{
		skipVictoryFlow = true;
		SkillInstance.victoryEvent -= EndLines;
		StartCoroutine(ShowEnd());
	}

	IEnumerator ShowEnd()
	{
		yield return StartCoroutine(Show(numFirst, numEnd));
		Labyrinth.instance.StartCoroutine(Labyrinth.instance.Victory());
		Destroy();
	}

	IEnumerator Show(int from, int count)
	{
		RestoreGameplay.BlockInput(true);
		for (int i = from; i < from + count; i++)
		{
			bool next = false;
			DialogBuilder db = new DialogBuilder();
			db.SetTitle(Locale.t(lines[i]));
			db.AddButton(Locale.t("LABEL_OK"), () => next = true, false, true, 500, false, 0, false, false);
			db.Show(true);
			while (!next)
				yield return null;
		}
		RestoreGameplay.BlockInput(false);
	}
}
