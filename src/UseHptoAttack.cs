/// <summary>
/// Spends a share of the team's current (or maximum) HP to multiply the whole team's attack for
/// the next numOfRound rounds with a move.
/// </summary>
public class UseHptoAttack : GodFinger
{
	readonly float _hpPercent;
	readonly bool _ofCurrentHP;

	public UseHptoAttack(int numOfRound, float attackRate, float hpPercent, bool ofCurrentHP, int id)
		: base(-1f, false, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, attackRate, 1f, 1f), null)
	{
		_numOfRound = numOfRound;
		_hpPercent = hpPercent;
		_ofCurrentHP = ofCurrentHP;
	}

	float Cost()
	{
		return (_ofCurrentHP ? PlayerData.mCurrentHP : PlayerData.mMaxHP) * _hpPercent;
	}

	public override bool CheckCanUse()
	{
		return PlayerData.mCurrentHP > Cost();
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		HurtPlayerAS.Hurt(Cost());
		base.Activate(playerMonster);
	}
}
