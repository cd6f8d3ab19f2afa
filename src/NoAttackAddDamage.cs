/// <summary>
/// Team monsters of the listed elements do not attack; their attack power is shared equally among
/// the other monsters that attack. Leader and helper with the same group run it once.
/// </summary>
public class NoAttackAddDamage : IncreaseAttack
{
	readonly int[] _element;

	public NoAttackAddDamage(int[] element, GroupId groupID) : base(1f)
	{
		_element = element;
		groupId = groupID;
	}

	protected override void PerformPlayerAttackFunc()
	{
		float given = 0;
		int receivers = 0;
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			PlayerMonsterData data = Labyrinth.LevelPlayerMonster[i].mData;
			if (data.mAimPower <= 0.1f)
				continue;
			if (System.Array.IndexOf(_element, data.mElement) != -1)
				given += data.mAimPower;
			else
				receivers++;
		}
		if (given <= 0 || receivers == 0)
			return;
		float share = given / receivers;
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			PlayerMonsterData data = Labyrinth.LevelPlayerMonster[i].mData;
			if (data.mAimPower <= 0.1f)
				continue;
			data.mAimPower = System.Array.IndexOf(_element, data.mElement) != -1 ? 0 : data.mAimPower + share;
			Labyrinth.LevelPlayerMonster[i].JumpDigital();
		}
		Labyrinth.delayPlayerAttack = true;
		_caster.UsePassiveSkill();
	}
}
