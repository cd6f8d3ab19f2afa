/// <summary>
/// While active, checks before each whole-round end whether _isValidDelegate still holds; if not,
/// it adds a one-shot round-end handler that switches off the caster's on/off skill and then
/// unsubscribes itself.
/// </summary>
public class SO_DeActivateOnOffIfConditionNotMet : SkillOutcome {
	public SO_DeActivateOnOffIfConditionNotMet(){
		
	}
	
	protected override void _Activate(){
		SkillInstance.beforeEndWholeRoundEvent += BeforeEndWholeRoundFunc;
	}
	
	protected override void _DeActivate(){
		SkillInstance.beforeEndWholeRoundEvent -= BeforeEndWholeRoundFunc;
	}
	
	private void BeforeEndWholeRoundFunc(){
		if(!_isValidDelegate()){
			SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
		}
	}
	
	private void EndWholeRoundFunc(){
		OnOffActiveSkill.DeActivateThis(_caster);
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
	}
}
