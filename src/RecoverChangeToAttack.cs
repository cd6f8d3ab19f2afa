/// <summary>
/// Team monsters of one race gain recoverToAttack times their recovery as attack, and keep
/// recoverLeft times their recovery. Example: (1, 0) turns all recovery into attack.
/// </summary>
public class RecoverChangeToAttack : PassiveSkill2
{
	readonly int _recoverToAttack;
	readonly int _recoverLeft;
	readonly int _race;

	public RecoverChangeToAttack(int recoverToAttack, int recoverLeft, int race)
	{
		_recoverToAttack = recoverToAttack;
		_recoverLeft = recoverLeft;
		_race = race;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		foreach (PlayerMonsterInstance p in SkillInstance.GetPlayerMonstersByRace(new int[] { _race }))
		{
			p.mData.mAttackManager.Add(p.mData.mRecover * _recoverToAttack, this);
			p.mData.mRecoverManager.Multiply(_recoverLeft, this);
		}
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		foreach (PlayerMonsterInstance p in SkillInstance.GetPlayerMonstersByRace(new int[] { _race }))
		{
			p.mData.mAttackManager.Remove(this);
			p.mData.mRecoverManager.Remove(this);
		}
	}
}
