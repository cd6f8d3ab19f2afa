/*
 * Skill that, while switched on, counts the combos eaten in the current player round. Once that
 * count passes a threshold, each further combo rolls one random number that raises the puzzle's
 * additional-combo counter, lowers it, or leaves it unchanged. Switching on subscribes two
 * handlers to SkillInstance events and switching off removes them, so the counting only happens
 * while the skill is on.
 */
using UnityEngine;

public class AddAdditionalCombo_OnOff : OnOffActiveSkill
{
    private readonly int _overThisNumStartCount;
    private readonly float _chanceAddCombo;
    private readonly float _chanceDecreaseCombo;

    private int numCombo;

    public AddAdditionalCombo_OnOff( int overThisNumStartCount, float chanceAddCombo, float chanceDecreaseCombo)
    {
        _overThisNumStartCount = overThisNumStartCount;
        _chanceAddCombo = chanceAddCombo;
        _chanceDecreaseCombo = chanceDecreaseCombo;
        onOffASGroup = OnOffActiveSkill.OnOffASGroup.AddAdditionalCombo_OnOff;
        activeSkillType = 1;
        onIconIndex = IconIndex.ICON081;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
    {
        SkillInstance.startProcessPlayerRoundEvent += StartProcessPlayerRoundFunc;
        SkillInstance.eatComboEvent += EatComboFunc;
    }

    protected override void ActivateToOff()
    {
        SkillInstance.startProcessPlayerRoundEvent -= StartProcessPlayerRoundFunc;
        SkillInstance.eatComboEvent -= EatComboFunc;
    }

    void StartProcessPlayerRoundFunc()
    {
        numCombo = 0;
    }

    void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
    {
        // numCombo is reset at the start of each player round, so only that round's combos count.
        numCombo++;
       
        // With a threshold of 3, the first three combos of a round return here and the fourth one
        // onward rolls.
        if ( numCombo <= _overThisNumStartCount)
        {
            return;
        }

        float rand = RandLib.Range(0f,1f,4);

        // One roll picks the outcome. With add 0.2 and decrease 0.1, a roll below 0.2 adds, a roll
        // from 0.2 up to 0.3 removes, and 0.3 or more does nothing.
        if (rand < _chanceAddCombo)
        {
            Puzzle.instance.additionalCombo++;
        }
        else if (rand<_chanceAddCombo +_chanceDecreaseCombo)
        {

            // The counter is only decremented while it is at least 1, so this branch never takes
            // it below zero.
            if ( Puzzle.instance.additionalCombo >= 1)
            {
                Puzzle.instance.additionalCombo--;
            }
        }
       
    }
}
