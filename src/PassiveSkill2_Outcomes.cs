/// <summary>
/// Two skill effects. A passive skill scales player monsters' aim power on each player attack
/// event, and adds a puzzle countdown scaler that AlreadyHaveThisGroupID gates. A skill outcome
/// adds an element's full-attack gem amount on activation and removes the same pair on
/// deactivation.
/// </summary>
public class AddMoveGemTimeAndAttack : PassiveSkill2
{
	private PlayerMonsterInstance _caster;

	private float _extraTimeRate;
	private float _attackRate;
	private float increasedTime;

	public AddMoveGemTimeAndAttack( float extraTimeRate, float attackRate, GroupId groupID ) : base()
	{
		_attackRate = attackRate;
		_extraTimeRate = extraTimeRate;

		groupId = groupID;
	}

	public override void Activate( PlayerMonsterInstance caster )
	{
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;

        _caster = caster;

		// The attack handler is subscribed before this check, so it runs either way; only the
		// countdown scaler is skipped when this returns true.
		if ( AlreadyHaveThisGroupID( true ) )
        {
            return;
        }

		Puzzle.AddChangePuzzleTimeFunc( EndWholeRoundFunc, 5 );
	}

	public override void DeActivate( PlayerMonsterInstance caster )
	{
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
		Puzzle.RemoveChangePuzzleTimeFunc( EndWholeRoundFunc );

		AlreadyHaveThisGroupID( false );
	}

	private void EndWholeRoundFunc()
	{
		Puzzle.protectedData.timeBarCountDownTime *= _extraTimeRate;
	}

	private void PerformPlayerAttackFunc()
	{
		bool layBackEffect = false;

		for ( int i = 0; i < Labyrinth.LevelPlayerMonster.Count; ++i )
		{
			if ( Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f )
			{
				// Aim power 10 at rate 1.5 becomes 15; values at or below 0.1 stay unchanged.
				Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= _attackRate;
				Labyrinth.LevelPlayerMonster[i].JumpDigital();
				layBackEffect = true;
			}
		}

		// Sound, attack delay and caster notice happen once per event, however many monsters were
		// boosted.
		if ( layBackEffect )
		{
			AudioController.sfx.Play( Sound1.instance.skill_multiplyDamage );
			Labyrinth.delayPlayerAttack = true;
			_caster.UsePassiveSkill();
		}
	}
}

public class SO_FullAttackGEmAmountDown : SkillOutcome
{
	private readonly int _matchToElement;
	private readonly int _needGemAmount;

	public SO_FullAttackGEmAmountDown( int matchToElement, int needGemAmount )
	{
		_matchToElement = matchToElement;
		_needGemAmount = needGemAmount;
	}

	protected override void _Activate()
	{
		Puzzle.AddNewFullAttackGemAmount( _matchToElement, _needGemAmount );
	}

	protected override void _DeActivate()
	{
		Puzzle.RemoveFullAttackGemAmount( _matchToElement, _needGemAmount );
	}
}
