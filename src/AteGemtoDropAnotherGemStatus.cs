/*
 * Holds a timed team status that makes eaten gems of one element force drops of another. Activate
 * looks up the owning skill by id, takes its grouping and subscribes to combo eating, and
 * DeActivate unsubscribes. Save and the loading constructor share one field order.
 */
using UnityEngine;

public class AteGemtoDropAnotherGemStatus : PlayerStatus
{
	protected int saveTag = 57;
	AteGemtoDropAnotherGemAS skill;

	public AteGemtoDropAnotherGemStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	/// <summary>
	/// Arguments evaluate left to right, so turns left, id and team index come off the array in
	/// Save's order after its tag.
	/// </summary>
	public AteGemtoDropAnotherGemStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		skill = MultiActiveSkill.GetSkill<AteGemtoDropAnotherGemAS>(id);
		iconIndex = IconIndex.ICON080;
		grouping = skill._grouping;
		SkillInstance.eatComboEvent += EatComboFunc;
	}

	public override void DeActivate()
	{
		SkillInstance.eatComboEvent -= EatComboFunc;
	}

	void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		if (element == skill._fromElement)
			Puzzle.protectedData.mustDropNum1stPriority[skill._toElement] += numEaten;
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = saveTag;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
