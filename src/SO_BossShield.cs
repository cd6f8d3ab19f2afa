/*
 * While active, caps at 1 the post-defence damage dealt to this skill's own enemy whenever its
 * skill condition is not valid. Blocking the comboShield attribute type turns the cap off.
 */
using UnityEngine;

public class SO_BossShield : SkillOutcome
{
    protected override void _Activate()
    {
        SkillInstance.alterToEnemyDamageAfterDefenceEvent += new VoidDelegateRefFloatSS(AlterToEnemyDamageAfterDefenceFunc);
    }

    protected override void _DeActivate()
    {
        SkillInstance.alterToEnemyDamageAfterDefenceEvent -= new VoidDelegateRefFloatSS(AlterToEnemyDamageAfterDefenceFunc);
    }
    
    private void AlterToEnemyDamageAfterDefenceFunc(PlayerMonsterInstance attacker, ref float damage, ref float oDamage, int elemet, EnemyInstance enemyInstance, bool isTesting, int attackType)
    {
        if (EnemyAttribute.HaveBlockedThisType(EnemyAttributeType.comboShield))
            return;

        // The casts to Object make this a Unity object comparison, so only hits on the owning
        // enemy are capped; 250 becomes 1, while 0.5 is left as is.
        if ((Object)enemyInstance == (Object)_enemyInstance && !_skillCondition.IsValid() && damage > 1f)
            damage = 1f;
    }
}
