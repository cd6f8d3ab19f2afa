/*
 * While on, strips one element from the drop-chance arrays that Puzzle uses. Whenever a combo of
 * any other element eats at least a set number of gems, it also adds a set amount to that
 * element's level-2 must-drop count. The drop-chance change is registered with Puzzle as an apply
 * and restore pair: the apply callback saves a copy of the incoming array, and the restore
 * callback puts that copy back.
 */
using UnityEngine;

public class MustDropCertainElementWhenEatenNum : OnOffActiveSkill
{
    private readonly int _element;
    private readonly int _numMustEaten;
    private readonly int _numMustDrop;

    private int[] oriChanceArray;
    private ChangeDropChanceObject changeDropChanceObject;

    public MustDropCertainElementWhenEatenNum(int element,int numMustEaten,int numMustDrop)
    {
        activeSkillType = 1;

        switch (element)
        {
            case 1:
                onIconIndex = IconIndex.ICON178;
                break;
            case 2:
                onIconIndex = IconIndex.ICON171;
                break;
            case 3:
                onIconIndex = IconIndex.ICON176;
                break;
            case 4:
                onIconIndex = IconIndex.ICON174;
                break;
            case 5:
                onIconIndex = IconIndex.ICON169;
                break;
            default:
                onIconIndex = IconIndex.ICON162;
                break;
        }
       
        onOffASGroup = OnOffActiveSkill.OnOffASGroup.MustDropCertainElementWhenEatenNum;

        _element = element;
        _numMustDrop = numMustDrop;
        _numMustEaten = numMustEaten;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
    {
        changeDropChanceObject =  Puzzle.ActivateChangeDropChanceSkill(ActivateChangeDropChance, DeactivateChangeDropChance, -1001);

        SkillInstance.eatComboEvent += EatComboFunc;
    }

    protected override void ActivateToOff()
    {
        SkillInstance.eatComboEvent -= EatComboFunc;
        Puzzle.DeActivateChangeDropChanceSkill(changeDropChanceObject);
    }

    void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
    {
        // Combos of the skill's own element never add. With a threshold of 5 and a drop count of
        // 2, eating 6 gems of another element adds 2.
        if (numEaten >= _numMustEaten && element!=_element)
        {
           
          // Each qualifying combo adds again, so two qualifying combos add 4 in total.
          Puzzle.protectedData.mustDropNumOfLv2[_element] += _numMustDrop;
        }
    }

    void ActivateChangeDropChance(ref int[] dropChance, int col)
    {
      
        // The clone keeps the incoming values for the restore callback, since dropChance is then
        // reassigned to the filtered result.
        oriChanceArray = (int[])dropChance.Clone();

        dropChance = ArrayLib.RemoveAll(oriChanceArray, _element);
    }

    void DeactivateChangeDropChance(ref int[] dropChance, int col)
    {
        // Restoring from a fresh clone keeps the saved array from being handed out and changed
        // through dropChance.
        dropChance=(  int[] )oriChanceArray.Clone();
    }
}
