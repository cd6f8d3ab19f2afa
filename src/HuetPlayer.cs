/// <summary>
/// The price of a strong leader: at the end of every round the team loses hpRatio of its maximum
/// HP instead of healing, but never its last point.
/// </summary>
public class HuetPlayer : HealEveryTurn
{
	public HuetPlayer(float hpRatio) : base(hpRatio)
	{
	}

	protected override void EndWholeRoundFunc()
	{
		float loss = UnityEngine.Mathf.Min(PlayerData.mMaxHP * _percent, PlayerData.mCurrentHP - 1);
		if (loss > 0)
			Labyrinth.instance.ApplyEffectToPlayer(-loss);
	}
}
