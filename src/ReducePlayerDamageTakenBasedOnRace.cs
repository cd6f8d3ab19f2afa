/// <summary>
/// ReducePlayerDamageTaken where each team member of the races takes ratePerMember off the damage;
/// two such members at 0.1 leave 0.8 of it.
/// </summary>
public class ReducePlayerDamageTakenBasedOnRace : ReducePlayerDamageTaken
{
	readonly int[] _races;

	public ReducePlayerDamageTakenBasedOnRace(int numOfTurn, int[] races, float ratePerMember, int id) : base(numOfTurn, ratePerMember, id)
	{
		_races = races;
	}

	public override float Rate
	{
		get { return UnityEngine.Mathf.Max(0f, 1f - _rate * SkillInstance.GetPlayerMonstersByRace(_races).Length); }
	}
}
