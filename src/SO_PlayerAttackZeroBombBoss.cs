/*
 * While the inherited freeze is on, each player attack step sets to zero the aim power of every
 * level player monster whose aim power is above 0.1. JumpDigital is called on each monster that
 * changed.
 */
using UnityEngine;

public class SO_PlayerAttackZeroBombBoss : SO_HaveErasedBombGemBoss
{
    protected override void _FreezeAction()
    {
        SkillInstance.performPlayerAttack2Event += PerformPlayerAttack2Func;
    }

    protected override void _UnFreezeAction()
    {
        SkillInstance.performPlayerAttack2Event -= PerformPlayerAttack2Func;
    }

    private void PerformPlayerAttack2Func()
    {
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
            {
                Labyrinth.LevelPlayerMonster[i].mData.mAimPower = 0;
                Labyrinth.LevelPlayerMonster[i].JumpDigital();
            }
        }
    }
}
