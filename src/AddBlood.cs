/// <summary>
/// Heals the team by its recover (or the caster's alone) times the multiplier.
/// </summary>
public class AddBlood : ActiveSkill
{
	protected float _amount;
	readonly bool _useCasterRecover;

	public AddBlood(float amount, bool useCasterRecover)
	{
		_amount = amount;
		_useCasterRecover = useCasterRecover;
	}

	protected virtual float GetHeal(PlayerMonsterInstance caster)
	{
		return (_useCasterRecover ? caster.mData.mRecover : PlayerData.mHeal) * _amount;
	}

	/// <summary>
	/// Nothing to do at full HP.
	/// </summary>
	public override bool CheckCanUse()
	{
		return PlayerData.mCurrentHP < PlayerData.mMaxHP;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		Heal(GetHeal(playerMonster));
	}

	public static void Heal(float amount)
	{
		Labyrinth.instance.HealPlayer((int)amount, false);
	}
}
