/// <summary>
/// While switched on, adds a fixed amount to the shared combo damage multiplier and subscribes four
/// skill-event handlers; switching off subtracts the same amount and unsubscribes them, so on and
/// off calls must stay paired. At attack time, if the displayed combo count is below the threshold,
/// every monster aim power above 0.1 is zeroed, the healing display is brought down toward 0.1, the
/// attack is delayed and the heal-block counter is raised, to be lowered at the end of the whole
/// round. In a puzzle round below the threshold, unforced positive HP changes are cancelled, and
/// each alterToPlayerDamage0Event call sets ignoreReduceDamage to 2.
/// </summary>
public class AugmentComboEffectAS : OnOffActiveSkill {
    float _comboDamageMultiplierAdd;
    int _noActionBelowCombo;

    public AugmentComboEffectAS(float comboDamageMultiplierAdd, int noActionBelowCombo) {
        onIconIndex = IconIndex.ICON081;
        activeSkillType = 1;
        onOffASGroup = OnOffASGroup.AugmentComboEffectAS;
        _comboDamageMultiplierAdd = comboDamageMultiplierAdd;
        _noActionBelowCombo = noActionBelowCombo;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster) {
        Puzzle.protectedData.comboDamageMultiplier += _comboDamageMultiplierAdd;
        SkillInstance.alterPlayerHPEvent += AlterPlayerHPFunc;
        SkillInstance.alterToPlayerDamage0Event += AlterToPlayerDamage0Func;
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
        // Called after the multiplier changes, both on and off, so whatever it derives sees the
        // current value.
        Labyrinth.CalculateDisplayKiller();
    }

    protected override void ActivateToOff() {
        Puzzle.protectedData.comboDamageMultiplier -= _comboDamageMultiplierAdd;
        SkillInstance.alterPlayerHPEvent -= AlterPlayerHPFunc;
        SkillInstance.alterToPlayerDamage0Event -= AlterToPlayerDamage0Func;
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
        Labyrinth.CalculateDisplayKiller();
    }

    private void PerformPlayerAttackFunc() {
        if (Puzzle.protectedData.comboTextDisplayNum < _noActionBelowCombo) {
            for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
                if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f) {
                    Labyrinth.LevelPlayerMonster[i].mData.mAimPower = 0f;
                    Labyrinth.LevelPlayerMonster[i].JumpDigital();
                }
            }
            if (Labyrinth.playerHealingDisplayHandler.aimDisplay > 0.1f) {
                // The amount passed is -(aimDisplay - 0.1), e.g. -3.4 for a display of 3.5.
                Labyrinth.playerHealingDisplayHandler.GetHeal(-Labyrinth.playerHealingDisplayHandler.aimDisplay + 0.1f);
            }
            Labyrinth.delayPlayerAttack = true;
            Labyrinth.blockHealCounter++;
            // Lets EndWholeRoundFunc undo the increment when the round ends; rounds with no
            // below-threshold attack leave the counter untouched.
            addedBlockHealThisRound = true;
        }
    }

    private bool addedBlockHealThisRound = false;
    private void EndWholeRoundFunc() {
        if (addedBlockHealThisRound) {
            Labyrinth.blockHealCounter--;
        }
        addedBlockHealThisRound = false;
    }

    private void AlterPlayerHPFunc(ref float magnitude, bool forceHeal) {
        if (forceHeal) {
            return;
        }
        if (Puzzle.duringPuzzleRound && Puzzle.protectedData.comboTextDisplayNum < _noActionBelowCombo && magnitude > 0f) {
            magnitude = 0f;
        }
    }

    private void AlterToPlayerDamage0Func(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, ref int ignoreReduceDamage, ref bool ignoreIncreaseDamage, ref bool ignoreSideEffect, bool isTesting) {
        ignoreReduceDamage = 2;
    }
}
