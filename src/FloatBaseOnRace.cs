/// <summary>
/// perMonster for each team monster of the race, capped at max. Example: 0.1 per monster with 3
/// of the race gives 0.3; 6 of them give the cap 0.5.
/// </summary>
public class FloatBaseOnRace : FloatInterface
{
	readonly float _perMonster;
	readonly int _race;
	readonly float _max;

	public FloatBaseOnRace(float perMonster, int race, float max)
	{
		_perMonster = perMonster;
		_race = race;
		_max = max;
	}

	public override float Value {
		get {
			return UnityEngine.Mathf.Min(SkillInstance.GetPlayerMonstersByRace(new int[] { _race }).Length * _perMonster, _max);
		}
	}
}
