/// <summary>
/// Lifts every block that keeps team members from using their skills.
/// </summary>
public class RemoveFreezeSkill : ActiveSkill
{
	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			Labyrinth.LevelPlayerMonster[i].playerCanUseSkill.Reset();
	}
}
