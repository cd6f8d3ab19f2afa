/// <summary>
/// For numOfTurn rounds, each round's combos are added to the next round's count; with
/// keepAdding the added combos are carried on as well.
/// </summary>
public class SaveCombo : PlayerStatusActiveSkill
{
	public readonly bool _keepAdding;

	public SaveCombo(int numOfTurn, int id, bool keepAdding)
	{
		_numOfTurn = numOfTurn;
		_id = id;
		_keepAdding = keepAdding;
		_grouping = 240;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new SaveComboStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
