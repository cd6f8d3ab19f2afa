/*
 * Timed player status that pools the attack of dragon-race team members into the casting monster.
 * Its attack changes go through PlayerData.managedAttributeChange, which receives delegates to
 * apply and remove them and is keyed by this status.
 */
using UnityEngine;

public class CombineDragonDamage_ASStatus : PlayerStatus
{
	float[] addedDamage;

	public CombineDragonDamage_ASStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		this.turnLeft = numOfTurn;
		this.id = id;
		this._playerMonsterInstance = playerMonsterInstance;
	}


	/// <summary>
	/// The caster is rebuilt from its saved slot index, so the team order must match the one at
	/// save time.
	/// </summary>
	public CombineDragonDamage_ASStatus(int[] saveArray, ref int saveArrayCounter)
	{
		turnLeft = saveArray[saveArrayCounter++];
		id = saveArray[saveArrayCounter++];
		
		_playerMonsterInstance = Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]];
	}
	
	public override void Activate ()
	{
		iconIndex = IconIndex.ICON121;
		grouping = 28;

		PlayerData.managedAttributeChange.Activate( ActivateAttackDelegate, DeActivateAttackDelegate, -10,
		                                           this);
	}
	
	public override void DeActivate ()
	{
		PlayerData.managedAttributeChange.DeActivate( this);
	}

	void ActivateAttackDelegate()
	{
		// Each dragon loses half its attack, then the caster's entry is overwritten so its attack
		// becomes the dragon total. With dragons of 100 and 200 and a non-dragon caster of 50,
		// entries are -50, -100 and +250, giving 50, 100 and 300; a dragon caster's half-loss is
		// replaced the same way.
		float totalRaceDragonAttack = 0;
		this.addedDamage = new float[Labyrinth.LevelPlayerMonster.Count];
		for(int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			if(Labyrinth.LevelPlayerMonster[i].mData.IsRace(Element.DRAGON_RACE) )
			{
				totalRaceDragonAttack += Labyrinth.LevelPlayerMonster[i].mData.mAttack;
				this.addedDamage[i] = -Labyrinth.LevelPlayerMonster[i].mData.mAttack/2f;
			}
		}
		
		this.addedDamage[this._playerMonsterInstance.arrayIndex] = totalRaceDragonAttack - this._playerMonsterInstance.mData.mAttack;
		for(int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Add(this.addedDamage[i],this);
		}
	}

	void DeActivateAttackDelegate()
	{
		for(int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Remove(this);
		}
	}
	
	public override void Save (int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = (int)StatusConstant.CombineDragonDamage_ASStatus;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = this._playerMonsterInstance.arrayIndex;
	}
}
