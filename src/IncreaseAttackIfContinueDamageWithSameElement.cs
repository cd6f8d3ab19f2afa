/// <summary>
/// Lasts while the team erases the element every round: each such round in a row raises the
/// attack of the element's monsters by half again (1, 1.5, 2, ...); a round without it ends it.
/// </summary>
public class IncreaseAttackIfContinueDamageWithSameElement : PlayerStatusActiveSkill
{
	public readonly int _element;

	public IncreaseAttackIfContinueDamageWithSameElement(int element, int id)
	{
		_element = element;
		_id = id;
		_numOfTurn = 99999;
		_grouping = 206;
	}

	/// <summary>
	/// Whether the round just played keeps the streak going.
	/// </summary>
	public virtual bool Continued()
	{
		return Puzzle.haveErasedEachRound[_element];
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(NewStatus(playerMonsterInstance), true);
	}

	protected virtual PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new IncreaseAttackIfContinueDamageWithSameElementStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
