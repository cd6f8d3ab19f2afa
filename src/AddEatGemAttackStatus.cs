/*
 * While the status lasts, the power percent of every eaten gem is scaled by the skill's rate,
 * which Activate reads from the skill by id. Save writes tag 23, turnLeft, id and caster index,
 * and the loading constructor reads the last three back in that order.
 */
using UnityEngine;

public class AddEatGemAttackStatus : PlayerStatus
{
	float rate;

	public AddEatGemAttackStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	public AddEatGemAttackStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		AddEatGemAttackAS skill = MultiActiveSkill.GetSkill<AddEatGemAttackAS>(id);
		iconIndex = IconIndex.ICON027;
		grouping = skill._grouping;
		rate = skill._rate;
		SkillInstance.eatGemEvent += EatGemFunc;
	}

	public override void DeActivate()
	{
		SkillInstance.eatGemEvent -= EatGemFunc;
	}

	void EatGemFunc(int magnitude, int numOfLv2, int element, Vector3 eatPos, bool fullCharge, ref float percent, ref float additionalPercentToMagnitude, int originalElement)
	{
		// percent is passed by ref, so handlers that run after this one see the scaled value: with
		// a rate of 1.5, 0.4 becomes 0.6.
		percent = percent * rate;
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 23;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
