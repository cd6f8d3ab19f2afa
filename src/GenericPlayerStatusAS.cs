/*
 * Configurable active skill whose activation adds a NewPlayerStatus built from its grouping, icon,
 * condition and outcome arrays, turn count, id and optional removal condition. All three
 * constructors route through Init, and only one of them sets the extra icon.
 */
using UnityEngine;

public class GenericPlayerStatusAS : PlayerStatusActiveSkill
{
	public IconIndex _iconIndex;
	public SkillCondition[] _skillCondition;
	public SkillOutcome[] _skillOutcome;
	public SkillCondition _skillConditionToRemoveStatus;

	public GenericPlayerStatusAS(int grouping, IconIndex iconIndex,SkillCondition skillCondition,
	                             SkillOutcome skillOutCome,
	                             int numOfTurn, int id)
	{
		// A single condition and outcome are wrapped in one-element arrays.
		Init(grouping, iconIndex,
		     new SkillCondition[]{ skillCondition},
		     new SkillOutcome[]{skillOutCome},
		     numOfTurn, id);
	}

	public GenericPlayerStatusAS(int grouping, IconIndex iconIndex,int extraIconIndex, SkillCondition[] skillCondition,
	                             SkillOutcome[] skillOutCome,
	                             int numOfTurn, int id, SkillCondition skillConditionToRemoveStatus = null)
	{
		this.extraSkillIcon = extraIconIndex;
		Init(grouping, iconIndex,
		     skillCondition,
		     skillOutCome,
		     numOfTurn, id,
		     skillConditionToRemoveStatus);
	}
	
	public GenericPlayerStatusAS(int grouping, IconIndex iconIndex,SkillCondition[] skillCondition,
	                             SkillOutcome[] skillOutCome,
	                             int numOfTurn, int id, SkillCondition skillConditionToRemoveStatus = null)
	{
		Init(grouping, iconIndex,
		     skillCondition,
		     skillOutCome,
		     numOfTurn, id,
		     skillConditionToRemoveStatus);
	}

	void Init(int grouping, IconIndex iconIndex,SkillCondition[] skillCondition,
	          SkillOutcome[] skillOutCome,
	          int numOfTurn, int id, SkillCondition skillConditionToRemoveStatus = null)
	{
		this._numOfTurn = numOfTurn;
		this._id = id;
		this._grouping = grouping;

		this._iconIndex = iconIndex;
		this._skillCondition = skillCondition;
		// A null condition array is replaced by one null slot per outcome, keeping both arrays the
		// same length; if the outcome array is also null, reading its Length throws.
		if(this._skillCondition == null)
		{
			this._skillCondition = new SkillCondition[skillOutCome.Length];
		}
		this._skillOutcome = skillOutCome;

		this._skillConditionToRemoveStatus = skillConditionToRemoveStatus;
	}

	public override void Activate (PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		
		// Each activation creates a fresh status but passes references to these same arrays, along
		// with the caster.
		SkillInstance.lab.AddStatus(new NewPlayerStatus(_grouping, _iconIndex, _skillCondition,_skillOutcome,_numOfTurn,_id, playerMonsterInstance, _skillConditionToRemoveStatus), true);
	}
}
