/// <summary>
/// Gives the enemy the skill's element while it lasts and its own element back after; attacks on
/// it are scaled by the skill's DamageRate.
/// </summary>
public class ChangeEnemyElementStatus : EnemyStatus
{
	/// <summary>
	/// Save writes this first; subclasses replace it in their constructors, e.g. with 19.
	/// </summary>
	protected int saveTag = 16;
	protected readonly ChangeEnemyElement skill;

	public ChangeEnemyElementStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		// The skill is looked up by id, so the element and DamageRate come from the registered
		// skill, which may be a subclass.
		skill = MultiActiveSkill.GetSkill<ChangeEnemyElement>(id);
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
		grouping = skill._grouping;
		iconIndex = IconIndex.ICON162;
	}

	/// <summary>
	/// Reads the round count, id and team index in the order Save writes them after the tag; C#
	/// evaluates the arguments left to right.
	/// </summary>
	public ChangeEnemyElementStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate(EnemyInstance enemyInstance)
	{
		base.Activate(enemyInstance);
		SetElement(skill._element);
		enemyInstance.haveChangeElementStatus = true;
		SkillInstance.SkillChangeElementEvent(enemyInstance, skill._element);
		SkillInstance.alterToEnemyDamageEvent += AlterToEnemyDamageFunc;
	}

	public override void DeActivate()
	{
		// Restores mOriElement rather than the element held before Activate.
		SetElement(_enemyInstance.mData.mOriElement);
		_enemyInstance.haveChangeElementStatus = false;
		SkillInstance.alterToEnemyDamageEvent -= AlterToEnemyDamageFunc;
	}

	void SetElement(int element)
	{
		_enemyInstance.mData.mElement = element;
		_enemyInstance.ChangeElementAppearance(element);
	}

	void AlterToEnemyDamageFunc(PlayerMonsterInstance attacker, ref float damage, int element, EnemyInstance enemyInstance, ref bool ignoreElement, bool isTesting, int attackType)
	{
		// The event fires for every enemy, so only hits on this status's enemy are scaled, e.g.
		// 100 at rate 1.5 becomes 150.
		if (enemyInstance == _enemyInstance)
			damage = damage * skill.DamageRate(element);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = saveTag;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
