/// <summary>
/// Each gem of the element erased has chance to heal the enemy by sharePerGem of its maximum HP,
/// up to maxShare in a round.
/// </summary>
public class EatGemHealEnemy : EatGemHurtPlayer
{
	public EatGemHealEnemy(int element, float sharePerGem, float maxShare, float chance)
		: base(element, sharePerGem, maxShare, chance)
	{
	}

	protected override void Apply(float share)
	{
		_enemyInstance.Heal(share * _enemyInstance.mData.mMaxHP);
	}
}
