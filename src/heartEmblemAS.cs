/// <summary>
/// heartEmblemV2AS without the extra outcome: the team's recover is multiplied while hearts are
/// eaten every round.
/// </summary>
public class heartEmblemAS : PlayerStatusActiveSkill
{
	readonly float _maxMultiplier;

	public heartEmblemAS(float maxMultiplier, int id)
	{
		_grouping = (int)StatusGrouping.HEART1;
		_id = id;
		_maxMultiplier = maxMultiplier;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new heartEmblemASStatus(_maxMultiplier, _id, playerMonsterInstance), true);
	}
}
