/// <summary>
/// While active, calls Set(_caster) and then freezes the cooldown countdown of each monster in
/// availablePlayerMonsterInstance, with this outcome as the holder; deactivation releases the
/// monsters then in that array.
/// </summary>
public class SO_FreezeReduceCD : PlayerMonsterSkillOutcome {
	
	public SO_FreezeReduceCD(PlayerMonsterGetType type, int[] args = null)
		:base(type, args)
	{
		
	}
	
	protected override void _Activate(){
		Set(_caster);
		for (int i = 0; i < availablePlayerMonsterInstance.Length; ++i){
			availablePlayerMonsterInstance[i].freezeCDCountDown.SetTrue(this);
		}
	}

	protected override void _DeActivate(){
		for (int i = 0; i < availablePlayerMonsterInstance.Length; ++i){
			availablePlayerMonsterInstance[i].freezeCDCountDown.SetFalse(this);
		}
	}
}
