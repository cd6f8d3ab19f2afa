/*
 * Shared singleton grid, keyed by race and element, that lets combos of an element also feed party
 * monsters of races with a positive entry. Init subscribes AddPower to combo events, and the
 * exit-gameplay handler removes that subscription and clears the instance. SetValue adds percents
 * so several sources stack.
 */
using System.Collections.Generic;
using UnityEngine;

public class ElementAlsoActAsElementByRaceTotal
{
    public static ElementAlsoActAsElementByRaceTotal instance;
    public bool hadLeader;
    public float[,] elementAlsoActAsElementByRaceList;
    public bool[] bockRace;
    public int[] _countAsActualErase;

    public void Init()
    {
        instance = this;
        // 9 race rows by 7 element columns; a race outside 0..8 throws in SetValue and AddPower.
        elementAlsoActAsElementByRaceList = new float[9, 7];
        SkillInstance.eatComboEvent += AddPower;
        bockRace = new bool[7];
        _countAsActualErase = new int[7];
        SkillInstance.exitGameplayEvent += DeActive;
    }

    public void SetValue(int race, int actElement, float percent, int countAsActualErase = 0)
    {
        elementAlsoActAsElementByRaceList[race, actElement] += percent;
        _countAsActualErase[actElement] += countAsActualErase;
    }

    private void DeActive()
    {
        SkillInstance.eatComboEvent -= AddPower;
        hadLeader = false;
        instance = null;
    }

    public void AddPower(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
    {
        // Holds party indexes, not race numbers, of monsters whose race has a positive entry for
        // the eaten element.
        var raceList = new List<int>();
        for (var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if (elementAlsoActAsElementByRaceList[Labyrinth.LevelPlayerMonster[i].mData.race, element] > 0.0001f)
            {
                raceList.Add(i);
            }
        }
        if (raceList.Count > 0)
        {
            // A single EatGem2 call covers all matched monsters with multiplier 1, so here a
            // stored percent works only as an on/off switch.
            Labyrinth.instance.EatGem2(numEaten, numEatenLv2, element, pos, numEaten > 4 ? true : false, 1f, 0f, element, raceList);
        }
    }
}
