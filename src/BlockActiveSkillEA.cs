/// <summary>
/// While the enemy lives the team monsters of the race and element (0 for any) cannot use their
/// active skills. Blocking the lockActiveSkill type frees them at the next drag or round end.
/// </summary>
public class BlockActiveSkillEA : BossRuleEA
{
	readonly int _race;
	readonly int _element;

	public BlockActiveSkillEA(int race, int element)
	{
		enemyAttributeType = EnemyAttributeType.lockActiveSkill;
		_race = race;
		_element = element;
	}

	protected virtual bool Locks(int index, PlayerMonsterData monster)
	{
		return (_race == 0 || monster.IsRace(_race)) && (_element == 0 || monster.mElement == _element);
	}

	protected void Refresh()
	{
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			PlayerMonsterInstance monster = Labyrinth.LevelPlayerMonster[i];
			if (Blocked || !Locks(i, monster.mData))
				monster.playerCanUseSkill.SetTrue(this);
			else
				monster.playerCanUseSkill.SetFalse(this);
		}
	}

	protected override void _Activate()
	{
		base._Activate();
		Refresh();
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			Labyrinth.LevelPlayerMonster[i].playerCanUseSkill.SetTrue(this);
	}

	protected override void StartMove()
	{
		base.StartMove();
		Refresh();
	}

	protected override void Round()
	{
		Refresh();
	}
}
