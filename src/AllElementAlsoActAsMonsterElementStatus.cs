/// <summary>
/// Adds its share to the shared Element1AlsoActAsElementTotal table and takes it out again.
/// </summary>
public class AllElementAlsoActAsMonsterElementStatus : PlayerStatus
{
	/// <summary>
	/// This is set in Activate, and DeActivate reads it through SetValue, so Activate must run
	/// first.
	/// </summary>
	AllElementAlsoActAsMonsterElement skill;

	public AllElementAlsoActAsMonsterElementStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	public AllElementAlsoActAsMonsterElementStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		skill = MultiActiveSkill.GetSkill<AllElementAlsoActAsMonsterElement>(id);
		iconIndex = IconIndex.ICON162;
		grouping = skill._grouping;
		// When no shared table exists yet, one is created and initialised here before this status
		// adds its share.
		if (Element1AlsoActAsElementTotal.instance == null)
			new Element1AlsoActAsElementTotal().Init();
		SetValue(1f);
	}

	public override void DeActivate()
	{
		SetValue(-1f);
	}

	/// <summary>
	/// Activate calls this with +1 to add and DeActivate with -1 to remove, so removal undoes
	/// exactly what was added. With percent 0.5, two from-elements and three to-elements, 0.5 goes
	/// to six pairs, and each pair also gets 1 when countAsErased, otherwise 0.
	/// </summary>
	void SetValue(float sign)
	{
		for (int i = 0; i < skill._fromElements.Length; i++)
			for (int j = 0; j < skill._toElements.Length; j++)
				Element1AlsoActAsElementTotal.instance.SetValue(skill._fromElements[i], skill._toElements[j], sign * skill._percent, skill._countAsErased ? (int)sign : 0);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		// Tag 17 is written first. The loading constructor then reads turnLeft, id and caster
		// index in this order.
		saveArray[saveArrayCounter++] = 17;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
