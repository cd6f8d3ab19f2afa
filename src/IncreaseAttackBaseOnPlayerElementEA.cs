/// <summary>
/// The enemy's attack is multiplied by 1 plus factorPerMonster for each team monster of the
/// element, at most maxFactor.
/// </summary>
public class IncreaseAttackBaseOnPlayerElementEA : IncreaseAttackBaseOnPlayerRaceEA
{
	public IncreaseAttackBaseOnPlayerElementEA(int element, float factorPerMonster, float maxFactor)
		: base(element, factorPerMonster, maxFactor, 1f)
	{
	}

	protected override bool Counts(PlayerMonsterData monster)
	{
		return monster.mElement == _type;
	}
}
