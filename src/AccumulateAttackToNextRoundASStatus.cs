/// <summary>
/// Holds each member's attack while more than one round is left and releases it, times the
/// skill's rate, in the last round. The held attack is saved with the status.
/// </summary>
public class AccumulateAttackToNextRoundASStatus : PlayerStatus
{
	/// <summary>
	/// Save writes this tag first. The loading constructor starts reading one past it, at turnLeft.
	/// </summary>
	protected int saveTag = 34;
	/// <summary>
	/// There is one entry per team member, indexed like Labyrinth.LevelPlayerMonster.
	/// </summary>
	float[] heldAttack = new float[Labyrinth.LevelPlayerMonster.Count];
	/// <summary>
	/// This is copied from the skill in Activate, so it stays 0 until Activate has run.
	/// </summary>
	float rate;

	public AccumulateAttackToNextRoundASStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	/// <summary>
	/// This reads values back in Save's order after the tag: turnLeft, id, caster index, count,
	/// then each held attack. The base-call arguments are evaluated left to right, so the counter
	/// advances in that order.
	/// </summary>
	public AccumulateAttackToNextRoundASStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
		heldAttack = new float[saveArray[saveArrayCounter++]];
		for (int i = 0; i < heldAttack.Length; i++)
			heldAttack[i] = saveArray[saveArrayCounter++];
	}

	public override void Activate()
	{
		AccumulateAttackToNextRoundAS skill = MultiActiveSkill.GetSkill<AccumulateAttackToNextRoundAS>(id);
		iconIndex = IconIndex.ICON027;
		grouping = skill._grouping;
		rate = skill.Rate;
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
	}

	public override void DeActivate()
	{
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
	}

	/// <summary>
	/// While turnLeft is above 1, each member's power is moved into heldAttack and zeroed. If two
	/// such rounds hold 100 each, the last round adds 200 times rate to that round's own power.
	/// </summary>
	void PerformPlayerAttackFunc()
	{
		for (int i = 0; i < heldAttack.Length; i++)
		{
			PlayerMonsterData data = Labyrinth.LevelPlayerMonster[i].mData;
			if (turnLeft > 1)
			{
				heldAttack[i] += data.mAimPower;
				data.mAimPower = 0;
			}
			else if (heldAttack[i] > 0)
			{
				data.mAimPower += heldAttack[i] * rate;
				heldAttack[i] = 0;
				Labyrinth.LevelPlayerMonster[i].JumpDigital();
				Labyrinth.delayPlayerAttack = true;
			}
		}
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = saveTag;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
		saveArray[saveArrayCounter++] = heldAttack.Length;
		// The held attack is truncated to int, so fractions are lost across a save: 150.7 reloads
		// as 150.
		for (int i = 0; i < heldAttack.Length; i++)
			saveArray[saveArrayCounter++] = (int)heldAttack[i];
	}
}
