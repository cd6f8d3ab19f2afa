/// <summary>
/// A parry status on the team. Activate looks up its ParryStatusAS by id and registers with
/// PlayerData.parryManager a share of min(1, parryRate) times the part not yet parried: with 0.5
/// and 0.2 already held, 0.5 × 0.8 = 0.4. When the skill's damageTakenRate is 0 or more, it also
/// turns on a damage-taken outcome for the caster. DeActivate undoes both. Save writes tag 54, then
/// turnLeft, id and the caster's team index, and the array constructor reads those three back in
/// that order.
/// </summary>
public class ParryPlayerStatus : PlayerStatus
{
	SkillOutcome damageTakenRate;

	public ParryPlayerStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	public ParryPlayerStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	/// <summary>
	/// The parry share is added on top of what other skills already give, as LowerHPMoreParry does.
	/// </summary>
	public override void Activate()
	{
		ParryStatusAS skill = MultiActiveSkill.GetSkill<ParryStatusAS>(id);
		iconIndex = IconIndex.ICON028;
		grouping = skill._grouping;
		PlayerData.parryManager.Add(UnityEngine.Mathf.Min(1f, skill._parryRate) * (1 - PlayerData.parryRate), this);
		if (skill._damageTakenRate >= 0)
		{
			damageTakenRate = new SO_PlayerDamageTakenRate(skill._damageTakenRate);
			damageTakenRate.Activate(null, _playerMonsterInstance);
		}
	}

	public override void DeActivate()
	{
		PlayerData.parryManager.Remove(this);
		if (damageTakenRate != null)
			damageTakenRate.DeActivate();
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 54;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
