/*
 * Active skill that merges several team monsters into one new monster. Activate finds the combine
 * rule for this skill id, registers override data for the new monster, flags the team slots
 * holding required monsters and plays a cut-in, then waits for its own end-use event, whose
 * handler builds the merged card, rebuilds the team and its skill rounds, and saves.
 */
using UnityEngine;
using System.Linq;

public class MonstersIntegrationAS : ActiveSkill
{
	PlayerMonsterInstance playerMonsterInstance;
	int[] _integrationIDs;
	int _newMonsterID;
	bool[] alreadyActivatedIntegrationID;
	bool[] alreadyActivatedPlayerMonster;
	int _overridePic;
	int id;

	public MonstersIntegrationAS (int overridePic, int id)
	{
		this.id = id;

		_overridePic = overridePic;
	}

	public override void Activate (PlayerMonsterInstance playerMonsterInstance)
	{
		this.playerMonsterInstance = playerMonsterInstance;

		bool foundID = false;
		// The override keeps the rule's normal skills minus the first; if no rule matches this id,
		// the skill does nothing further.
		for(int i = 0; i < PlayerMonsterData.normalSkill2Condition.Length; i++)
		{
			if(PlayerMonsterData.normalSkill2Condition[i].combineNormalSkill.normalSkill.skillId == this.id)
			{
				_newMonsterID = PlayerMonsterData.normalSkill2Condition[i].combineNormalSkill.baseMonsterId;
				_integrationIDs = PlayerMonsterData.normalSkill2Condition[i].monsterID.GetArray();
				foundID = true;

				OverrideMonsterData.Add(_newMonsterID,
				                        ArrayLib.RemoveAt(PlayerMonsterData.normalSkill2Condition[i].combineNormalSkill.normalSkills.ToArray(), 0),
				                        null);
				break;
			}
		}

		if(!foundID)
			return;

		int numAlreadyActivated = 0;
		alreadyActivatedIntegrationID = new bool[Labyrinth.LevelPlayerMonster.Count];
		alreadyActivatedPlayerMonster = new bool[Labyrinth.LevelPlayerMonster.Count];
		// The last team slot is never checked; each required id is matched by at most one member,
		// and each member matches at most one id.
		for(int i = 0; i < Labyrinth.LevelPlayerMonster.Count-1;i++)
		{
			for(int j = 0; j < _integrationIDs.Length; j++)
			{
				if(alreadyActivatedIntegrationID[j])
					continue;

				if(Labyrinth.LevelPlayerMonster[i].mData.mData.monsterId == _integrationIDs[j])
				{
					numAlreadyActivated++;

					alreadyActivatedIntegrationID[j] = true;
					alreadyActivatedPlayerMonster[i] = true;
					break;
				}
			}
		}

		GameObject go = GameObject.Instantiate(Resources.Load("CutIn/MixMonstersControl"), 
		               new Vector3(0,0,0), Quaternion.identity) as GameObject;
		go.GetComponent<MixMonstersAnimation>().Init(_integrationIDs);

		SkillInstance.endUseSkillEvent += EndUseSkillFunc;
		GUILibObject.DisableGUIButton();
	}

	void EndUseSkillFunc(ActiveSkill activeSkill, PlayerMonsterInstance caster)
	{
		if(activeSkill != this || caster != playerMonsterInstance)
			return;

		SkillInstance.endUseSkillEvent -= EndUseSkillFunc;

		int level = 0;
		int skillLevel = 0;
		int bonus = 0;
		int replaceIndex = -1;
		Card[] cards = Game.runtimeData.user.currentTeam.cards.Values.ToArray();
		// Card i and team slot i are treated as the same member. Flagged cards are summed and
		// removed, and the first flagged slot gets the new card with averages by integer division
		// over the required count, so levels 50 and 41 give 45.
		for(int i = 0; i < alreadyActivatedPlayerMonster.Length && i < cards.Length; i++)
		{
			if(alreadyActivatedPlayerMonster[i])
			{
				if(replaceIndex == -1)
					replaceIndex = i;

				level += cards[i].level;
				skillLevel += cards[i].skillLevel;
				bonus += cards[i].bonus;

				cards[i] = null;
			}
		}

		cards[replaceIndex] = new Card(this._newMonsterID, level/_integrationIDs.Length, skillLevel/_integrationIDs.Length, bonus/_integrationIDs.Length);
		cards = ArrayLib.RemoveNull(cards);

		// Unflagged members keep their active-skill round, the merged slot starts at -1, other
		// merged slots are dropped, and one extra trailing entry copies the last team member's
		// round.
		int[] newCurrentActiveSkillRound = new int[cards.Length+1];
		int newCurrentActiveSkillRoundCounter = 0;
		for(int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			if(!alreadyActivatedPlayerMonster[i])
			{
				newCurrentActiveSkillRound[newCurrentActiveSkillRoundCounter++] = Labyrinth.LevelPlayerMonster[i].mData.currentActiveSkillRound;
				continue;
			}
			
			if(i == replaceIndex)
			{
				newCurrentActiveSkillRound[newCurrentActiveSkillRoundCounter++] = -1;
				continue;
			}
		}
		newCurrentActiveSkillRound[newCurrentActiveSkillRound.Length-1] = Labyrinth.LevelPlayerMonster[Labyrinth.LevelPlayerMonster.Count-1].mData.currentActiveSkillRound;

		// Only the merged slot gets an override picture; the other slots stay 0.
		int[] newCardPic = new int[6];
		newCardPic[replaceIndex] = this._overridePic;

		SkillInstance.ClearAllSkills(alreadyActivatedPlayerMonster);
		SkillInstance.ReInitSkills(cards, newCardPic, newCurrentActiveSkillRound);

		// Override data is saved before the game state.
		RestoreGameplay.SaveOverrideData();
		RestoreGameplay.SaveGame(false);
	}
}
