/// <summary>
/// Skill that plays the basic skill sound and adds an IncreaseType3PassiveSkillMaxAttackStatus. The
/// status carries the increase amount, turn count, id and combine count, and its grouping is always
/// 37.
/// </summary>
public class IncreaseType3PassiveSkillMaxAttack : PlayerStatusActiveSkill
{
	private readonly int _increaseNum;

	public IncreaseType3PassiveSkillMaxAttack(int increaseNum, int numOfTurn, int id, int canCombineNum = 0)
	{
		_increaseNum = increaseNum;
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 37;
		_canCombineNum = canCombineNum;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new IncreaseType3PassiveSkillMaxAttackStatus(_increaseNum, _numOfTurn, _id, _canCombineNum), true);
	}
}
