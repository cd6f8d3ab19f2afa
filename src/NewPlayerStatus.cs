/*
 * Generic status that runs a set of condition–outcome pairs for its turns and can end early.
 * Activate pairs each outcome with the condition at the same index, so _skillCondition needs at
 * least as many entries as _skillOutcome. When a removal condition exists, it is activated as well
 * and checked before each whole round ends; once it is no longer valid, forceEndStatus is set.
 * DeActivate undoes all outcomes and the removal condition.
 */
using UnityEngine;


public class NewPlayerStatus : PlayerStatus
{
	private SkillCondition[] _skillCondition;
	private SkillOutcome[] _skillOutcome;
	private SkillCondition _skillConditionToRemoveStatus;

	public NewPlayerStatus(int groupingIn, IconIndex iconIndexIn, SkillCondition[] skillCondition, SkillOutcome[] skillOutcome, int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance, SkillCondition skillConditionToRemoveStatus)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_skillCondition = skillCondition;
		_skillOutcome = skillOutcome;
		grouping = groupingIn;
		iconIndex = iconIndexIn;
		_playerMonsterInstance = playerMonsterInstance;
		_skillConditionToRemoveStatus = skillConditionToRemoveStatus;
	}

	public NewPlayerStatus(int[] saveArray, ref int saveArrayCounter)
	{
		turnLeft = saveArray[saveArrayCounter++];
		id = saveArray[saveArrayCounter++];
		_playerMonsterInstance = Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]];
		GenericPlayerStatusAS asu = null;
		// Ids above 10000 point to a sub-skill: id / 100 selects the UseActiveSkillByHp factory
		// and id % 10 selects its entry. Example: 12345 gives factory 123, entry 5.
		if (id > 10000)
		{
			asu = ((UseActiveSkillByHp)ActiveSkill.initActiveSkill[id / 100]()).activeSkillArray[id % 10];
		}
		else
		{
			asu = (GenericPlayerStatusAS)ActiveSkill.initActiveSkill[id]();
		}
		grouping = asu._grouping;
		iconIndex = asu._iconIndex;
		_skillCondition = asu._skillCondition;
		_skillOutcome = asu._skillOutcome;
		_skillConditionToRemoveStatus = asu._skillConditionToRemoveStatus;
	}

	public override void Activate()
	{
		for (int i = 0; i < _skillOutcome.Length; i++)
		{
			_skillOutcome[i].Activate(_skillCondition[i], _playerMonsterInstance);
		}
		if (_skillConditionToRemoveStatus != null)
		{
			_skillConditionToRemoveStatus.Activate(_playerMonsterInstance);
			SkillInstance.beforeEndWholeRoundEvent += BeforeEndWholeRoundFunc;
		}
	}

	public override void DeActivate()
	{
		for (int i = 0; i < _skillOutcome.Length; i++)
		{
			_skillOutcome[i].DeActivate();
		}
		if (_skillConditionToRemoveStatus != null)
		{
			_skillConditionToRemoveStatus.DeActivate();
		}
		// Runs even without a removal condition; removing a handler that was never added does
		// nothing.
		SkillInstance.beforeEndWholeRoundEvent -= BeforeEndWholeRoundFunc;
	}

	private void BeforeEndWholeRoundFunc()
	{
		if (!_skillConditionToRemoveStatus.IsValid())
		{
			forceEndStatus = true;
		}
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 45;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
