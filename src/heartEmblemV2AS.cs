/*
 * Active skill that adds a heartEmblemV2ASStatus for the caster with its multiplier, id and
 * outcome. The outcome is public so the status can recover it on load from a new instance built by
 * id.
 */
using UnityEngine;

public class heartEmblemV2AS : PlayerStatusActiveSkill
{
	readonly float _maxMultiplier;
	public readonly SkillOutcome _skillOutcome;

	public heartEmblemV2AS(float maxMultiplier, int id, SkillOutcome skillOutcome)
	{
		_grouping = (int)(StatusGrouping.HEART1);
		_id = id;
		_maxMultiplier = maxMultiplier;
		this._skillOutcome = skillOutcome;
	}
	
	public override void Activate (PlayerMonsterInstance playerMonserInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		
		SkillInstance.lab.AddStatus( new heartEmblemV2ASStatus(_maxMultiplier,_id
		                                                  ,_skillOutcome, playerMonserInstance), true);
	}
}
