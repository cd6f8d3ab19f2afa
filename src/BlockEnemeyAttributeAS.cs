/// <summary>
/// For numOfTurn rounds, enemy attributes of the type are blocked (at blockRate, -1 for fully).
/// </summary>
public class BlockEnemeyAttributeAS : PlayerStatusActiveSkill
{
	public readonly EnemyAttributeType _type;
	public readonly int _blockRate;

	public BlockEnemeyAttributeAS(EnemyAttributeType type, int blockRate, int grouping, int numOfTurn, int id)
	{
		_type = type;
		_blockRate = blockRate;
		_grouping = grouping;
		_numOfTurn = numOfTurn;
		_id = id;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new BlockEnemeyAttributePlayerStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
