/*
 * Recomputes a parry bonus on each HP change, growing with the cube of the missing HP fraction,
 * and replaces this skill's entry in `parryManager`.
 */
using UnityEngine;

public class LowerHPMoreParry : PassiveSkill2
{
	float _maxPercent;
	public LowerHPMoreParry(float maxPercent)
	{
		_maxPercent = maxPercent;
	}

	public override void Activate (PlayerMonsterInstance caster)
	{
		SkillInstance.getAlterPlayerHPEvent += GetAlterPlayerHPEvent;
	}
	public override void DeActivate (PlayerMonsterInstance caster)
	{
		SkillInstance.getAlterPlayerHPEvent -= GetAlterPlayerHPEvent;
	}

	void GetAlterPlayerHPEvent(float damage)
	{
		// Current HP plus the event value, clamped so it never goes below 0.
		float originHP = PlayerData.mCurrentHP + damage;
		if (originHP < 0)
			originHP = 0;

		// With half HP missing: 0.5³ = 0.125 × `_maxPercent`. At 0 HP the full `_maxPercent`
		// applies.
		float percentage = Mathf.Pow((PlayerData.mMaxHP - originHP) / PlayerData.mMaxHP, 3) * _maxPercent;

		// Removing before adding keeps a single entry for this skill.
		PlayerData.parryManager.Remove(this);
		PlayerData.parryManager.Add(percentage * (1 - PlayerData.parryRate), this);
	}
}
