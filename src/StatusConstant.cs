/// <summary>
/// Type numbers written into save data: each is the status's index in Status.restoreStatus.
/// </summary>
public enum StatusConstant
{
	ChangeAttackDefence_ASStatus = 42,
	CombineDragonDamage_ASStatus = 43,
	heartEmblemV2ASStatus = 46
}
