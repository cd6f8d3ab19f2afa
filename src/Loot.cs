/*
 * Describes a single drop as a type and amount, plus a Card for monsters or an item id for items.
 * One constructor takes a type and id; the other maps JSON type strings.
 */
using System;

public class Loot
{
	public enum Type
	{
		NONE,
		COIN,
		DIAMOND,
		MONSTER,
		ITEM,
		SOUL
	}

	public Loot.Type type;

	public Card card;

	public int itemId;

	public int amount;

	public int index;

	public Loot(Loot.Type type, int id)
	{
		this.type = type;
		switch (type)
		{
		case Loot.Type.ITEM:
			this.itemId = id;
			this.amount = 1;
			break;
		case Loot.Type.MONSTER:
			this.card = new Card(id);
			this.amount = 1;
			break;
		default:
			// Every other type, including COIN and DIAMOND, ignores id and gets amount 0.
			this.amount = 0;
			break;
		}
	}

	public Loot(GameJSON.LootItem json)
	{
		string lootType;
		if ((lootType = json.type) != null)
		{
			if (lootType == "money")
			{
				this.type = Loot.Type.COIN;
				this.amount = json.amount;
				return;
			}
			if (lootType == "diamond")
			{
				this.type = Loot.Type.DIAMOND;
				this.amount = json.amount;
				return;
			}
			if (lootType == "monster")
			{
				this.type = Loot.Type.MONSTER;
				this.card = new Card(json.card);
				this.amount = 1;
				return;
			}
			if (lootType == "item")
			{
				this.type = Loot.Type.ITEM;
				this.itemId = json.itemId;
				this.amount = 1;
				return;
			}
			if (lootType == "none")
			{
				this.type = Loot.Type.NONE;
				this.amount = 0;
				return;
			}
		}
		// A null or unrecognized type string falls back to NONE with amount 0.
		this.type = Loot.Type.NONE;
		this.amount = 0;
	}
}
