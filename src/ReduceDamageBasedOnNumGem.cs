using UnityEngine;

/// <summary>
/// Each gem of one element cleared in the player's round cuts the damage taken in the enemies'
/// round by perGem, up to maxReduce. Example: 4 gems at 0.05 take 20% off.
/// </summary>
public class ReduceDamageBasedOnNumGem : ReduceSpecificElementDamage
{
	readonly float _maxReduce;
	int _numEaten;

	public ReduceDamageBasedOnNumGem(float perGem, float maxReduce, int element) : base(element, perGem)
	{
		_maxReduce = maxReduce;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		base.Activate(caster);
		SkillInstance.eatComboEvent += EatComboFunc;
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		base.DeActivate(caster);
		SkillInstance.eatComboEvent -= EatComboFunc;
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
	}

	void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		if (element == _element)
			_numEaten += numEaten;
	}

	void EndWholeRoundFunc()
	{
		_numEaten = 0;
	}

	protected override float Rate(int element)
	{
		return 1f - Mathf.Min(_numEaten * _damagePercent, _maxReduce);
	}
}
