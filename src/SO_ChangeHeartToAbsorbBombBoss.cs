/// <summary>
/// At the start of each enemy round, puts a bomb on every gem of the configured element among the
/// last 30 board positions, using the boss's BombGemV2EA attribute. Each bomb erased other than by
/// an erase gem heals the enemy by a share of its max HP, up to a limit per round, and the running
/// total resets when the whole round ends. When the enemy dies, all bombs are removed. If the
/// attribute is not a BombGemV2EA, no events are hooked and deactivation does nothing.
/// </summary>
public class SO_ChangeHeartToAbsorbBombBoss : SkillOutcome
{
    private BombGemV2EA bossSkill;
    private readonly int _element;
    private readonly float _healPercentPerErase;
    private readonly float _maxHealPercentPerRound;
    /// <summary>
    /// Sum of the heal fractions granted since the last whole-round end, checked against
    /// _maxHealPercentPerRound.
    /// </summary>
    float healedPercentThisRound;

    public SO_ChangeHeartToAbsorbBombBoss(int element, float healPercentPerErase, float maxHealPercentPerRound)
    {
        _element = element;
        _healPercentPerErase = healPercentPerErase;
        _maxHealPercentPerRound = maxHealPercentPerRound;
    }

    protected override void _Activate()
    {
        bossSkill = _enemyAttribute as BombGemV2EA;
        if (bossSkill == null)
            return;

        SkillInstance.startProcessEnemyRoundEvent += StartProcessEnemyRoundFunc;
        bossSkill.erasedBombEvent += ErasedBombFunc;
        SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
        _enemyInstance.dieEvent += DieFunc;
    }

    protected override void _DeActivate()
    {
        if (bossSkill == null)
            return;

        SkillInstance.startProcessEnemyRoundEvent -= StartProcessEnemyRoundFunc;
        bossSkill.erasedBombEvent -= ErasedBombFunc;
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
    }

    private void StartProcessEnemyRoundFunc()
    {
        // Scans backward from the last gem index, with column index % 6 and row index / 6, so
        // index 29 becomes column 5, row 4.
        int count = Puzzle.numOfPuzzleGem-1;
        int max = 30;
        for (int i = 0; i < max; i++)
        {
            if (Puzzle.instance.puzzleGems[count].element == _element)//create bomb
            {
                bossSkill.CreateBomb(count % 6, count / 6);
            }
            count--;
        }
    }

    private void ErasedBombFunc(bool isErasedByEraseGem)
    {
        // Once the limit is reached, further erases heal nothing until EndWholeRoundFunc resets
        // the total.
        if (!isErasedByEraseGem && healedPercentThisRound < _maxHealPercentPerRound)
        {
            healedPercentThisRound += _healPercentPerErase;
            if (healedPercentThisRound <= _maxHealPercentPerRound)
            {
                _enemyInstance.Heal(_healPercentPerErase * _enemyInstance.mData.mMaxHP);
            }
            else
            {
                // Grants only the part under the limit: with 0.1 per erase and a limit of 0.25,
                // the third erase raises the total to 0.3, so it heals 0.05 of max HP.
                _enemyInstance.Heal((_healPercentPerErase - (healedPercentThisRound - _maxHealPercentPerRound)) * _enemyInstance.mData.mMaxHP);
            }
        }
    }

    private void EndWholeRoundFunc()
    {
        healedPercentThisRound = 0;
    }

    private void DieFunc(EnemyInstance enemyInstance)
    {
        bossSkill.RemoveAllBomb();
    }
}
