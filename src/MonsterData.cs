/// <summary>
/// A monster's base figures as MonsterFactory gives them, in the order of the monster table.
/// </summary>
public class MonsterData
{
	public int id, element, hp, attack, defence, maxLevel, size, width, height;

	public MonsterData(int id, int element, int hp, int attack, int defence, int maxLevel, int size, int width, int height)
	{
		this.id = id;
		this.element = element;
		this.hp = hp;
		this.attack = attack;
		this.defence = defence;
		this.maxLevel = maxLevel;
		this.size = size;
		this.width = width;
		this.height = height;
	}
}
