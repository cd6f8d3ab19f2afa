/// <summary>
/// Runs the other team members' cooldowns down by one, or by the last round's combo count.
/// </summary>
public class ChargePlayerSkill : ActiveSkill
{
	readonly bool _isNumCombo;

	public ChargePlayerSkill(bool isNumCombo = false)
	{
		_isNumCombo = isNumCombo;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		int numRound = _isNumCombo ? Puzzle.protectedData.comboTextDisplayNum : 1;
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			if (Labyrinth.LevelPlayerMonster[i] != playerMonster)
				SO_ReduceCDEachRound.ReduceCD(Labyrinth.LevelPlayerMonster[i], numRound);
	}
}
