/*
 * Active skill that advances the turn-count charge of the leader's or helper's passive skill. It
 * picks which to charge from the caster's slot, then for each matching turn-passed condition
 * schedules a charge and plays an effect on that monster; the game is saved after the delays so
 * the charges are included.
 */
using UnityEngine;
using System.Collections;

public class ChargeLeaderSkill : ActiveSkill
{
	int _num;
	bool _self;
	bool _chargeLeader;
	bool _chargeHelper;

	public ChargeLeaderSkill ( int num, bool self = true)
	{
		this._num = num;
		this._self = self;
	}

	public override void Activate (PlayerMonsterInstance playerMonster)
	{		
		// With _self set both leader and helper are charged, whoever casts; otherwise only the
		// first slot charges the leader and only the last slot charges the helper.
		if(_self)
		{
			_chargeLeader = true;
			_chargeHelper = true;
		}
		else if(playerMonster == Labyrinth.LevelPlayerMonster[0] )
		{
			_chargeLeader = true;
		}
		else if(playerMonster == Labyrinth.LevelPlayerMonster[Labyrinth.LevelPlayerMonster.Count-1])
		{
			_chargeHelper = true;
		}

		// The exact type check means subclasses of GenericPS are not charged; each turn-passed
		// condition gets its own charge and effect.
		if(_chargeLeader && Labyrinth.leaderPassiveSkill != null && Labyrinth.leaderPassiveSkill.GetType() == typeof(GenericPS))
		{
			SkillCondition[] sc = ((GenericPS)Labyrinth.leaderPassiveSkill)._skillCondition;
			for(int i = 0; i < sc.Length; i++)
			{
				if(sc[i] != null && sc[i].type == SkillConditionConstant.NUM_TURN_PASSED)
				{
					CoroutineControl.instance.StartCoroutine( AddRound(sc[i]));
					InitEffect(Labyrinth.LevelPlayerMonster[0]);
				}
			}
		}

		if(_chargeHelper && Labyrinth.helperPassiveSkill != null && Labyrinth.helperPassiveSkill.GetType() == typeof(GenericPS))
		{
			SkillCondition[] sc = ((GenericPS)Labyrinth.helperPassiveSkill)._skillCondition;
			for(int i = 0; i < sc.Length; i++)
			{
				if(sc[i] != null && sc[i].type == SkillConditionConstant.NUM_TURN_PASSED)
				{
					CoroutineControl.instance.StartCoroutine( AddRound(sc[i]));
					InitEffect(Labyrinth.LevelPlayerMonster[Labyrinth.LevelPlayerMonster.Count-1]);
				}
			}
		}

		// The save waits 1.2 s, longer than the 0.7 s charge delay, so the saved state holds the
		// new charge.
		CoroutineControl.instance.StartCoroutine(Save());
	}

	void InitEffect(PlayerMonsterInstance playerMonsterInstance)
	{
		Vector3 locPos = playerMonsterInstance.myT.position + new Vector3(0,0,-1);
		GameObject go = GameObject.Instantiate(Resources.Load("SkillEffect/ChargeLeaderSkillEffect"), 
		                                       locPos, Quaternion.identity) as GameObject;

		Color c = new Color(1,1,1,1);
		// Elements not listed keep the white tint; the effect object is destroyed after 1.5 s.
		switch(playerMonsterInstance.mData.mElement)
		{
		case Element.LIGHT:
			c = new Color(.7f,1,1,1);
			break;
		case Element.FIRE:
			c = new Color(1,.8f,.45f,1);
			break;
		case Element.WOOD:
			c = new Color(.575f,1,.5f,1);
			break;
		case Element.BOMB:
			c = new Color(1,1,.5f,1);
			break;
		case Element.DARK:
			c = new Color(1,.5f,1,1);
			break;
		}

		ParticleSystem[] parts = go.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem nowP in parts)
		{
			nowP.startColor = c;
			nowP.Play();
		}

		GameObject.Destroy(go, 1.5f);
	}

	IEnumerator Save()
	{
		yield return new WaitForSeconds(1.2f);
		RestoreGameplay.SaveGame(false);
	}

	/// <summary>
	/// The cast assumes each turn-passed condition is an SC_NumTurnPassed_M, which is charged by
	/// _num.
	/// </summary>
	IEnumerator AddRound(SkillCondition _skillCondition)
	{
		yield return new WaitForSeconds(0.7f);
		((SC_NumTurnPassed_M) _skillCondition).Charge(_num);
	}
}
