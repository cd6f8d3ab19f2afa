/// <summary>
/// The enemy's attack is multiplied by baseFactor plus factorPerMonster for each team monster of
/// the race, at most maxFactor.
/// </summary>
public class IncreaseAttackBaseOnPlayerRaceEA : BossRuleEA
{
	protected readonly int _type;
	readonly float _factorPerMonster;
	readonly float _maxFactor;
	readonly float _baseFactor;

	public IncreaseAttackBaseOnPlayerRaceEA(int race, float factorPerMonster, float maxFactor, float baseFactor)
	{
		_type = race;
		_factorPerMonster = factorPerMonster;
		_maxFactor = maxFactor;
		_baseFactor = baseFactor;
	}

	protected virtual bool Counts(PlayerMonsterData monster)
	{
		return monster.IsRace(_type);
	}

	protected override float AttackFactor()
	{
		float factor = _baseFactor;
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			if (Counts(Labyrinth.LevelPlayerMonster[i].mData))
				factor += _factorPerMonster;
		return UnityEngine.Mathf.Min(factor, _maxFactor);
	}
}
