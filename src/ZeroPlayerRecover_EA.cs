/*
 * While this enemy attribute is active, every player monster in the level has its recovery manager
 * set through SetAbs(0f, 0, this), keyed by this attribute. Deactivation removes that entry using
 * the same key.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZeroPlayerRecover_EA : NewEnemyAttribute
{
    public ZeroPlayerRecover_EA()
        : base()
    {

    }

    protected override void _Activate()
    {
        _enemyInstance.DisplayBossIcon(IconIndex.ICON200);
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            Labyrinth.LevelPlayerMonster[i].mData.mRecoverManager.SetAbs(0f, 0, this);
        }
    }
    protected override void _DeActivate()
    {
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            Labyrinth.LevelPlayerMonster[i].mData.mRecoverManager.Remove(this);
        }
    }
}
