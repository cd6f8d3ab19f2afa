/// <summary>
/// Heals the caster's team each round through SO_HealEachTurn; Activate finds the HealEachTurn
/// skill by id and fixes the amount then, as mFinalHeal times its rate, e.g. 1000 × 0.5 = 500. Save
/// writes 5, then turns left, id and team index; the restore constructor reads the last three in
/// that order.
/// </summary>
public class HealEachTurnStatus : PlayerStatus
{
	SkillOutcome heal;

	public HealEachTurnStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	public HealEachTurnStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		HealEachTurn skill = MultiActiveSkill.GetSkill<HealEachTurn>(id);
		iconIndex = IconIndex.ICON012;
		grouping = skill._grouping;
		heal = new SO_HealEachTurn(PlayerData.mFinalHeal * skill._recoverRate);
		heal.Activate(null, _playerMonsterInstance);
	}

	public override void DeActivate()
	{
		heal.DeActivate();
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 5;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
