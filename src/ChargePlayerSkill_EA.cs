/// <summary>
/// Every numRound rounds the enemy fully charges the active skill of every team monster.
/// </summary>
public class ChargePlayerSkill_EA : BossRuleEA
{
	public ChargePlayerSkill_EA(int numRound)
	{
		every = numRound;
	}

	protected override void Act()
	{
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			if (Labyrinth.LevelPlayerMonster[i].mData.currentActiveSkillRound > 0)
			{
				Labyrinth.LevelPlayerMonster[i].mData.currentActiveSkillRound = 0;
				Labyrinth.LevelPlayerMonster[i].MakeCDZeroWithEffect();
			}
	}
}
