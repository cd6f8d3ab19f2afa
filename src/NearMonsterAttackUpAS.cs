/// <summary>
/// For numOfTurn rounds, the attack of the team members within distance slots of the caster (the
/// caster too with includeSelf) is multiplied by rate, for those of the listed elements only when
/// a list is given.
/// </summary>
public class NearMonsterAttackUpAS : IncreaseSelfDamageAS
{
	readonly bool _includeSelf;
	readonly int _distance;
	readonly int[] _elements;

	public NearMonsterAttackUpAS(IconIndex iconIndex, bool includeSelf, float rate, int numOfTurn, int id, int distance, int[] elements, SkillOutcome skillOutcome, bool canCombine)
		: base(rate, numOfTurn, id)
	{
		_iconIndex = iconIndex;
		_includeSelf = includeSelf;
		_distance = distance;
		_elements = elements;
		_skillOutcome = skillOutcome;
		_canCombineNum = canCombine ? 1 : 0;
		_grouping = 267;
	}

	public override int[] Members(PlayerMonsterInstance caster)
	{
		System.Collections.Generic.List<int> members = new System.Collections.Generic.List<int>();
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			int distance = System.Math.Abs(i - caster.arrayIndex);
			if (distance <= _distance && (distance > 0 || _includeSelf)
			    && (_elements == null || System.Array.IndexOf(_elements, Labyrinth.LevelPlayerMonster[i].mData.mElement) != -1))
				members.Add(i);
		}
		return members.ToArray();
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new NearMonsterAttackUpStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
