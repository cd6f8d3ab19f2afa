/// <summary>
/// Lets a handler change the attack a team member is about to deal.
/// </summary>
public delegate void VoidDelegateRefFloatPI(ref float attack, PlayerMonsterInstance attacker);
