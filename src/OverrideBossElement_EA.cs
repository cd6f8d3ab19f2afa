/// <summary>
/// The enemy takes the element that the player's leader is weak against; DeActivate gives its
/// own element back.
/// </summary>
public class OverrideBossElement_EA : BossRuleEA
{
	protected override void _Activate()
	{
		base._Activate();
		if (Labyrinth.playerLeader == null)
			return;
		int element = Element.GetBetterElement(Labyrinth.playerLeader.mData.mElement);
		if (element == 0)
			return;
		_enemyInstance.mData.mElement = element;
		_enemyInstance.ChangeElementAppearance(element);
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		_enemyInstance.mData.mElement = _enemyInstance.mData.mOriElement;
	}
}
