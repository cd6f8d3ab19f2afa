/// <summary>
/// Gives player monsters of one race a flat HP bonus while the skill is active, and multiplies
/// their attack power on each player attack. Activate adds the HP and subscribes theFunction to the
/// attack event, and DeActivate subtracts the same amount and unsubscribes it. The HP change is
/// skipped when NotHaveThisGroupID returns false, but the attack handler is subscribed or removed
/// either way. The stored caster is only used to report the skill through UsePassiveSkill.
/// </summary>
public class IncreaseConstantHpAttackOnRace : PassiveSkill2
{
    private readonly int _race;
    private readonly float _increasePercent;
    private readonly int _IncreaseConstantHp;
    private float _addedHP;
    private PlayerMonsterInstance _caster;

    /// <summary>
    /// groupId feeds the NotHaveThisGroupID checks; increaseAttackPercent is used as a multiplier,
    /// not an added percentage.
    /// </summary>
    public IncreaseConstantHpAttackOnRace(int race, float increaseAttackPercent, int IncreaseConstantHp, PassiveSkill2.GroupId groupId)
    {
        _increasePercent = increaseAttackPercent;
        _IncreaseConstantHp = IncreaseConstantHp;
        _race = race;
		this.groupId = groupId;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
		// Only the loop depends on this check; for example, mHP 500 with a bonus of 200 becomes
		// 700.
		if(NotHaveThisGroupID(true))
			for (int m = 0; m < Labyrinth.LevelPlayerMonster.Count; m++)
			{
				if (Labyrinth.LevelPlayerMonster[m].mData.IsRace(_race))
					Labyrinth.LevelPlayerMonster[m].mData.mHP += _IncreaseConstantHp;
			}
		
        SkillInstance.performPlayerAttackEvent += theFunction;
        _caster = caster;
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
		// Subtracts the same constant that Activate added, so the two calls must be paired for HP
		// to return to its starting value.
		if(NotHaveThisGroupID(false))
			for (int m = 0; m < Labyrinth.LevelPlayerMonster.Count; m++)
			{
				if (Labyrinth.LevelPlayerMonster[m].mData.IsRace(_race))
					Labyrinth.LevelPlayerMonster[m].mData.mHP -= _IncreaseConstantHp;
			}

        SkillInstance.performPlayerAttackEvent -= theFunction;
    }

    private void theFunction()
    {
        bool flag = false;
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            // Only monsters of the race that attack this turn (aim power above 0.1) are boosted,
            // for example 80 becomes 120 with a multiplier of 1.5.
            if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f && Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
            {
                Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= _increasePercent;
                Labyrinth.LevelPlayerMonster[i].JumpDigital();
                flag = true;
            }
        }
        // Sound, attack delay and UsePassiveSkill run once per attack, however many monsters were
        // boosted.
        if (flag)
        {
            AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
            Labyrinth.delayPlayerAttack = true;
            _caster.UsePassiveSkill();
        }
    }
}
