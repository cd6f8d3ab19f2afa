/*
 * Shortens each level monster's active-skill round total while on, never below two rounds. It
 * remembers each cut by list index so switching off adds exactly that amount back.
 */
using UnityEngine;
public class AddTotalCD_OnOff : OnOffActiveSkill
{
    private readonly int _minusRound;
    private int[] minusedCD;

    public AddTotalCD_OnOff(int minusRound)
    {
        _minusRound = minusRound;
        onOffASGroup = OnOffASGroup.AddTotalCD_OnOff;
        activeSkillType = 1;
        onIconIndex = IconIndex.ICON201;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
    {
        minusedCD = new int[Labyrinth.LevelPlayerMonster.Count];
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            int newTotalCD = Labyrinth.LevelPlayerMonster[i].mData.totalActiveSkillRound - _minusRound;
            if (newTotalCD < 2)
            {
                newTotalCD = 2;
            }
            // This is the actual cut after clamping. A total of 5 with minusRound 4 gives 1, which
            // is raised to 2, so 3 is stored and later restored.
            minusedCD[i] = Labyrinth.LevelPlayerMonster[i].mData.totalActiveSkillRound - newTotalCD;
            Labyrinth.LevelPlayerMonster[i].mData.totalActiveSkillRound -= minusedCD[i];
        }
    }

    protected override void ActivateToOff()
    {
        // Relies on the list holding the same monsters, in the same order, as at switch-on.
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            Labyrinth.LevelPlayerMonster[i].mData.totalActiveSkillRound += minusedCD[i];
        }
    }
}
