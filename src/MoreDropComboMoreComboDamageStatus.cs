/*
 * The status of MoreDropComboMoreComboDamageAS: it doubles its element's drop chance and counts
 * combos made after new gems first fall in a round. eatComboEvent counts only once
 * eventCalledBeforeNewGemMoveDown has fired, so combos from before the first fall are skipped. At
 * the player's attack, each counted combo adds a tenth to the damage, then both fields reset for
 * the next round.
 */
using UnityEngine;

public class MoreDropComboMoreComboDamageStatus : DropHeartToDropOtherASStatus
{
	bool duringFirstDetect = true;
	int dropCombo;

	public MoreDropComboMoreComboDamageStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 56;
	}

	public MoreDropComboMoreComboDamageStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 56;
	}

	public override void Activate()
	{
		base.Activate();
		SkillInstance.eatComboEvent += EatComboFunc;
		SkillInstance.eventCalledBeforeNewGemMoveDown += FirstGemMoveDownFunc;
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
	}

	public override void DeActivate()
	{
		base.DeActivate();
		SkillInstance.eatComboEvent -= EatComboFunc;
		SkillInstance.eventCalledBeforeNewGemMoveDown -= FirstGemMoveDownFunc;
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
	}

	protected override int[] ChangeDropChance(int[] dropChance)
	{
		return GoodLuckDropASStatus.Doubled(dropChance, element);
	}

	void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		if (!duringFirstDetect)
			dropCombo++;
	}

	void FirstGemMoveDownFunc()
	{
		duringFirstDetect = false;
	}

	void PerformPlayerAttackFunc()
	{
		// Three drop combos multiply damage by 1.3; with none, the damage is left as it is.
		if (dropCombo > 0)
			SkillInstance.MultiplyPlayerDamageBeforeAttack(1f + 0.1f * dropCombo, _playerMonsterInstance);
		dropCombo = 0;
		duringFirstDetect = true;
	}
}
