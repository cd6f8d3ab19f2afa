/// <summary>
/// Each gem of the element erased has chance to hurt the player by sharePerGem of its maximum
/// HP, up to maxShare in a round.
/// </summary>
public class EatGemHurtPlayer : BossRuleEA
{
	readonly int _element;
	readonly float _sharePerGem;
	readonly float _maxShare;
	readonly float _chance;
	float shareThisRound;

	public EatGemHurtPlayer(int element, float sharePerGem, float maxShare, float chance)
	{
		_element = element;
		_sharePerGem = sharePerGem;
		_maxShare = maxShare;
		_chance = chance;
	}

	protected override void StartMove()
	{
		base.StartMove();
		shareThisRound = 0;
	}

	protected override void Eat(int numEaten, int element, PuzzleGem[] eatenGem)
	{
		if (element != _element)
			return;
		float share = 0;
		for (int i = 0; i < numEaten; i++)
			if (RandLib.Range(0f, 1f, 7) < _chance)
				share += _sharePerGem;
		share = UnityEngine.Mathf.Min(share, _maxShare - shareThisRound);
		if (share <= 0)
			return;
		shareThisRound += share;
		Apply(share);
	}

	protected virtual void Apply(float share)
	{
		HurtPlayer(share * PlayerData.mMaxHP, true);
	}
}
