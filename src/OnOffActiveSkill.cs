/*
 * Base for toggleable active skills. Two parallel static lists record which groups are switched on
 * and, at the same index, which monster slot switched each one on; activating a group that is
 * already listed switches it off instead, so at most one entry per group exists. Subclasses supply
 * ActivateToOn and ActivateToOff, and the base handles the lists, icon visibility for every
 * monster sharing the group, blocking, saving the slot list and replaying it on load.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class OnOffActiveSkill : ActiveSkill {
	protected OnOffActiveSkill() {}
	
	/// <summary>
	/// Nesting count: activation works only while it is 0, and BlockOnoffSkill switches everything
	/// off before incrementing it.
	/// </summary>
	private static int blockOnoffSkillCounter = 0;
    /// <summary>
    /// Kept index-aligned with activatedSkillPlayerIndex; every add, remove and clear touches both
    /// lists.
    /// </summary>
    public static List<OnOffASGroup> activatedGroup = new List<OnOffASGroup>();
    public static List<int> activatedSkillPlayerIndex = new List<int>();
    

    public enum OnOffASGroup {
        ZeroRecoverAddAttackOnOffAS = 1,
        DropHeartToDropOtherOnOffAS = 2,
        IncreaseEnemyAndSelfAttackAS = 3,
        AugmentComboEffectAS = 4,
        ModifyDefenceAttackRecoverAS = 5,
        CombineDragonDamage_OnOff = 6,
        DragonChargeCDIfHighAttack = 7,
        CombineGodDamge_OnOff = 8,
        FreeMoveGem_OnOff = 9,
        DropExtraElement_OnOff = 10,
        DropLv2AsCertainElement = 11,
        MustDropCertainElementWhenEatenNum = 12,
        ChangeElementWhenChangeToLV2_OnOff = 13,
        AddTotalCD_OnOff = 14,
        AddSelfRecoverToOtherRecover_OnOff = 15,
        AddSelfAttackToOtherAttack_OnOff = 16,
        ChangePuzzleGemEveryRound_OnOff = 17,
        AddAdditionalCombo_OnOff = 18,
        AddSelfAttackToDefence_OnOff = 19,
        Element1AlsoActAsElement2_OnOff = 20,
        CombineDevilDamge_OnOff = 21,
	}
    /// <summary>
    /// Set by each subclass constructor; skills that share a value toggle each other off.
    /// </summary>
    public OnOffASGroup onOffASGroup;
    protected IconIndex onIconIndex;
    
	public static bool Contains(OnOffASGroup onOffASGroup) {
		for (int i = 0; i < activatedGroup.Count; i++) {
            if (activatedGroup[i] == onOffASGroup) {
				return true;
			}
		}
        return false;
    }

    public static void BlockOnoffSkill() {
        DeActivateAll();
        blockOnoffSkillCounter ++;
    }

    public static void UnBlockOnoffSkill() {
        blockOnoffSkillCounter --;
    }

    public static void DeActivateAll() {
        // Calls off on the skill of the monster that switched each group on, which may differ from
        // the skill being toggled.
        for (int i = 0; i < activatedSkillPlayerIndex.Count; i++) {
            (Labyrinth.LevelPlayerMonster[activatedSkillPlayerIndex[i]].activeSkill as OnOffActiveSkill).ActivateToOff();
            (Labyrinth.LevelPlayerMonster[activatedSkillPlayerIndex[i]].activeSkill as OnOffActiveSkill).DisplayOffIcon();
        }
        // The lists are cleared after the loop, not during it, so the loop indices stay valid.
        activatedGroup.Clear();
        activatedSkillPlayerIndex.Clear();
    }
		
    public override void Activate(PlayerMonsterInstance playerMonster) {
        // Blocked activations are dropped and nothing is saved.
        if (blockOnoffSkillCounter > 0) {
            return;
        }
        Activate(playerMonster.arrayIndex);
        // Each user toggle saves the game immediately, so the on or off state carries over to a
        // restore.
        RestoreGameplay.SaveGame(false);
    }

    private void Activate(int playerArrayIndex) {
        bool deactivated = false;
        int deactivatedIndex = -1;
        for (int i = 0; i < activatedGroup.Count; i++) {
            // A match means the group is already on, possibly from another monster; e.g. if slot 2
            // turned it on and slot 4 toggles it, the entry is removed and slot 2's ActivateToOff
            // runs.
            if (activatedGroup[i] == onOffASGroup) {
                deactivated = true;
                deactivatedIndex = activatedSkillPlayerIndex[i];
                activatedGroup.RemoveAt(i);
                activatedSkillPlayerIndex.RemoveAt(i);
                break;
            }
        }
        if (deactivated) {
            DisplayOffIcon();
            (Labyrinth.LevelPlayerMonster[deactivatedIndex].activeSkill as OnOffActiveSkill).ActivateToOff();
        } else {
            DisplayOnIcon();
            activatedGroup.Add(onOffASGroup);
            activatedSkillPlayerIndex.Add(playerArrayIndex);
            (Labyrinth.LevelPlayerMonster[playerArrayIndex].activeSkill as OnOffActiveSkill).ActivateToOn(Labyrinth.LevelPlayerMonster[playerArrayIndex]);
        }
    }

    public void CreateIcon(PlayerMonsterInstance playerMonsterInstance) {
        playerMonsterInstance.onOffActiveSkillT = Icon.Create(playerMonsterInstance.myT, onIconIndex, IconAnchor.MiddleCenter).transform;
        // Offset 0.12 up and to the right of the monster, with z set relative to the monster's own
        // z so the icon sits on the text layer.
        playerMonsterInstance.onOffActiveSkillT.localPosition = new Vector3(0.12f, 0.12f, GUILib.getLayerZPos(GUIDepthLayer.textLayer) - playerMonsterInstance.myT.position.z);
        // Created hidden; DisplayOnIcon shows it when the group turns on.
        playerMonsterInstance.onOffActiveSkillT.GetComponent<Icon>().SetVisibility(false);
    }

    private void DisplayOnIcon() {
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
            // activeSkillType 1 is the value each on/off subclass sets in its constructor, and it
            // is checked before the cast.
            if (Labyrinth.LevelPlayerMonster[i].activeSkill != null && Labyrinth.LevelPlayerMonster[i].activeSkill.activeSkillType == 1) {
                if ((Labyrinth.LevelPlayerMonster[i].activeSkill as OnOffActiveSkill).onOffASGroup == this.onOffASGroup) {
                    Labyrinth.LevelPlayerMonster[i].onOffActiveSkillT.GetComponent<Icon>().SetVisibility(true);
                }
            }
        }
    }

    private void DisplayOffIcon() {
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
            if (Labyrinth.LevelPlayerMonster[i].activeSkill != null && Labyrinth.LevelPlayerMonster[i].activeSkill.activeSkillType == 1) {
                if ((Labyrinth.LevelPlayerMonster[i].activeSkill as OnOffActiveSkill).onOffASGroup == this.onOffASGroup) {
                    Labyrinth.LevelPlayerMonster[i].onOffActiveSkillT.GetComponent<Icon>().SetVisibility(false);
                }
            }
        }
    }

    protected abstract void ActivateToOn(PlayerMonsterInstance playerMonster);
    protected abstract void ActivateToOff();

    public static void ReInit() {
        // Resets all static state for a new run: icons destroyed, lists emptied and the registered
        // drop-chance objects cleared, without calling ActivateToOff on anything.
        blockOnoffSkillCounter = 0;
        for (int i=0;i<Labyrinth.LevelPlayerMonster.Count; i++) {
            if (Labyrinth.LevelPlayerMonster[i].onOffActiveSkillT != null) {
                GameObject.Destroy(Labyrinth.LevelPlayerMonster[i].onOffActiveSkillT.gameObject);
            }
        }
        activatedGroup.Clear();
        activatedSkillPlayerIndex.Clear();
        if (Puzzle.changeDropChanceObject != null) {
            Puzzle.changeDropChanceObject.Clear();
        }
    }

    // _intArray[_intArrayCounter] is num of active skills activated
    // followed by the index in LevelPlayerMonster of each player with active skill activated
    public static void Save(int[] _intArray, ref int _intArrayCounter) {
        _intArray[_intArrayCounter++] = activatedGroup.Count;
        for (var i = 0; i < activatedGroup.Count; i++) {
            _intArray[_intArrayCounter++] = activatedSkillPlayerIndex[i];
        }
    }

    /// <summary>
    /// Like Save, but skips entries whose owner slot is flagged in excludeThesePlayers; the count
    /// is computed in a first pass because it is written before the indices, which are written as
    /// each monster's arrayIndex.
    /// </summary>
    public static void Save(int[] _intArray, ref int _intArrayCounter, bool[] excludeThesePlayers) {
        int count = 0;
        for (var i = 0; i < activatedGroup.Count; i++) {
            if (!excludeThesePlayers[activatedSkillPlayerIndex[i]]) { 
                count++;
            }
        }
        _intArray[_intArrayCounter++] = count;
        for (var i = 0; i < activatedGroup.Count; i++) {
            if (!excludeThesePlayers[activatedSkillPlayerIndex[i]]) {
                _intArray[_intArrayCounter++] = Labyrinth.LevelPlayerMonster[activatedSkillPlayerIndex[i]].arrayIndex;
            }
        }
    }

    public static void Load(int[] _intArray, ref int _intArrayCounter) {
        // Replays each saved slot through the private Activate, so the lists and icons are rebuilt
        // by the same toggle path in saved order, and no save is triggered.
        int count = _intArray[_intArrayCounter++];
        for (int i = 0; i < count; i++) {
            int index = _intArray[_intArrayCounter++];
            (Labyrinth.LevelPlayerMonster[index].activeSkill as OnOffActiveSkill).Activate(index);
        }
    }

    /// <summary>
    /// Does nothing unless this monster holds an on/off skill; the group must also be on for
    /// anything to change.
    /// </summary>
    public static void DeActivateThis(PlayerMonsterInstance playerMonsterInstance) {
        if (playerMonsterInstance.activeSkill != null && playerMonsterInstance.activeSkill.activeSkillType == 1) {
            (playerMonsterInstance.activeSkill as OnOffActiveSkill).DeActivateThis2(playerMonsterInstance);
        }
    }

    /// <summary>
    /// Finding the group on sends the call through the public Activate, which toggles it off,
    /// respects the block counter and saves the game.
    /// </summary>
    private void DeActivateThis2(PlayerMonsterInstance playerMonsterInstance) {
        for (var i = 0; i < activatedGroup.Count; i++) {
            if (activatedGroup[i] == onOffASGroup) {
                Activate(playerMonsterInstance);
            }
        }
    }
}
