/// <summary>
/// Turns random gems of other elements (never exceptElement) into the element, one for each round
/// of the caster's full cooldown, up to maxNumGem.
/// </summary>
public class ChangePuzzleGemBaseOnCD : ChangePuzzleElementActiveSkill
{
	readonly int _maxNum;
	readonly int _exceptElement;

	public ChangePuzzleGemBaseOnCD(int element, int maxNumGem, bool toLv2, int exceptElement) : base(new int[0], element, toLv2)
	{
		_maxNum = maxNumGem;
		_exceptElement = exceptElement;
	}

	protected override bool IsChanged(PuzzleGem gem)
	{
		return gem.element != _toElement && gem.element != _exceptElement;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		_maxNumGem = UnityEngine.Mathf.Min(_maxNum, playerMonster.mData.totalActiveSkillRound);
		base.Activate(playerMonster);
	}
}
