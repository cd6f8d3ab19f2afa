/// <summary>
/// Boss variant whose freeze stops the cooldown countdown of every level player monster, and whose
/// unfreeze releases it. It can create starting bombs on activation, and when contagious it calls
/// InfectAll at the start of each enemy round.
/// </summary>
public class SO_PlayerNotReduceCDBombBoss : SO_HaveErasedBombGemBoss
{
    private bool _isContagious;
    private int _numGemAtStart;

    public SO_PlayerNotReduceCDBombBoss(bool isContagious = false, int numGemAtStart = 0)
    {
        _isContagious = isContagious;
        _numGemAtStart = numGemAtStart;
    }

    protected override void _Activate()
    {
        base._Activate();

        // Starting bombs are created only when useNewEnemy is set. base._Activate runs before the
        // inherited bossSkill is used.
        if (RestoreGameplay.useNewEnemy)
        {
            for (int i = 0; i < _numGemAtStart; i++)
            {
                bossSkill.CreateBomb(1);
            }
        }
        SkillInstance.startProcessEnemyRoundEvent += StartProcessEnemyFunc;
    }

    protected override void _DeActivate()
    {
        base._DeActivate();

        SkillInstance.startProcessEnemyRoundEvent -= StartProcessEnemyFunc;
    }

    protected override void _FreezeAction()
    {
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            // The same object is passed to SetTrue here and to SetFalse on unfreeze, so each
            // freeze pairs with its release.
            Labyrinth.LevelPlayerMonster[i].freezeCDCountDown.SetTrue(this);
        }
    }

    protected override void _UnFreezeAction()
    {
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            Labyrinth.LevelPlayerMonster[i].freezeCDCountDown.SetFalse(this);
        }
    }

    private void StartProcessEnemyFunc()
    {
        if (_isContagious)
            InfectAll();
    }
}
