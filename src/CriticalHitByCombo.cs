/*
 * Passive skill whose constructor and every method body are empty, so creating, activating or
 * deactivating it stores no arguments and changes no game state.
 */
using UnityEngine;

public class CriticalHitByCombo : PassiveSkill2
{
    public CriticalHitByCombo(float chance, float comboChance, float damagePercent, bool addLowBlood = false, float lowBlood = 0, float bonusChance = 0)
    {
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
    }

    private void theFunction()
    {
    }

    private void EnterBattleZoneFunc()
    {
    }

    private void GetAlterPlayerHPFunc(float magnitude)
    {
    }


}
