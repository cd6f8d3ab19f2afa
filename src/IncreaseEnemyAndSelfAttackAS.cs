/// <summary>
/// While on, scales damage to the player by the enemy factor, scales each monster's charged aim
/// power by the player factor at attack time, and swaps the puzzle drop-chance array for a fixed
/// 20-entry one. Switching on subscribes the damage and attack handlers and registers the
/// drop-chance pair with argument 175; switching off reverses all three. The original drop array is
/// kept so that deactivation can put it back.
/// </summary>
public class IncreaseEnemyAndSelfAttackAS : OnOffActiveSkill {
    float _enemyPercent;
    float _playerPercent;

    private ChangeDropChanceObject changeDropChanceObject;
    private bool haveIncreasedDropChance;
    private int[] oriDropArray;

    public IncreaseEnemyAndSelfAttackAS(float enemyPercent, float playerPercent) {
        onIconIndex = IconIndex.ICON079;
        activeSkillType = 1;
        onOffASGroup = OnOffASGroup.IncreaseEnemyAndSelfAttackAS;
        _enemyPercent = enemyPercent;
        _playerPercent = playerPercent;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster) {
        SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        Labyrinth.CalculateDisplayKiller();
        changeDropChanceObject = Puzzle.ActivateChangeDropChanceSkill(ActivateChangeDropChance, DeactivateChangeDropChance, 175);
    }

    protected override void ActivateToOff() {
        SkillInstance.alterToPlayerDamageEvent -= AlterToPlayerDamageFunc;
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
        Labyrinth.CalculateDisplayKiller();
        Puzzle.DeActivateChangeDropChanceSkill(changeDropChanceObject);
    }

    private void ActivateChangeDropChance(ref int[] dropChance, int col) {
        // Arrays shorter than 6 entries are neither replaced nor recorded, so deactivation leaves
        // them alone too.
        if (dropChance.Length >= 6) {
            haveIncreasedDropChance = true;
            oriDropArray = (int[])dropChance.Clone();
            // Values 1 to 6 each appear three times, plus two extra 2s, so 2 fills 5 of the 20
            // entries and each other value fills 3.
            dropChance = new int[] {1, 2, 3, 4, 5, 6, 1, 2, 3, 4, 5, 6, 1, 2, 3, 4, 5, 6, 2, 2};
        }
    }

    private void DeactivateChangeDropChance(ref int[] dropChance, int col) {
        if (haveIncreasedDropChance) {
            haveIncreasedDropChance = false;
            dropChance = (int[])oriDropArray.Clone();
        }
    }

    private void PerformPlayerAttackFunc() {
        bool hasDelayPlayerAttack = false;
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
            if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f) {
                // E.g. aim power 100 with a factor of 1.5 becomes 150; only entries above 0.1 are
                // scaled and counted.
                Labyrinth.LevelPlayerMonster[i].mData.mAimPower = Labyrinth.LevelPlayerMonster[i].mData.mAimPower * _playerPercent;
                Labyrinth.LevelPlayerMonster[i].JumpDigital();
                hasDelayPlayerAttack = true;
            }
        }
        // The attack is delayed only if at least one monster was scaled.
        if (hasDelayPlayerAttack) {
            Labyrinth.delayPlayerAttack = true;
        }
    }

    private void AlterToPlayerDamageFunc(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting) {
        // Damage flagged to skip increases is left as it is.
        if (ignoreIncreaseDamage) {
            return;
        }
        damage = damage * _enemyPercent;
    }

    private void AlterToEnemyDamageFunc(PlayerMonsterInstance attacker, ref float damage, int element, EnemyInstance enemyInstance, ref bool ignoreElement, bool isTesting = false, int attackType = -1) {
        if (Puzzle.duringPuzzleRound && attacker != null) {
            damage = damage * _playerPercent;
        }
    }
}
