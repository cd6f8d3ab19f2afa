/// <summary>
/// For numOfTurn rounds, the team members of the race gain attackAdd attack, and each of them
/// takes reducePerMember off the damage the team takes. On top, value multiplies the damage taken
/// (reduceMode) or the race members' attack, in every round or, with onlyWhenErased, in rounds
/// where gems of the element were erased.
/// </summary>
public class DragonAttackUpAndReduceDamage : PlayerStatusActiveSkill
{
	public readonly int _attackAdd;
	public readonly float _reducePerMember;
	public readonly int _race;
	public readonly bool _reduceMode;
	public readonly float _value;
	public readonly bool _onlyWhenErased;
	public readonly int _element;

	public DragonAttackUpAndReduceDamage(int numOfTurn, int attackAdd, float reducePerMember, int race, bool reduceMode, float value, bool onlyWhenErased, int element, int id)
	{
		_numOfTurn = numOfTurn;
		_attackAdd = attackAdd;
		_reducePerMember = reducePerMember;
		_race = race;
		_reduceMode = reduceMode;
		_value = value;
		_onlyWhenErased = onlyWhenErased;
		_element = element;
		_id = id;
		_grouping = 227;
	}

	/// <summary>
	/// The multiplier value applies this round.
	/// </summary>
	public bool ValueApplies()
	{
		return !_onlyWhenErased || Puzzle.haveErasedEachRound[_element];
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new DragonAttackUpAndReduceDamageStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
