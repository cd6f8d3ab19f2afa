/// <summary>
/// With the given chance, kills the first enemy still in the fight outright.
/// </summary>
public class InstantKill : ActiveSkill
{
	readonly float _chance;

	public InstantKill(float chance)
	{
		_chance = chance;
		isAttackSkill = true;
	}

	public override bool CheckCanUse()
	{
		return AreaDamageSkill.AliveEnemies().Count > 0;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		if (RandLib.Range(0f, 1f, 5) >= _chance)
			return;
		EnemyInstance target = AreaDamageSkill.AliveEnemies()[0];
		target.isInstantKill = true;
		AreaDamageSkill.Hit(target, 1f, 0, playerMonster, false, true);
		target.isInstantKill = false;
	}
}
