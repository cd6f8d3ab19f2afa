/// <summary>
/// Turns gems of other elements (never exceptElement) into the element; the number grows with the
/// caster's charge, up to maxNumGem when the cooldown has run down.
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
		PlayerMonsterData data = playerMonster.mData;
		float charge = data.totalActiveSkillRound > 0 ? 1f - (float)data.currentActiveSkillRound / data.totalActiveSkillRound : 1f;
		_maxNumGem = UnityEngine.Mathf.CeilToInt(_maxNum * charge);
		base.Activate(playerMonster);
	}
}
