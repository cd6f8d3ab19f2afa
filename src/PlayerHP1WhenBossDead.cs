/// <summary>
/// Killing the enemy drops the player's HP to 1; with onlyByGemAttack only when it falls during
/// the puzzle round. With resetSkills every active skill must also charge again from the start.
/// </summary>
public class PlayerHP1WhenBossDead : BossRuleEA
{
	readonly bool _onlyByGemAttack;
	readonly bool _resetSkills;

	public PlayerHP1WhenBossDead(bool onlyByGemAttack, bool resetSkills)
	{
		_onlyByGemAttack = onlyByGemAttack;
		_resetSkills = resetSkills;
	}

	protected override void Died()
	{
		if (_onlyByGemAttack && !Puzzle.duringPuzzleRound)
			return;
		if (PlayerData.mCurrentHP > 1f)
			Labyrinth.instance.ApplyEffectToPlayer(1f - PlayerData.mCurrentHP);
		for (int i = 0; _resetSkills && i < Labyrinth.LevelPlayerMonster.Count; i++)
			Labyrinth.LevelPlayerMonster[i].mData.currentActiveSkillRound = Labyrinth.LevelPlayerMonster[i].mData.totalActiveSkillRound;
	}
}
