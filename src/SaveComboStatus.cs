/*
 * Carries combos into the next round: after each player attack the round's combo count is saved,
 * the next combo eaten adds it to the puzzle's additional combos, and a pending count survives a
 * battle save.
 */
using UnityEngine;

/// <summary>
/// The combos waiting to be added are saved with the status.
/// </summary>
public class SaveComboStatus : PlayerStatus
{
	bool keepAdding;
	int savedCombo;
	int addedCombo;

	public SaveComboStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	/// <summary>
	/// Arguments are evaluated left to right, so the counter reads the turn count, skill id and
	/// team index in the order Save writes them after its 40.
	/// </summary>
	public SaveComboStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
		savedCombo = saveArray[saveArrayCounter++];
	}

	public override void Activate()
	{
		SaveCombo skill = MultiActiveSkill.GetSkill<SaveCombo>(id);
		iconIndex = IconIndex.ICON081;
		grouping = skill._grouping;
		keepAdding = skill._keepAdding;
		SkillInstance.eatComboEvent += EatComboFunc;
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
	}

	public override void DeActivate()
	{
		SkillInstance.eatComboEvent -= EatComboFunc;
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
	}

	/// <summary>
	/// The saved combos join the count at the round's first combo.
	/// </summary>
	void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		// This runs for every combo eaten, but savedCombo is zeroed here, so only the round's
		// first combo adds anything.
		Puzzle.instance.additionalCombo += savedCombo;
		addedCombo += savedCombo;
		savedCombo = 0;
	}

	void PerformPlayerAttackFunc()
	{
		// Without keepAdding the combos added this round are taken back out: a display of 9 with 5
		// added saves 4, while keepAdding saves 9.
		savedCombo = Puzzle.protectedData.comboTextDisplayNum - (keepAdding ? 0 : addedCombo);
		addedCombo = 0;
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 40;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
		saveArray[saveArrayCounter++] = savedCombo;
	}
}
