/*
 * On each player attack, multiplies the attack power of every team member above 0.1 by 1 plus the
 * number of distinct team elements times a percentage. The skill is then marked as used and the
 * attack is delayed.
 */
using UnityEngine;

public class IncreaseAttackAccordingToNumElementTeam : PassiveSkill2
{
	PlayerMonsterInstance _caster;
	readonly float _percentforEachElement;

	public IncreaseAttackAccordingToNumElementTeam(float percentforEachElement)
	{
		_percentforEachElement = percentforEachElement;
	}

	public override void Activate (PlayerMonsterInstance caster)
	{
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;

		_caster = caster;
	}

	void PerformPlayerAttackFunc()
	{
		// With 3 distinct elements and 0.1 per element, the multiplier is 1 + 3 × 0.1 = 1.3.
		float multiPercentage = 1 + CheckNumElement() * _percentforEachElement;

		bool haveMultipliedDamage = false;
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
			{
				Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= multiPercentage;
				Labyrinth.LevelPlayerMonster[i].JumpDigital();
				haveMultipliedDamage = true;
			}
		if (haveMultipliedDamage)
		{
			AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
			// The delay and `UsePassiveSkill` happen only if at least one monster had power above
			// 0.1.
			Labyrinth.delayPlayerAttack = true;

			_caster.UsePassiveSkill();
		}
	}

	/// <summary>
	/// Only check the element of player team based on their element
	/// </summary>
	/// <returns>实际元素数</returns>
	int CheckNumElement()
	{
		// The 7 buckets cover indexes 0 to 6, so each `mElement` must lie in that range.
		int[] tempArray = new int[7];
		int numOfElement = 0;
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			tempArray[Labyrinth.LevelPlayerMonster[i].mData.mElement]++;
		// Non-empty buckets are counted, so duplicate elements count once: elements 1, 1, 3 give
		// 2.
		for (int i = 0; i < tempArray.Length; i++)
			if (tempArray[i] > 0)
				numOfElement++;
		return numOfElement;
	}
}
