/// <summary>
/// Multiplies the whole team's attack by _percent on each player attack. The skills that change
/// attack at attack time build on this one and override PerformPlayerAttackFunc.
/// </summary>
public class IncreaseAttack : PassiveSkill2
{
	protected readonly float _percent;
	protected PlayerMonsterInstance _caster;

	public IncreaseAttack(float percent)
	{
		_percent = percent;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		// Leader and helper skills that share a group (not Default) run only once.
		if (AlreadyHaveThisGroupID(true))
			return;
		_caster = caster;
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
		SkillInstance.eatComboEvent += EatComboFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		AlreadyHaveThisGroupID(false);
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
		SkillInstance.eatComboEvent -= EatComboFunc;
	}

	/// <summary>
	/// Called for each eaten combo, for the skills that judge a round by its combos.
	/// </summary>
	protected virtual void EatCombo(int numEaten, int element)
	{
	}

	void EatComboFunc(int numEaten, int numEatenLv2, int element, UnityEngine.Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		EatCombo(numEaten, element);
	}

	protected virtual void PerformPlayerAttackFunc()
	{
		SkillInstance.MultiplyPlayerDamageBeforeAttack(_percent, _caster);
	}

	/// <summary>
	/// Multiplies each attacking monster by its own factor; a factor of 1 leaves it out. The sound,
	/// the attack delay and the skill use happen once, when at least one monster was boosted.
	/// </summary>
	protected void MultiplyEach(System.Func<PlayerMonsterInstance, float> factor)
	{
		bool used = false;
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			float f = factor(Labyrinth.LevelPlayerMonster[i]);
			if (f != 1f && Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
			{
				Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= f;
				Labyrinth.LevelPlayerMonster[i].JumpDigital();
				used = true;
			}
		}
		if (used)
		{
			AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
			Labyrinth.delayPlayerAttack = true;
			_caster.UsePassiveSkill();
		}
	}
}
