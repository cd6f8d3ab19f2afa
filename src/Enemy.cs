/// <summary>
/// Represents a battle enemy built on Monster. Its stats come from per-level growth unless the
/// stage data supplies overrides. The JSON constructor reads level and characteristic, builds the
/// child enemy and loot recursively, and stores each extras value other than -1 as a private
/// override. HP, attack, defense and attackDuration return the override when set, else the formula;
/// for example, minEnemyHP 100 and incEnemyHP 20 at level 5 give 180. The int constructor sets no
/// overrides and leaves characteristic None. attackDuration hides the Monster member with new, so
/// reads through a Monster reference get the base value.
/// </summary>
public class Enemy : Monster
{
	public enum Characteristic
	{
		None,
		OnlyLv2CanDamage,
		AllDamage1ExceptRecover,
		CanDamageWithOppositeElementOnly,
		CannotDamageIfHasChild,
		MustKillTogether,
		Noob,
		MdashVali,
		PuzzleManiac,
		Crowned
	}

	public int level;

	public Enemy child;

	public Loot lootItem;

	public Enemy.Characteristic characteristic;

	public bool steadyAttackDuration;

	public bool canEvolve = true;

	private int _overrideHP = -1;

	private int _overrideAttack = -1;

	private int _overrideDefense = -1;

	private int _overrideAttackDuration = -1;

	public Enemy(GameJSON.Enemy data) : base(data.monsterId)
	{
		this.level = data.level;
		this.characteristic = (Enemy.Characteristic)data.characteristic;
		if (data.child != null)
		{
			this.child = new Enemy(data.child);
		}
		if (data.lootItem != null)
		{
			this.lootItem = new Loot(data.lootItem);
		}
		if (data.extras != null)
		{
			if (data.extras.HP != -1)
			{
				this._overrideHP = data.extras.HP;
			}
			if (data.extras.attack != -1)
			{
				this._overrideAttack = data.extras.attack;
			}
			if (data.extras.defense != -1)
			{
				this._overrideDefense = data.extras.defense;
			}
			if (data.extras.attackDuration != -1)
			{
				this._overrideAttackDuration = data.extras.attackDuration;
			}
			// Copied only when extras exist; otherwise steadyAttackDuration stays false.
			this.steadyAttackDuration = data.extras.cdLock;
		}
	}

	public Enemy(int monsterId, int level) : base(monsterId)
	{
		this.level = level;
	}

	public int HP
	{
		get
		{
			if (this._overrideHP != -1)
			{
				return this._overrideHP;
			}
			return this.minEnemyHP + this.incEnemyHP * (this.level - 1);
		}
	}

	public int attack
	{
		get
		{
			if (this._overrideAttack != -1)
			{
				return this._overrideAttack;
			}
			return this.minEnemyAttack + this.incEnemyAttack * (this.level - 1);
		}
	}

	public int defense
	{
		get
		{
			if (this._overrideDefense != -1)
			{
				return this._overrideDefense;
			}
			// Defense has no level growth: without an override it is minEnemyDefense at every
			// level.
			return this.minEnemyDefense;
		}
	}

	public int killCoin
	{
		get
		{
			return this.baseKillCoin + this.incKillCoin * (this.level - 1);
		}
	}

	public new int attackDuration
	{
		get
		{
			if (this._overrideAttackDuration != -1)
			{
				return this._overrideAttackDuration;
			}
			return base.attackDuration;
		}
	}

	public int initAttackDuration
	{
		get
		{
			return -1;
		}
	}

	public int iconId
	{
		get
		{
			return -1;
		}
	}

	public bool remainAfterDefeat
	{
		get
		{
			return false;
		}
	}
}
