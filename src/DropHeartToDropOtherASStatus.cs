/// <summary>
/// Reshapes the drop table while it lasts; the drop statuses override ChangeDropChance.
/// </summary>
public class DropHeartToDropOtherASStatus : PlayerStatus
{
	/// <summary>
	/// Written first by Save; it is protected so a subclass can save under its own tag.
	/// </summary>
	protected int saveTag = 24;
	protected int element;
	int[] oriDropChance;
	ChangeDropChanceObject changeDropChanceObject;

	public DropHeartToDropOtherASStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	public DropHeartToDropOtherASStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		iconIndex = IconIndex.ICON080;
		// A negative id has no skill to look up; grouping and element then keep the values they
		// already hold.
		if (id >= 0)
		{
			DropHeartToDropOtherAS skill = MultiActiveSkill.GetSkill<DropHeartToDropOtherAS>(id);
			grouping = skill._grouping;
			element = skill._element;
		}
		// The drop table is changed through these two delegates, which the returned object lets
		// DeActivate undo.
		changeDropChanceObject = Puzzle.ActivateChangeDropChanceSkill(ActivateDelegate, DeactivateDelegate, 1);
	}

	public override void DeActivate()
	{
		Puzzle.DeActivateChangeDropChanceSkill(changeDropChanceObject);
	}

	/// <summary>
	/// Each heart entry in the table becomes element. In a six-entry table with two heart entries,
	/// the element gains those two slots and hearts stop dropping.
	/// </summary>
	protected virtual int[] ChangeDropChance(int[] dropChance)
	{
		for (int i = 0; i < dropChance.Length; i++)
			if (dropChance[i] == Element.HEART)
				dropChance[i] = element;
		return dropChance;
	}

	void ActivateDelegate(ref int[] dropChance, int col)
	{
		// The original is kept so DeactivateDelegate can put it back. The table is cloned before
		// it is edited, so the kept copy is not changed.
		oriDropChance = (int[])dropChance.Clone();
		dropChance = ChangeDropChance((int[])dropChance.Clone());
	}

	void DeactivateDelegate(ref int[] dropChance, int col)
	{
		// A copy is restored, so later edits to the table leave oriDropChance unchanged.
		dropChance = (int[])oriDropChance.Clone();
	}

	/// <summary>
	/// The order here, tag, turns left, id, caster index, is the order the save-array constructor
	/// reads back after the tag.
	/// </summary>
	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = saveTag;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
