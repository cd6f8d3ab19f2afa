/// <summary>
/// Plain data holder for one enemy's HP, level, position, statuses, attributes and traits.
/// </summary>
public class TmpEnemyInfo
{
	public int numHPBarLeft;
	public float currentHP;
	public int readyRound;
	public int numOfStatus;
	public int monsterIndex;
	public int level;
	public float startX;
	public EnemyStatus[] enemyStatus;
	public int evolved;
	public int[] enemyAttribute;
	public int[] enemyTrait;
}
