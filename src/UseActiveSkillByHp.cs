using UnityEngine;

/// <summary>
/// Casts the one skill whose HP range (share of maximum HP, both ends included) holds the team's
/// current HP.
/// </summary>
public class UseActiveSkillByHp : MultiActiveSkill
{
	/// <summary>
	/// The skills as GenericPlayerStatusAS, null where a skill is of another kind. NewPlayerStatus
	/// rebuilds its settings from here.
	/// </summary>
	public GenericPlayerStatusAS[] activeSkillArray;
	readonly Vector2[] _hpRange;

	public UseActiveSkillByHp(ActiveSkill[] activeSkills, Vector2[] hpRange) : base(activeSkills, false, null)
	{
		_hpRange = hpRange;
		activeSkillArray = System.Array.ConvertAll(activeSkills, skill => skill as GenericPlayerStatusAS);
	}

	ActiveSkill Chosen()
	{
		float ratio = PlayerData.mCurrentHP / PlayerData.mMaxHP;
		for (int i = 0; i < _hpRange.Length; i++)
			if (ratio >= _hpRange[i].x && ratio <= _hpRange[i].y)
				return _activeSkills[i];
		return null;
	}

	public override bool CheckCanUse()
	{
		ActiveSkill chosen = Chosen();
		return chosen != null && chosen.CheckCanUse();
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		Chosen().Activate(playerMonster);
	}
}
