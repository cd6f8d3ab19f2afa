/// <summary>
/// A status that, while it lasts, raises the attack of the skill's races to the team's highest
/// attack times the skill's rate. Activate registers its two delegates with
/// PlayerData.managedAttributeChange at order 2, so they are undone and redone with the other
/// ordered changes, and DeActivate takes them back by owner.
/// </summary>
public class MaxAttackForRacePlayerStatus : PlayerStatus
{
	MaxAttackForRaceAS skill;

	public MaxAttackForRacePlayerStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	/// <summary>
	/// Reads turnLeft, id and the monster's array index in the order Save writes them after its
	/// tag.
	/// </summary>
	public MaxAttackForRacePlayerStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		// The skill is only looked up here, so the delegates must not run before Activate.
		skill = MultiActiveSkill.GetSkill<MaxAttackForRaceAS>(id);
		iconIndex = IconIndex.ICON027;
		grouping = skill._grouping;
		PlayerData.managedAttributeChange.Activate(ActivateAttackDelegate, DeActivateAttackDelegate, 2, this);
	}

	public override void DeActivate()
	{
		PlayerData.managedAttributeChange.DeActivate(this);
	}

	void ActivateAttackDelegate()
	{
		float maxAttack = 0;
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			maxAttack = UnityEngine.Mathf.Max(maxAttack, Labyrinth.LevelPlayerMonster[i].mData.mAttack);
		foreach (PlayerMonsterInstance member in SkillInstance.GetPlayerMonstersByRace(skill._races))
			member.mData.mAttackManager.Add(maxAttack * skill._rate - member.mData.mAttack, this);
	}

	void DeActivateAttackDelegate()
	{
		// Removal by owner leaves other owners' entries alone, so sweeping the whole team is
		// harmless.
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Remove(this);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 32;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
