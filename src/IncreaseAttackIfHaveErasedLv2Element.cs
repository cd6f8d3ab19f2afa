/*
 * Multiplies the attack power of player monsters of one element on each player attack, choosing
 * the second multiplier if a level-2 gem of that element was erased since the previous attack.
 * EatComboFunc records such an erase in a flag, and PerformPlayerAttackFunc reads the flag,
 * applies the multiplier and then clears it. Activate subscribes both handlers and stores the
 * caster, and DeActivate unsubscribes them.
 */
using UnityEngine;

public class IncreaseAttackIfHaveErasedLv2Element : PassiveSkill2 
{
	private readonly int _element;
	private readonly float _normalIncreasePercent;
	private readonly float _haveEatenIncreasePercent;
	/// <summary>
	/// Set by EatComboFunc and cleared at the end of every PerformPlayerAttackFunc, so it only
	/// covers erases since the last attack.
	/// </summary>
	private bool haveErasedLv2ELementGem = false;
	private PlayerMonsterInstance _caster;
	
	public IncreaseAttackIfHaveErasedLv2Element(int element, float normalIncreasePercent, float haveEatenIncreasePercent)
	{
		_element = element;
		_normalIncreasePercent = normalIncreasePercent;
		_haveEatenIncreasePercent = haveEatenIncreasePercent;
	}	
	
    public override void Activate(PlayerMonsterInstance caster)
    {
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
		SkillInstance.eatComboEvent += EatComboFunc;
		_caster = caster;
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
		SkillInstance.eatComboEvent -= EatComboFunc;
    }
	
	private void EatComboFunc(int numEaten,int numEatenLv2, int element, Vector3 pos, PuzzleGem []eatenGem, ref float percent,
        ref float additonalPercentToMagnitude)
	{
		if(element == _element)
		{
			// Any positive level-2 count sets the flag, and nothing here clears it, so several
			// combos before one attack still count as one erase.
			if(numEatenLv2 > 0)
			{
				haveErasedLv2ELementGem = true;
			}
		}
	}
	
	private void PerformPlayerAttackFunc()
	{
		bool flag = false;
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            // Monsters with aim power of 0.1 or less are skipped; for example, 100 becomes 200
            // with a level-2 erase and multipliers 1.5 and 2, and 150 without one.
            if (Labyrinth.LevelPlayerMonster[i].mData.mElement == _element && Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
            {
                Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= haveErasedLv2ELementGem ? _haveEatenIncreasePercent : _normalIncreasePercent;
                Labyrinth.LevelPlayerMonster[i].JumpDigital();
                flag = true;
            }
        }
        // Sound, attack delay and UsePassiveSkill run once per attack, however many monsters were
        // boosted.
        if (flag)
        {
            AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
            Labyrinth.delayPlayerAttack = true;
            _caster.UsePassiveSkill();
        }
		// Reset even when nothing was boosted, so an erase never carries past the next attack.
		haveErasedLv2ELementGem = false;
	}
}
