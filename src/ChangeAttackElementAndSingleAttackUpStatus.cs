/// <summary>
/// Status of ChangeAttackElementAndSingleAttackUp. While active it hooks the alterToEnemyDamage00
/// event, so hits by monsters of the skill's fromElement get their element bonus worked out as if
/// they were toElement against the enemy's element. It then sets ignoreElement so that later
/// element handling skips them. Hits with no attacker, or whose element is already ignored, are
/// left alone. Both constructors set save tag 33.
/// </summary>
public class ChangeAttackElementAndSingleAttackUpStatus : IncreaseSelfDamageASStatus
{
	public ChangeAttackElementAndSingleAttackUpStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 33;
	}

	public ChangeAttackElementAndSingleAttackUpStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 33;
	}

	public override void Activate()
	{
		base.Activate();
		SkillInstance.alterToEnemyDamage00Event += AlterToEnemyDamageFunc;
	}

	public override void DeActivate()
	{
		base.DeActivate();
		SkillInstance.alterToEnemyDamage00Event -= AlterToEnemyDamageFunc;
	}

	/// <summary>
	/// The element bonus is worked out here in the new element, and the later element stage is
	/// skipped.
	/// </summary>
	void AlterToEnemyDamageFunc(PlayerMonsterInstance attacker, ref float damage, int element, EnemyInstance enemyInstance, ref bool ignoreElement, bool isTesting, int attackType)
	{
		ChangeAttackElementAndSingleAttackUp change = (ChangeAttackElementAndSingleAttackUp)skill;
		if (attacker == null || ignoreElement || attacker.mData.mElement != change._fromElement)
			return;
		damage = Element.CountElementEffectDamage(damage, change._toElement, enemyInstance.mData.mElement);
		ignoreElement = true;
	}
}
