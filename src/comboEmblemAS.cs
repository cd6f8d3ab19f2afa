/// <summary>
/// For numOfTurn rounds, the team's attack is multiplied by rate in each round reaching minCombo
/// combos.
/// </summary>
public class comboEmblemAS : IncreaseSelfDamageAS
{
	readonly int _minCombo;

	public comboEmblemAS(int numOfTurn, float rate, int minCombo, int id) : base(rate, numOfTurn, id)
	{
		_minCombo = minCombo;
		_iconIndex = IconIndex.ICON102;
		_grouping = 231;
	}

	public override int[] Members(PlayerMonsterInstance caster)
	{
		return Members(PlayerMonsterGetType.WHOLE_TEAM, null, caster);
	}

	public override float Rate()
	{
		return Puzzle.protectedData.comboTextDisplayNum >= _minCombo ? _rate : 1f;
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new comboEmblemASStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
