/*
 * Drives the multiplayer progress display for a floor: it keeps one entry per player, treats index
 * 0 as the local player, takes progress, online, death, combo and skill updates keyed by user id,
 * and redraws the progress bar. Init runs after both a fresh start and a restore, subscribes to
 * gameplay events and starts a coroutine that checks every 0.1 seconds and redraws only when some
 * progress has changed and no gem is moving. The extra info text shows the local rank and
 * percentage gap, and ExitGameplayFunc clears the singleton and destroys the coroutine host.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Only the ProgressController state goes through Save and ActivateFromRestore; the player entries
/// are rebuilt by Init each time.
/// </summary>
public class GameplayMultiPlayController : FloorAttribute {
    private static GameplayMultiPlayController _instance;
    public static GameplayMultiPlayController instance {
        get {
            return _instance;
        }
    }

    /// <summary>
    /// Entry 0 is used as the local player by UpdateSelfProgress, UpdateExtraText and
    /// DisplayExtraSkillEffect.
    /// </summary>
    public SingleMultiPlayerInstance[] _multiPlayerInstances;
    public int _selfUid;
    /// <summary>
    /// Set when any entry's progress changes and cleared after a redraw, so the polling coroutine
    /// skips ticks with nothing new.
    /// </summary>
    private bool _willUpdate;
    /// <summary>
    /// Host object created in Init only to run the UpdateProgressBar coroutine; destroyed on exit,
    /// which also stops the coroutine.
    /// </summary>
    private EmptyScript coRoutineObj;
    /// <summary>
    /// Counts down from 100 for each first-time finisher, so the first winner gets winRank 100 and
    /// the second 99; a higher winRank means an earlier finish.
    /// </summary>
    private int winCount = 100;
    /// <summary>
    /// Makes the offline notice appear only once per controller.
    /// </summary>
    private bool displayOffLineBottomText = true;
    
    public override void Activate() {
        ProgressController.CreateSingleton();
        Init();
    }
    
    public override void ActivateFromRestore(int[] saveArray, ref int saveArrayCounter) {
        ProgressController.CreateSingleton();
        // Reads from the same position that Save writes to, so the save and load orders must
        // match.
        ProgressController.instance.Load(saveArray, ref saveArrayCounter);
        Init();
    }

    public override void Save(int[] saveArray, ref int saveArrayCounter) {
        ProgressController.instance.Save(saveArray, ref saveArrayCounter);
    }

    /// <summary>
    /// Mean progress over online entries only; e.g. online progresses 0.4 and 0.8 plus one offline
    /// entry give 0.6.
    /// </summary>
    public float GetAverageProgres() {
        float progress = 0;
        int count = 0;
        for (int i=0;i<_multiPlayerInstances.Length; i++) {
            if (_multiPlayerInstances[i].isOnline) {
                count++;
                progress += _multiPlayerInstances[i].progress;
            }
        }
        return progress / count;
    }

    private void Init() {
        _instance = this;
        _selfUid = Game.runtimeData.user.uid;
        coRoutineObj = new GameObject().AddComponent<EmptyScript>();
        _multiPlayerInstances = GameplayMultiPlayData.instance.GetDataInstances();
        // With no multiplayer data, falls back to a single entry for the local user so that index
        // 0 exists.
        if (_multiPlayerInstances.Length == 0) {
            _multiPlayerInstances = new SingleMultiPlayerInstance[] { new SingleMultiPlayerInstance( Game.runtimeData.user.uid, 1)};
        }
        ProgressBarController.CreateSingleton(_multiPlayerInstances);
        SkillInstance.exitGameplayEvent += ExitGameplayFunc;
        ProgressController.instance.updatedEvent += UpdateSelfProgress;
        SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
        SkillInstance.gameOverEvent += GameOverFunc;
        SkillInstance.retrySuccessEvent += RetrySuccessFunc;
        SkillInstance.fingerUpEvent += FingerUpFunc;
        SkillInstance.endBattleZoneEvent += EndBattleZoneFunc;
        SkillInstance.victoryEvent += VictoryFunc;
        // The polling loop has no exit condition; it ends only when coRoutineObj's GameObject is
        // destroyed.
        coRoutineObj.StartCoroutine(UpdateProgressBar());
        ExtraInfoHandler.instance.CreateText("000");
        
        // Draws the bar once right away instead of waiting for the first poll tick.
        ActualUpdateProgressBar();
        // On restore, the first battle-zone entry restarts every entry's swap text once, then that
        // handler unsubscribes itself.
        if (RestoreGameplay.isRestoring) {
            SkillInstance.enterBattleZoneEvent += EnterBattleZoneFunc_ForceFirstUpdate;
        }
        SkillInstance.enterBattleZoneEvent += EnterBattleZoneEvent;
        Labyrinth.instance.DeActivateTopLeftIcons(this);
    }

    public void VictoryFunc(ref bool a) {
    }

    public void GameOverFunc() {
        SetPlayerDeadStatus(_selfUid, true);
    }

    public void RetrySuccessFunc() {
        SetPlayerDeadStatus(_selfUid, false);
    }

    public void FingerUpFunc() {
        // Only a finger-up that followed an actual move refreshes the effects.
        if(!Puzzle.protectedData.haveMoved) {
            return;
        }
        DisplayUIEffect();
    }

    private void EndBattleZoneFunc(ref bool a) {
        DisplayUIEffect();
    }

    private void DisplayUIEffect() {
        for (int i=0;i<_multiPlayerInstances.Length; i++) {
            _multiPlayerInstances[i].DisplayTextFromBeginning();
            _multiPlayerInstances[i].DisplayTextEffect();
            _multiPlayerInstances[i].PlayExtraSkillEffect();
        }
        // Without enough border space, the extra text is refreshed here rather than after each
        // progress redraw, the path ActualUpdateProgressBar takes.
        if (!ExtraInfoHandler.instance.hasEnoughBorderSpace) {
            UpdateExtraText();
        }
    }

    private void UpdateExtraText() {
        // Offline local player: the red notice is shown the first time only, and later calls leave
        // the text as it is.
        if ( !_multiPlayerInstances[0].isOnline) {
            if (displayOffLineBottomText) {
                ExtraInfoHandler.instance.DisplayText("<color=#ff0000>" +Locale.t("LABEL_590")+"</color>");
                displayOffLineBottomText = false;
            }
            return;
        }
        SingleMultiPlayerInstance[] sortedArray = ProgressBarController.instance.sortedMultiPlayerDatas;
        // The sorted array is read as ascending, with the last index as the leader; @num is Length
        // - selfRank, so the leader gets 1 and, with 4 players, index 1 gets 3.
        int selfRank = Array.IndexOf(sortedArray, _multiPlayerInstances[0]);
        // With one player or fewer there is no one to compare against, so the text is cleared.
        if (sortedArray.Length <=1) {
            ExtraInfoHandler.instance.DisplayText(string.Empty);
            return;
        }
        // Leader: the gap is the lead over second place in whole percent, e.g. 0.90 and 0.70 give
        // 90 - 70 = 20; otherwise it is the distance to the next entry up, e.g. 0.55 and 0.40 give
        // 15.
        if (selfRank == sortedArray.Length - 1) {
            ExtraInfoHandler.instance.DisplayText(Locale.t("DIALOG_356", "@num", sortedArray.Length - selfRank, "@2num", (int)(sortedArray[sortedArray.Length-1].progress * 100) - (int)(sortedArray[sortedArray.Length -2].progress * 100)));
        } else {
            ExtraInfoHandler.instance.DisplayText(Locale.t("DIALOG_355", "@num", sortedArray.Length - selfRank, "@2num", (int)(sortedArray[selfRank + 1].progress * 100) - (int)(sortedArray[selfRank].progress * 100)));
        }
    }
    
    /// <summary>
    /// A win is recorded first; only a changed progress stamps the time and marks the bar for
    /// redraw, while the HP percent is stored on every update for the matching uid.
    /// </summary>
    public void UpdateProgress(int uid, float progress, float averageCombo = 0, float selfHpPercent = 1, float time = 0, bool isWin = false) {
        if (isWin) {
            FloorCompleted(uid);
        }
        for (int i = 0; i < _multiPlayerInstances.Length; i++) {
            if (uid == _multiPlayerInstances[i].uid) {
                if (progress != _multiPlayerInstances[i].progress) {
                    _multiPlayerInstances[i].SetProgress(progress);
                    _multiPlayerInstances[i].lastUpdatedTime = time;
                    _willUpdate = true;
                }
                _multiPlayerInstances[i].hpPercent= selfHpPercent;
            }
        }
    }

    public void FloorCompleted(int uid) {
        for (int i=0;i<_multiPlayerInstances.Length; i++) {
            if (uid == _multiPlayerInstances[i].uid) {
                Win(i);
            }
        }
    }

    public void DisplayExtraSkillEffect(int uid, int skillId) {
        for (int i = 0; i < _multiPlayerInstances.Length; i++) {
            if (uid == _multiPlayerInstances[i].uid) {
                _multiPlayerInstances[i].lastUsedExtraSkillId= skillId;
            }
        }
        // Only the local entry plays the effect immediately; the others keep the id for the next
        // DisplayUIEffect.
        if (_multiPlayerInstances[0].uid == uid) {
            _multiPlayerInstances[0].PlayExtraSkillEffect();
        }
    }

    public void DisplayComboEffect(int uid, int combo) {
        // Combos under 10 show no effect.
        if (combo < 10) {
            return;
        }
        for (int i = 0; i < _multiPlayerInstances.Length; i++) {
            if (uid == _multiPlayerInstances[i].uid) {
                _multiPlayerInstances[i].DisplayComboEffect(combo);
            }
        }
    }

    public void SetOnlineStatus(int uid, bool isOnline, bool isTemporary = false) {
        // Temporary changes are ignored entirely, so the isTemporary passed on below is always
        // false.
        if (isTemporary) {
            return;
        }
        for (int i = 0; i < _multiPlayerInstances.Length; i++) {
            if (uid == _multiPlayerInstances[i].uid) {
                _multiPlayerInstances[i].SetOnlineStatus(isOnline, false, isTemporary);
            }
        }
    }

    public void SetPlayerDeadStatus(int uid, bool isDead) {
        for (int i = 0; i < _multiPlayerInstances.Length; i++) {
            if (uid == _multiPlayerInstances[i].uid) {
                _multiPlayerInstances[i].SetIsDeadStatus(isDead);
            }
        }
    }

    private void EndWholeRoundFunc() {
        ExtraInfoHandler.instance.UnDisplayText();
    }

    private void EnterBattleZoneFunc_ForceFirstUpdate() {
        // Unsubscribes first so the restart happens only on the first battle-zone entry after a
        // restore.
        SkillInstance.enterBattleZoneEvent -= EnterBattleZoneFunc_ForceFirstUpdate;
        for (int i=0;i<_multiPlayerInstances.Length; i++) {
            _multiPlayerInstances[i].swapText.ReStart();
        }
    }

    private void EnterBattleZoneEvent() {
        ExtraInfoHandler.instance.UnDisplayText();
    }

    private void UpdateSelfProgress() {
        _multiPlayerInstances[0].averageCombo = RestoreGameplay.averageCombo;
        _multiPlayerInstances[0].hpPercent = PlayerData.mCurrentHP/PlayerData.mMaxHP;
    }

    private void Win(int instanceIndex) {
        // An entry that already has a rank keeps its first one, so repeated win reports leave it
        // unchanged.
        if (_multiPlayerInstances[instanceIndex].winRank > -1) {
            return;
        }
        // Post-decrement: this finisher gets the current value and the next one gets one less.
        _multiPlayerInstances[instanceIndex].winRank = winCount --;
        _multiPlayerInstances[instanceIndex].DisplayWinEffect();
    }

    private IEnumerator UpdateProgressBar() {
        for (;;) {
            yield return new WaitForSeconds(0.1f);
            // Redraws wait while gems are moving; _willUpdate stays set until a later tick can
            // draw.
            if (_willUpdate && !Puzzle.duringMoveGem) {
                ActualUpdateProgressBar();
            }
        }
    }

    private void ActualUpdateProgressBar() {
        ProgressBarController.instance.UpdateProgress();
        
        for (int i=0;i<_multiPlayerInstances.Length; i++) {
            // Records on each entry the progress value that was just drawn.
            _multiPlayerInstances[i].lastUpdatedProgress = _multiPlayerInstances[i].progress;
        }
        if (ExtraInfoHandler.instance.hasEnoughBorderSpace) {
            UpdateExtraText();
        }
        _willUpdate = false;
    }

    private void ExitGameplayFunc() {
        // Clears the singleton so instance returns null after gameplay ends.
        _instance = null;
        SkillInstance.exitGameplayEvent -= ExitGameplayFunc;
        if (coRoutineObj != null) { 
            GameObject.Destroy(coRoutineObj.gameObject);
        }
        Labyrinth.instance.ActivateTopLeftIcons(this);
    }

}
