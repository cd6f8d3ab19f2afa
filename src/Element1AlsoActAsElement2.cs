/*
 * Lets gems of some elements also count as other elements. Each Element1AlsoActAsElement2 adds its
 * percent to a shared Element1AlsoActAsElementTotal grid when it activates and subtracts it when
 * it deactivates. The first skill to activate creates the Total singleton, which listens to combo
 * events. For each combo it marks every other element that has a positive entry as erased this
 * round and calls Labyrinth.instance.EatGem2 with the stored percent. On gameplay exit the
 * singleton unsubscribes from combos and clears the static instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class Element1AlsoActAsElement2 : PassiveSkill2
{
    private readonly int[] _element;
    private readonly int[] _element2;
    private readonly FloatInterface _extraElementPercent;
    /// <summary>
    /// Stored as 1 or 0 so SetValue can add it to a per-element counter; a target element counts as
    /// actually erased while that counter is above zero.
    /// </summary>
    private readonly int _countForActualErased;
    private Element1AlsoActAsElementTotal Total;
    private SkillCondition _skillCondition;
    private bool _added;

    public Element1AlsoActAsElement2(int[] element, int[] element2, FloatInterface extraElementPercent, GroupId groupID = GroupId.Default, bool countForActualErased = false, SkillCondition skillCondition = null)
    {
        _element = element;
        _element2 = element2;
        _extraElementPercent = extraElementPercent;
        _countForActualErased = countForActualErased ? 1 : 0;
        groupId = groupID;
        _skillCondition = skillCondition;
    }

    /// <summary>
    /// The constant overload wraps the float in FloatConst, so both constructors read the percent
    /// through _extraElementPercent.Value.
    /// </summary>
    public Element1AlsoActAsElement2(int[] element, int[] element2, float extraElementPercent, GroupId groupID = GroupId.Default, bool countForActualErased = false, SkillCondition skillCondition = null)
    {
        _element = element;
        _element2 = element2;
        _extraElementPercent = new FloatConst(extraElementPercent);
        _countForActualErased = countForActualErased ? 1 : 0;
        groupId = groupID;
        _skillCondition = skillCondition;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        // The condition is activated before it is checked. If it is invalid, nothing is added and
        // _added stays false, so DeActivate does nothing.
        if (_skillCondition != null)
        {
            _skillCondition.Activate(caster);
            if (!_skillCondition.IsValid())
            {
                return;
            }
        }

        // Returns before adding anything when AlreadyHaveThisGroupID(true) is true, which also
        // leaves _added false.
        if (AlreadyHaveThisGroupID(true)) return;
        
        // Init stores the new object in the static instance, so this skill and later ones write
        // into the same grid through instance.
        if (Element1AlsoActAsElementTotal.instance == null)
        {
            Total = new Element1AlsoActAsElementTotal();
            Total.Init();
            Total.hadLeader = true;
        }
        for (var i = 0; i < _element.Length; i++)
        {
            for (var j = 0; j < _element2.Length; j++)
            {
                // Every pair from the two arrays gets the percent: element {0,1} with element2 {2}
                // adds to cells [0,2] and [1,2]. Value is read again in DeActivate, so the
                // subtraction cancels only if it returns the same number.
                Element1AlsoActAsElementTotal.instance.SetValue(_element[i], _element2[j], _extraElementPercent.Value, _countForActualErased);
            }
        }
        _added = true;
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
        // Prevents subtracting values that were never added, and prevents subtracting twice.
        if (!_added) return;
        _added = false;
        for (var i = 0; i < _element.Length; i++)
        {
            for (var j = 0; j < _element2.Length; j++)
            {
                Element1AlsoActAsElementTotal.instance.SetValue(_element[i], _element2[j], -_extraElementPercent.Value, _countForActualErased);
            }
        }
    }
}

public class Element1AlsoActAsElementTotal
{
    public static Element1AlsoActAsElementTotal instance;
    public bool hadLeader;
    public float[,] element1AlsoActAsElementList;
    /// <summary>
    /// Indexed by the eaten element; while an entry is true, AddPower ignores combos of that
    /// element.
    /// </summary>
    public bool[] bockElementGem;
    public int[] _countAsActualErase;

    public void Init()
    {
        instance = this;
        // Row is the eaten element and column is the element it also acts as, so both indices must
        // be 0..6.
        element1AlsoActAsElementList = new float[7, 7];
        SkillInstance.eatComboEvent += AddPower;
        bockElementGem = new bool[7];
        _countAsActualErase = new int[7];
        SkillInstance.exitGameplayEvent += DeActive;
    }

    public void SetValue(int basicElement, int actElement, float percent, int countAsActualErase = 0)
    {
        // Adds rather than sets, so skills stack on the same cell and deactivation takes back only
        // its own share: two skills of 0.5 give 1.0, and removing one leaves 0.5.
        element1AlsoActAsElementList[basicElement, actElement] += percent;
        _countAsActualErase[actElement] += countAsActualErase;
    }

    private void DeActive()
    {
        SkillInstance.eatComboEvent -= AddPower;
        hadLeader = false;
        // Clearing instance makes the next Activate after a gameplay exit build a fresh grid.
        instance = null;
    }

    public void AddPower(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
    {
        if (bockElementGem[element])
            return;

        for (var i = 0; i < 7; i++)
        {
            // The 0.0001 threshold treats a cell left near zero by float add-and-subtract as
            // empty. The diagonal is skipped so an element never eats again as itself.
            if (element1AlsoActAsElementList[element, i] > 0.0001f && element != i)
            {
                Puzzle.haveErasedEachRound[i] = true;
                if (_countAsActualErase[i] > 0)
                {
                    Puzzle.haveActualErasedEachRound[i] = true;
                }
                if (numEatenLv2 > 0)
                {
                    Puzzle.haveErasedLv2EachRound[i] = true;
                    if (_countAsActualErase[i] > 0)
                    {
                        Puzzle.haveActualErasedLv2EachRound[i] = true;
                    }
                }
                // Called once per target element i, with the cell's percent and the original
                // element; numEaten > 4 gives the flag, so a 5-gem match passes true.
                Labyrinth.instance.EatGem2(numEaten, numEatenLv2, i, pos, numEaten > 4 ? true : false, element1AlsoActAsElementList[element, i], 0f, element, new List<int>());
            }
        }
    }
}
