/*
 * Lets the player move gems freely within the time limit while switched on. It blocks enemy status
 * skills and extra rounds through shared counters, which switching off decrements again. Starting
 * a gem move adds a top-part block keyed by this skill. The end of each whole round and switching
 * off remove that block, and the round end re-enables free movement.
 */
using UnityEngine;

public class FreeMoveGem_OnOff : OnOffActiveSkill
{
    private GameObject maskGO;

    public FreeMoveGem_OnOff()
    {
        activeSkillType = 1;
        onIconIndex = IconIndex.ICON154;
        onOffASGroup = OnOffASGroup.FreeMoveGem_OnOff;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
    {
        Puzzle.protectedData.isFreeToMoveWithinTime = true;
        SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
        SkillInstance.startMoveGemEvent += StartMoveGemFunc;
        EnemyStatusActiveSkill.blockedEnemyStatusActiveSkill++;
        Puzzle.blockExtraRound++;
    }

    protected override void ActivateToOff()
    {
        Puzzle.protectedData.isFreeToMoveWithinTime = false;
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
        SkillInstance.startMoveGemEvent -= StartMoveGemFunc;
        EnemyStatusActiveSkill.blockedEnemyStatusActiveSkill--;
        Puzzle.blockExtraRound--;
        SkillInstance.RemoveTopPartBlock(this);
    }

    private void StartMoveGemFunc()
    {
        SkillInstance.AddTopPartBlock(this);
    }

    private void EndWholeRoundFunc()
    {
        Puzzle.protectedData.isFreeToMoveWithinTime = true;
        SkillInstance.RemoveTopPartBlock(this);
    }
}
