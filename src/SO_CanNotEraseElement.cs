/*
 * While active, each start of gem moving adds 1000 to the match count of the element that
 * Element.GetBetterElement returns for the enemy's element. The amount is taken back at the end of
 * the whole round or on deactivation.
 */
using UnityEngine;

public class SO_CanNotEraseElement : SkillOutcome {
	
	/// <summary>
	/// -1 means nothing is currently added; any other value is the element holding the 1000, so the
	/// amount is subtracted only once.
	/// </summary>
	int added1000ToThisElement = -1;
	
	public SO_CanNotEraseElement()	{}
	
	override protected void _Activate() {
		SkillInstance.startMoveGemEvent+=StartMoveGemFunc;
		SkillInstance.endWholeRoundEvent+=EndWholeRoundFunc;
	}
	
	override protected void _DeActivate() {
		SkillInstance.startMoveGemEvent-=StartMoveGemFunc;
		SkillInstance.endWholeRoundEvent-=EndWholeRoundFunc;
		
		if (added1000ToThisElement != -1)
		{
			Puzzle.protectedData.matchCountForEachElement[added1000ToThisElement] -= 1000;
			added1000ToThisElement = -1;
		}
	}
	
	void StartMoveGemFunc()	{
		
		added1000ToThisElement = Element.GetBetterElement(_enemyInstance.mData.mElement);
		Puzzle.protectedData.matchCountForEachElement[added1000ToThisElement] += 1000;
	}
	
	void EndWholeRoundFunc() {
		if (added1000ToThisElement != -1)
		{
			Puzzle.protectedData.matchCountForEachElement[added1000ToThisElement] -= 1000;
			added1000ToThisElement = -1;
		}
	}
}
