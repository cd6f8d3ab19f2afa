/// <summary>
/// While active, blocks the on/off active skills; deactivation unblocks them.
/// </summary>
public class SO_BlockOnoffSkill : SkillOutcome {
	public SO_BlockOnoffSkill(){
		
	}
	
	protected override void _Activate(){
		OnOffActiveSkill.BlockOnoffSkill();
	}
	
	protected override void _DeActivate(){
		OnOffActiveSkill.UnBlockOnoffSkill();
	}
}
