/*
 * On each player attack, checks that every team member belongs to the first or second race group
 * and that the second group has enough members. If both hold, it boosts each member with power
 * above 0.1 by its group's multiplier, plays a sound, delays the attack and marks the skill used.
 */
using UnityEngine;

public class Special2Race_PS : PassiveSkill2
{
	readonly int[] _firstRace;
	readonly int[] _secondRace;
	readonly float _attackPercentForFirstRace;
	readonly float _attackPercentForSecondRace;
	readonly int _numRequiredForSecondRace;

	PlayerMonsterInstance _caster;

	public Special2Race_PS(int[] firstRace, int[] secondRace, float attackPercentForFirstRace,
		float attackPercentForSecondRace, int numRequiredForSecondRace)
	{
		_firstRace = firstRace;
		_secondRace = secondRace;
		_attackPercentForFirstRace = attackPercentForFirstRace;
		_attackPercentForSecondRace = attackPercentForSecondRace;
		_numRequiredForSecondRace = numRequiredForSecondRace;
	}

	public override void Activate (PlayerMonsterInstance caster)
	{
		_caster = caster;
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
	}

	void PerformPlayerAttackFunc()
	{
		int numOfSecondRace = 0;
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			// The first race is tested first, so a monster in both groups counts as first race and
			// adds nothing to the second-race count.
			if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_firstRace))
				continue;

			if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_secondRace))
			{
				numOfSecondRace++;
				continue;
			}

			// Means this is not a superman team
			return;
		}
		// Example: with 2 required and one second-race member, nothing is boosted.
		if (numOfSecondRace < _numRequiredForSecondRace)
		{ // Not enough superman
			return;
		}

		bool haveMultipliedDamage = false;
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
			{
				// Every member passed the race check above, so each gets one of the two
				// multipliers. A member in both groups gets only the first.
				if(Labyrinth.LevelPlayerMonster[i].mData.IsRace(_firstRace))
				{
					Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= _attackPercentForFirstRace;
				}
				else if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_secondRace))
				{
					Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= _attackPercentForSecondRace;
				}
				Labyrinth.LevelPlayerMonster[i].JumpDigital();
				haveMultipliedDamage = true;
			}
		}
		if (haveMultipliedDamage)
		{
			AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);

			Labyrinth.delayPlayerAttack = true;

			_caster.UsePassiveSkill();
		}
	}
}
