/// <summary>
/// Switches off the enemy attributes of one type: on at most maxNum enemies, or on all of them.
/// </summary>
public class RemoveEnemyAttributeAS : ActiveSkill
{
	readonly EnemyAttributeType _type;
	readonly int _maxNum;
	readonly bool _removeAll;

	public RemoveEnemyAttributeAS(EnemyAttributeType type, int maxNum, bool removeAll)
	{
		_type = type;
		_maxNum = maxNum;
		_removeAll = removeAll;
	}

	public override bool CheckCanUse()
	{
		return SkillInstance.HaveEnemeyWithSpecificAttribute(_type);
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		EnemyAttribute[] attributes = null;
		int[] enemyIndex = null;
		SkillInstance.GetEnemeyWithSpecificAttribute(_type, ref attributes, ref enemyIndex);
		for (int i = 0; i < attributes.Length && (_removeAll || i < _maxNum); i++)
		{
			attributes[i].ForceDeActivate();
			attributes[i].isDeActivated = true;
		}
	}
}
