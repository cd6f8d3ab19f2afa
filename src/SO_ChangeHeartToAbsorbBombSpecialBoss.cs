/// <summary>
/// As SO_ChangeHeartToAbsorbBombBoss, and each heart bomb the player erases also drains
/// healPercentPerErase of the player's maximum HP.
/// </summary>
public class SO_ChangeHeartToAbsorbBombSpecialBoss : SO_ChangeHeartToAbsorbBombBoss
{
	readonly float _drainShare;
	BombGemV2EA bossSkill;

	public SO_ChangeHeartToAbsorbBombSpecialBoss(int element, float healPercentPerErase, float maxHealPercentPerRound)
		: base(element, healPercentPerErase, maxHealPercentPerRound)
	{
		_drainShare = healPercentPerErase;
	}

	protected override void _Activate()
	{
		base._Activate();
		bossSkill = _enemyAttribute as BombGemV2EA;
		if (bossSkill != null)
			bossSkill.erasedBombEvent += ErasedBombFunc;
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		if (bossSkill != null)
			bossSkill.erasedBombEvent -= ErasedBombFunc;
	}

	void ErasedBombFunc(bool isErasedByEraseGem)
	{
		if (!isErasedByEraseGem && PlayerData.mCurrentHP > 0)
			Labyrinth.instance.ApplyEffectToPlayer(-_drainShare * PlayerData.mMaxHP);
	}
}
