/// <summary>
/// Casts several skills in order, each one that can be used. It can be cast when the skills
/// marked in mustCanUse can be used, or with no marks when all (needAllCanUse) or any of them can.
/// </summary>
public class MultiActiveSkill : ActiveSkill
{
	protected readonly ActiveSkill[] _activeSkills;
	readonly bool _needAllCanUse;
	readonly bool[] _mustCanUse;

	public MultiActiveSkill(ActiveSkill[] activeSkills, bool needAllCanUse, bool[] mustCanUse)
	{
		_activeSkills = activeSkills;
		_needAllCanUse = needAllCanUse;
		_mustCanUse = mustCanUse;
		for (int i = 0; i < activeSkills.Length; i++)
			isAttackSkill |= activeSkills[i].isAttackSkill;
	}

	public override bool CheckCanUse()
	{
		bool any = false;
		for (int i = 0; i < _activeSkills.Length; i++)
		{
			bool canUse = _activeSkills[i].CheckCanUse();
			any |= canUse;
			if (!canUse && (_mustCanUse != null ? _mustCanUse[i] : _needAllCanUse))
				return false;
		}
		return any;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		for (int i = 0; i < _activeSkills.Length; i++)
			if (_activeSkills[i].CheckCanUse())
				_activeSkills[i].Activate(playerMonster);
	}

	/// <summary>
	/// The skill of type T that a table entry builds, looking inside a skill that holds several.
	/// Statuses use it on restore to read their settings back by id.
	/// </summary>
	public static T GetSkill<T>(int id) where T : ActiveSkill
	{
		ActiveSkill skill = initActiveSkill[id]();
		MultiActiveSkill multi = skill as MultiActiveSkill;
		if (multi != null)
			for (int i = 0; i < multi._activeSkills.Length; i++)
				if (multi._activeSkills[i] is T)
					return (T)multi._activeSkills[i];
		return (T)skill;
	}
}
