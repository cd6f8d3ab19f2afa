/*
 * Active skill that plays the basic skill sound and adds a CombineDragonDamage_ASStatus bound to
 * the caster, with this skill's turn count, id and grouping 28.
 */
using UnityEngine;

public class CombineDragonDamage_AS : PlayerStatusActiveSkill
{
	public CombineDragonDamage_AS(int numOfTurn, int id)
	{
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 28;

	}

	public override void Activate (PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);

		SkillInstance.lab.AddStatus(new CombineDragonDamage_ASStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
