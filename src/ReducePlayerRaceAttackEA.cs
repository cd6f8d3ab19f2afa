/// <summary>
/// While the enemy lives the team monsters of the race attack at half strength.
/// </summary>
public class ReducePlayerRaceAttackEA : BossRuleEA
{
	protected readonly int _type;
	readonly float _attackFactor;

	/// <summary>
	/// The public constructor fixes the factor at 0.5. Other factors come only through subclasses,
	/// which use the protected constructor.
	/// </summary>
	public ReducePlayerRaceAttackEA(int race) : this(race, 0.5f)
	{
	}

	protected ReducePlayerRaceAttackEA(int type, float attackFactor)
	{
		_type = type;
		_attackFactor = attackFactor;
	}

	protected virtual bool Reduces(PlayerMonsterData monster)
	{
		return monster.IsRace(_type);
	}

	protected override void _Activate()
	{
		base._Activate();
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			if (Reduces(Labyrinth.LevelPlayerMonster[i].mData))
				Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Multiply(_attackFactor, this);
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		// Removing from every team monster means nothing depends on Reduces giving the same
		// answers as it did at activation.
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Remove(this);
	}
}
