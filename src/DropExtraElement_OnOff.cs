/*
 * While on, watches combos for one element and acts at the end of each whole round in which the
 * puzzle was moved. If that element was eaten, one gem near the end of the gem array is turned
 * into element 6; if it was not, the skill switches itself off. This monster's cooldown countdown
 * stays frozen for as long as the skill is on, and the combo handler's flag is cleared by the
 * round handler.
 */
using UnityEngine;

public class DropExtraElement_OnOff : OnOffActiveSkill
{
    private readonly int _element;
    private readonly int _extraDropNum;
    private PlayerMonsterInstance _playerMonster;

    private bool haveEatenCorrectElementThisRound;

    SkillOutcome skillOutcome1;
    SkillOutcome skillOutcome2;

    public DropExtraElement_OnOff(int element, int extraDropNum)
    {
        _element = element;
        _extraDropNum = extraDropNum;

        skillOutcome1 = new SO_DeActivateOnOffIfConditionNotMet();
        skillOutcome2 = new SO_FreezeReduceCD(PlayerMonsterGetType.SELF, null);

        activeSkillType = 1;
        onIconIndex = IconIndex.ICON162;
        onOffASGroup = OnOffActiveSkill.OnOffASGroup.DropExtraElement_OnOff;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
    {
        _playerMonster = playerMonster;

        SkillInstance.eatComboEvent += EatComboFunc;
        SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;

        _playerMonster.freezeCDCountDown.SetTrue(this);
    }

    protected override void ActivateToOff()
    {
        SkillInstance.eatComboEvent -= EatComboFunc;
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;

        _playerMonster.freezeCDCountDown.SetFalse(this);
    }

    void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
    {
        if (element == _element)
        {
            haveEatenCorrectElementThisRound = true;
        }
    }

    void EndWholeRoundFunc()
    {
        // Rounds without a move leave the flag and the skill untouched.
        if (Puzzle.protectedData.haveMoved)
        {
            if (haveEatenCorrectElementThisRound)
            {
                haveEatenCorrectElementThisRound = false;

                // The seeded roll picks a starting offset counted back from the end of the gem
                // array. The two loops scan offsets from rand to 29 and then from 0 to rand-1, so
                // each of the last 30 gems is checked once, wrapping around. With rand 25, offsets
                // 25 to 29 are checked first, then 0 to 24.
                int rand = RandLib.RangeWithOverrideSeed(0, 30, RestoreGameplay.randomSeed + 59);

                for (int i = rand; i < 30; i++)
                {
                    if (Puzzle.protectedInstance.puzzleGems[Puzzle.numOfPuzzleGem - 1 - i].element != 6)
                    {
                        Puzzle.SkillChangeElement(new int[] { Puzzle.numOfPuzzleGem - 1 - i }, 6, false, 1, 4);
                        // Only the first gem found that is not already element 6 is changed; if
                        // all 30 already are, nothing changes.
                        return;
                    }
                }

                for (int i = 0; i < rand; i++)
                {
                    if (Puzzle.protectedInstance.puzzleGems[Puzzle.numOfPuzzleGem - 1 - i].element != 6)
                    {
                        Puzzle.SkillChangeElement(new int[] { Puzzle.numOfPuzzleGem - 1 - i }, 6, false, 1, 4);
                        return;
                    }
                }
            }
            else
            {
                haveEatenCorrectElementThisRound = false;

                // A moved round without the element being eaten ends the skill.
                DeActivateThis(_playerMonster);
            }
        }


    }
}
