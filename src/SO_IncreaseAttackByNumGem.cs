/*
 * Scales player attack power by the number of gems eaten in combos over one round. Combo events
 * add a per-gem increment to a multiplier that starts at 1.0 on activation. An optional element
 * list and a first-detection flag, cleared when new gems first move down, limit which combos
 * count. At attack time the capped multiplier scales each monster's aim power.
 */
using UnityEngine;


public class SO_IncreaseAttackByNumGem : SkillOutcome
{
    private readonly float _increaseAttackPercentPerGem;
    private readonly bool _onlyCountFirstDetect;
    private readonly float _maxAttackPercent;
    private readonly int[] _onlyCountThisElement;
    
    private float _attackPercent;
    private bool duringFirstDetect;
    
    public SO_IncreaseAttackByNumGem (float increaseAttackPercentPerGem, float maxAttackPercent, bool onlyCountFirstDetect, int[] onlyCountThisElement = null)
    {
        _increaseAttackPercentPerGem = increaseAttackPercentPerGem;
        _onlyCountFirstDetect = onlyCountFirstDetect;
        _maxAttackPercent = maxAttackPercent;
        _onlyCountThisElement = onlyCountThisElement;
    }
    
    protected override void _Activate()
    {
        SkillInstance.eatComboEvent += EatComboFunc;
        // Hooking _DeActivate to round end limits the effect to one whole round; it then removes
        // all four handlers, itself included.
        SkillInstance.endWholeRoundEvent += _DeActivate;
        SkillInstance.eventCalledBeforeNewGemMoveDown += FirstGemMoveDownFunc;
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        _attackPercent = 1.0f;
        duringFirstDetect = true;
    }
    
    protected override void _DeActivate()
    {
        SkillInstance.eatComboEvent -= EatComboFunc;
        SkillInstance.endWholeRoundEvent -= _DeActivate;
        SkillInstance.eventCalledBeforeNewGemMoveDown -= FirstGemMoveDownFunc;
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
        duringFirstDetect = false;
    }
    
    private void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
    {
        if ((_onlyCountFirstDetect && duringFirstDetect) || !_onlyCountFirstDetect)
        {
            if (_onlyCountThisElement == null || System.Array.IndexOf(_onlyCountThisElement,element) != -1)
            {
                // For example, 0.05 per gem with 4 gems eaten raises the multiplier from 1.0 to
                // 1.2.
                _attackPercent += numEaten * _increaseAttackPercentPerGem;
            }
        }
    }
    
    private void PerformPlayerAttackFunc()
    {
        bool delay = false;
        // The capped value is stored back, so a multiplier of 1.8 under a cap of 1.5 becomes 1.5
        // for later attacks too.
        if (_attackPercent > _maxAttackPercent)
        {
            _attackPercent = _maxAttackPercent;
        }
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            // Monsters at or below 0.1 aim power are skipped and do not cause the delay.
            if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
            {
                Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= _attackPercent;
                Labyrinth.LevelPlayerMonster[i].JumpDigital();
                delay = true;
            }
        }
        if (delay)
        {
            Labyrinth.delayPlayerAttack = true;
        }
    }
    
    private void FirstGemMoveDownFunc()
    {
        duringFirstDetect = false;
    }
}
