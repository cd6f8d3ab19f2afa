/// <summary>
/// Gives every gem on the board a new random element.
/// </summary>
public class RandomElement : ActiveSkill
{
	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		AudioController.sfx.Play(Sound1.instance.skill_changeElement);
		Puzzle.instance.RandomiseAllElements();
	}
}
