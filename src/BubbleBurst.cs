/// <summary>
/// For numOfTurn rounds, an enemy that dies bursts, hitting every other enemy for percent of its
/// maximum HP, without element.
/// </summary>
public class BubbleBurst : PlayerStatusActiveSkill
{
	public readonly float _percent;

	public BubbleBurst(int numOfTurn, int id, float percent)
	{
		_numOfTurn = numOfTurn;
		_id = id;
		_percent = percent;
		_grouping = 210;
		isAttackSkill = true;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new BubbleBurstStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
