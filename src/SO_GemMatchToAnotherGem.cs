/*
 * Maps the from-elements onto the to-element through Puzzle.AddElementMapping, so those gems match
 * as the to-element. With the count flag set, it also hooks the combo event and splits each mixed
 * combo into two Labyrinth.EatGem calls, one per element. It then zeroes the percentages passed by
 * reference.
 */
using UnityEngine;

public class SO_GemMatchToAnotherGem : SkillOutcome {

	private readonly int _matchToElement;
	private readonly int[] _matchFromElement;
	private readonly bool _isCounttoAnotherElement;
	
	public SO_GemMatchToAnotherGem(int matchToElement, int[] matchFromElement, bool isCounttoAnotherElement = false){
		_matchToElement = matchToElement;
		_matchFromElement = matchFromElement;
		_isCounttoAnotherElement = isCounttoAnotherElement;
	}

	protected override void _Activate(){
		Puzzle.AddElementMapping(_matchToElement, _matchFromElement);
		if(_isCounttoAnotherElement){
			SkillInstance.eatComboEvent += EatComboFunc;
		}
	}
	
	/// <summary>
	/// Example: with _matchToElement 0, five gems are eaten and two of them are element 3, one of
	/// which is Lv2. Count is 2, so the first EatGem gets 3 gems as element 0 and the second 2 gems
	/// as element 3. Only the last foreign element seen is used.
	/// </summary>
	private void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude){
		int count = 0;
		int numEatenLv2Count = 0;
		int matchToElement = -1;
		for (int i = 0; i < numEaten; ++i){
			if(eatenGem[i].element != _matchToElement){
				count++;
				matchToElement = eatenGem[i].element;
				if(eatenGem[i].gemLv == 2){
					numEatenLv2Count++;
				}
			}
		}
		// Nothing is split when every gem is the to-element or when percent is already zero.
		if(count == 0 || percent == 0.0f){
			return;
		}
		if(element != _matchToElement){
			return;
		}
		Labyrinth.instance.EatGem(numEaten - count, numEatenLv2 - numEatenLv2Count, element, pos, numEaten > 4?true:false, percent, additonalPercentToMagnitude, true);
		Labyrinth.instance.EatGem(count, numEatenLv2Count, matchToElement, pos, numEaten > 4?true:false, percent, additonalPercentToMagnitude, false);
		percent = 0.0f;
		additonalPercentToMagnitude = 0.0f;
	}

	protected override void _DeActivate(){
		Debug.Log("not yet supported");
	}
}
