/*
 * Passive skill that adds extra copies of its element to the pool
 * `Puzzle.protectedData.canOnlyHaveThisElement` and, on every player attack, multiplies damage for
 * that element through `SkillInstance`. Activate stores the caster, starts a coroutine that
 * rewrites the pool, and subscribes to the attack event. DeActivate restores the plain 1 to 6 pool
 * and unsubscribes.
 */
using UnityEngine;
using System.Collections;

public class AddDropSpecificElementChanceAndAttack : PassiveSkill2
{
    public readonly int element;
    readonly float damagePercent;
    PlayerMonsterInstance caster;
    public readonly int groupID;

    public AddDropSpecificElementChanceAndAttack(int element, float damagePercent, int groupID)
    {
        this.element = element;
        this.damagePercent = damagePercent;
        this.groupID = groupID;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        this.caster = caster;

        // The pool is rewritten only after a zero-second wait, so the checks read `Labyrinth`
        // state at that later time, not during Activate.
        CoroutineControl.instance.StartCoroutine(Activate2());

        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
    }

    IEnumerator Activate2()
    {
        yield return new WaitForSeconds(0);

        // The combined pool is used only when the caster is the last entry of `LevelPlayerMonster`
        // and the leader and helper skills share a groupId. The leader skill is then cast to this
        // type to read its element.
        if (caster == Labyrinth.LevelPlayerMonster[Labyrinth.LevelPlayerMonster.Count - 1] &&
            Labyrinth.leaderPassiveSkill.groupId == Labyrinth.helperPassiveSkill.groupId)
        { // Leader and helper pass.
            if (Puzzle.protectedData.canOnlyHaveThisElement.Length >= 6)
            {
                var cast = (AddDropSpecificElementChanceAndAttack)Labyrinth.leaderPassiveSkill;
                // 30 entries: four copies of 1 to 6, three of this element and three of the
                // leader's element. If the two elements are equal and within 1 to 6, that value
                // appears 10 times in 30.
                Puzzle.protectedData.canOnlyHaveThisElement.Set(new int[] { 1, 2, 3, 4, 5, 6, 1, 2, 3, 4, 5, 6, 1, 2, 3, 4, 5, 6, 1, 2, 3, 4, 5, 6, element, element, element, cast.element, cast.element, cast.element });
            }
        }
        else
        { // Helper pass only.
            if (Puzzle.protectedData.canOnlyHaveThisElement.Length >= 6)
                Puzzle.protectedData.canOnlyHaveThisElement.Set(new int[] { 1, 2, 3, 4, 5, 6, 1, 2, 3, 4, 5, 6, 1, 2, 3, 4, 5, 6, element, element });
        }
    }
    public override void DeActivate(PlayerMonsterInstance caster)
    {
        if (Puzzle.protectedData.canOnlyHaveThisElement.Length >= 6)
            Puzzle.protectedData.canOnlyHaveThisElement.Set(new int[] { 1, 2, 3, 4, 5, 6 });
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
    }

    void PerformPlayerAttackFunc()
    {
        SkillInstance.MultiplyPlayerElementDamageBeforeAttack(damagePercent, caster, element, -1);
    }
}
