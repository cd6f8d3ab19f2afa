using UnityEngine;

/// <summary>
/// Each combo of one gem element heals multiple times the unmodified recovery of the team's
/// monsters of one race, so healing still comes when their recovery has been turned into attack.
/// Leader and helper with this group heal once.
/// </summary>
public class RecoverByGem : PassiveSkill2
{
	readonly int _multiple;
	readonly int _element;
	readonly int _race;
	PlayerMonsterInstance _caster;

	public RecoverByGem(int multiple, int element, int race)
	{
		_multiple = multiple;
		_element = element;
		_race = race;
		groupId = GroupId.RecoverByGem;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		_caster = caster;
		if (!AlreadyHaveThisGroupID(true))
			SkillInstance.eatComboEvent += EatComboFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		AlreadyHaveThisGroupID(false);
		SkillInstance.eatComboEvent -= EatComboFunc;
	}

	void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		if (element != _element)
			return;
		float recover = 0;
		foreach (PlayerMonsterInstance p in SkillInstance.GetPlayerMonstersByRace(new int[] { _race }))
			recover += p.mData.mOriRecover;
		Labyrinth.instance.HealPlayer((int)(recover * _multiple), false);
		_caster.UsePassiveSkill();
	}
}
