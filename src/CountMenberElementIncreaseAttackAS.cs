/// <summary>
/// For numOfTurn rounds, the team's attack rises by ratePerElement for each element in the team,
/// up to maxRate: five elements at 0.5 give 3.5, capped at 3.
/// </summary>
public class CountMenberElementIncreaseAttackAS : IncreaseSelfDamageAS
{
	readonly float _maxRate;

	public CountMenberElementIncreaseAttackAS(float ratePerElement, float maxRate, int numOfTurn, int id) : base(ratePerElement, numOfTurn, id)
	{
		_maxRate = maxRate;
		_grouping = 258;
	}

	public override int[] Members(PlayerMonsterInstance caster)
	{
		return Members(PlayerMonsterGetType.WHOLE_TEAM, null, caster);
	}

	public override float Rate()
	{
		return UnityEngine.Mathf.Min(_maxRate, 1f + _rate * SkillInstance.GetNumOfPlayerElement());
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new CountMenberElementIncreaseAttackStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
