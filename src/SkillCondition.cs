/// <summary>
/// A test that skill outcomes are paired with. Activate and DeActivate wrap the subclass hooks;
/// IsValid answers whether the outcome should act now.
/// </summary>
public abstract class SkillCondition
{
	/// <summary>
	/// A SkillConditionConstant value; ChargeLeaderSkill looks for NUM_TURN_PASSED.
	/// </summary>
	public int type;

	/// <summary>
	/// Set by conditions that can change while combos are eaten; only those forward update
	/// subscribers.
	/// </summary>
	public bool haveConditionUpdatedEvent;

	/// <summary>
	/// The monster whose skill holds this condition; null for an enemy's.
	/// </summary>
	public PlayerMonsterInstance _caster;

	public void Activate(PlayerMonsterInstance caster)
	{
		_caster = caster;
		_PreActivate();
		_Activate();
	}

	public void DeActivate()
	{
		_PreDeActivate();
		_DeActivate();
	}

	public virtual bool IsValid()
	{
		return true;
	}

	public void AddConditionUpdatedEvent(VoidDelegate del)
	{
		if (haveConditionUpdatedEvent)
			AddToConditionUpdateEvent(del);
	}

	public void RemoveConditionUpdatedEvent(VoidDelegate del)
	{
		if (haveConditionUpdatedEvent)
			RemoveToConditionUpdateEvent(del);
	}

	// Hooks; a condition overrides only the ones it needs.
	protected virtual void _PreActivate() { }
	protected virtual void _Activate() { }
	protected virtual void _PreDeActivate() { }
	protected virtual void _DeActivate() { }
	protected virtual void AddToConditionUpdateEvent(VoidDelegate del) { }
	protected virtual void RemoveToConditionUpdateEvent(VoidDelegate del) { }

	/// <summary>
	/// Stores nothing by default. A condition with state that must survive a restore writes it
	/// here and reads the same number of values back in Load.
	/// </summary>
	public virtual void Save(int[] saveArray, ref int saveArrayCounter) { }

	public virtual void Load(int[] saveArray, ref int saveArrayCounter) { }
}
