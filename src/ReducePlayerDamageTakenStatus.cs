/// <summary>
/// Status of ReducePlayerDamageTaken. Its settings are read back from the skill table by id.
/// </summary>
public class ReducePlayerDamageTakenStatus : PlayerStatus
{
	/// <summary>
	/// Set in Activate and used in DeActivate, so DeActivate needs Activate to have run first.
	/// </summary>
	SkillOutcome damageTakenRate;

	public ReducePlayerDamageTakenStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	public ReducePlayerDamageTakenStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		ReducePlayerDamageTaken skill = MultiActiveSkill.GetSkill<ReducePlayerDamageTaken>(id);
		iconIndex = IconIndex.ICON028;
		grouping = skill._grouping;
		// Rate is read once, at activation, so in the race variant the member count at that moment
		// holds for the whole status. Two members at 0.1 give 0.8.
		damageTakenRate = new SO_PlayerDamageTakenRate(skill.Rate);
		damageTakenRate.Activate(null, _playerMonsterInstance);
	}

	public override void DeActivate()
	{
		damageTakenRate.DeActivate();
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		// Tag 0 comes first, then turnLeft, id and the caster's index, in the order the save-array
		// constructor reads them.
		saveArray[saveArrayCounter++] = 0;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
