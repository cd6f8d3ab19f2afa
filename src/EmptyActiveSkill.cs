/// <summary>
/// A skill slot with no effect. It can be cast only when built with canUse.
/// </summary>
public class EmptyActiveSkill : ActiveSkill
{
	readonly bool _canUse;

	public EmptyActiveSkill(bool canUse)
	{
		_canUse = canUse;
	}

	public override bool CheckCanUse()
	{
		return _canUse;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
	}
}
