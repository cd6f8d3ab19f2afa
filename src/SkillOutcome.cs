/// <summary>
/// An effect a skill applies while it is on. Activate records who it acts for, switches its
/// condition on and calls _Activate; the outcome checks _isValidDelegate wherever the condition
/// matters to it. DeActivate undoes both.
/// </summary>
public abstract class SkillOutcome
{
	public PlayerMonsterInstance _caster;
	public EnemyInstance _enemyInstance;
	public EnemyAttribute _enemyAttribute;
	public SkillCondition _skillCondition;

	/// <summary>
	/// The condition's IsValid, or always true when the outcome has no condition.
	/// </summary>
	public BoolDelegate _isValidDelegate = AlwaysValid;

	bool showHint, activated;

	/// <summary>
	/// target and extra may each be the caster (PlayerMonsterInstance), the enemy
	/// (EnemyInstance), the enemy's attribute (EnemyAttribute), or a bool asking that the
	/// caster's face hint follow the condition while combos are eaten (passive skills pass true).
	/// </summary>
	public void Activate(SkillCondition skillCondition, object target, object extra = null)
	{
		_skillCondition = skillCondition;
		showHint = false;
		Set(target);
		Set(extra);
		_isValidDelegate = AlwaysValid;
		if (skillCondition != null)
		{
			skillCondition.Activate(_caster);
			_isValidDelegate = skillCondition.IsValid;
			showHint &= _caster != null;
			if (showHint)
			{
				skillCondition.AddConditionUpdatedEvent(UpdateHintFunc);
				SkillInstance.endWholeRoundEvent += UpdateHintFunc;
			}
		}
		activated = true;
		_Activate();
	}

	/// <summary>
	/// Does nothing unless the outcome is on.
	/// </summary>
	public void DeActivate()
	{
		if (!activated)
			return;
		activated = false;
		_DeActivate();
		if (_skillCondition == null)
			return;
		if (showHint)
		{
			_skillCondition.RemoveConditionUpdatedEvent(UpdateHintFunc);
			SkillInstance.endWholeRoundEvent -= UpdateHintFunc;
			SkillInstance.UnDisplayPlayerFaceHint(_caster);
		}
		_skillCondition.DeActivate();
	}

	// Every outcome overrides both; they do nothing here.
	protected virtual void _Activate() { }
	protected virtual void _DeActivate() { }

	/// <summary>
	/// Stores nothing by default. An outcome with state that must survive a restore writes it here
	/// and reads the same number of values back in Load, which runs after Activate.
	/// </summary>
	public virtual void Save(int[] saveArray, ref int saveArrayCounter) { }

	public virtual void Load(int[] saveArray, ref int saveArrayCounter) { }

	void Set(object o)
	{
		if (o is PlayerMonsterInstance)
			_caster = (PlayerMonsterInstance)o;
		else if (o is EnemyInstance)
			_enemyInstance = (EnemyInstance)o;
		else if (o is EnemyAttribute)
			_enemyAttribute = (EnemyAttribute)o;
		else if (o is bool)
			showHint = (bool)o;
	}

	void UpdateHintFunc()
	{
		if (_isValidDelegate())
			SkillInstance.DisplayPlayerFaceHint(_caster);
		else
			SkillInstance.UnDisplayPlayerFaceHint(_caster);
	}

	static bool AlwaysValid()
	{
		return true;
	}
}
