/*
 * Runs one gameplay session: it starts it, saves and restores it, ends it, and collects statistics
 * that are copied into Game.runtimeData on exit. StartGame resets the statistics and their
 * wrappers, sizes the per-wave arrays and builds the session objects. It then calls StartGame2,
 * which either rebuilds the board, enemies, team and statistics through RestoreGame or makes a
 * first save for a fresh game. SaveGame flattens the state into the shared _intArray in a fixed
 * order, and RestoreGame reads it back in exactly that order after checking a trailing separator,
 * session hash and checksum. End copies the statistics out through SetAntiCheatingData, tears the
 * scene down and schedules a win, lose or give-up coroutine that finishes in SecondEnd. The
 * free-save events let other code put its own length-prefixed records into the same save.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

public class RestoreGameplay {
    /// <summary>
    /// Capacity of the shared _intArray, and the limit passed to Lib.ToIntArray when a save is
    /// parsed back. A save that writes more values than this throws on the array index inside
    /// SaveGame.
    /// </summary>
    public const int maxNumOfSaveItem=2000;
	/// <summary>
	/// The error codes are distinct powers of two, so GamePlayError can OR several of them into
	/// protectedData.errorCode and each one stays readable. For example, 2 and 8 together give 10.
	/// Only four of them get a log name in GamePlayError.
	/// </summary>
	public const int RESTOREERROR=2;
	public const int STARTGAMEERROR=4;
	public const int FLOORHASHERROR=8;
	public const int WRONGRESTOREARRAYSEPARATION=16;
	public const int PARTYSKILL_OUTOFRANGE_EERROR=32;
	public const int PASSIVESKILL_OUTOFRANGE_EERROR=64;
	public const int ACTIVESKILL_OUTOFRANGE_EERROR=128;
	public const int TESTING_ERROR=256;
	public const int SHADOW_OUTOFRANGEERROR=512;
	public const int SHOULD_NOT_BE_CALLED_ERROR=1024;
	public const int HAVE_CHEATING_ERROR=2048;

    /// <summary>
    /// freeSaveEvent listeners append their own records during SaveGame through FreeSave.
    /// freeLoadEvent listeners are fired later by FreeLoadEvent and can then read the records that
    /// FreeLoad collected.
    /// </summary>
    public static event SaveDelegate freeSaveEvent;
    public static event VoidDelegate freeLoadEvent;

    public static int randomSeed;
    /// <summary>
    /// Built from the current floor hash in StartGame and written near the end of every save.
    /// RestoreGame rejects a save whose stored copy differs, so a save only restores on the floor
    /// it was made on.
    /// </summary>
    static int sessionIDHash;
    /// <summary>
    /// The setter discards its value. Writes such as protectedData.errorCode = 0 change the object
    /// that ACManager returns, and the getter looks that object up again on every access.
    /// </summary>
    public static DummyData protectedData { get { return ACManager.GetInstance().GetACData(); } set { } }
    /// <summary>
    /// 0 during normal play. RestoreGame sets 1 when the cleared wave was the floor's last one, and
    /// 2 when the saved HP is zero or below. A value of 3 only comes in through a restored save.
    /// </summary>
    public static int gameState = 0;
    /// <summary>
    /// Shared buffer for SaveGame and RestoreGame. RestoreGame replaces it with the array parsed
    /// from the saved string, so after a restore its length is whatever Lib.ToIntArray returned.
    /// </summary>
    static int[] _intArray = new int[maxNumOfSaveItem];
    static int _intArrayCounter;
	public static TmpEnemyInfo[] tmpEnemyInfo;
	public static int[] tmpFloorAttributeInfo;
	/// <summary>
	/// Set by StartGame when Game.restoreOnResume is on. It is cleared by GamePlayError, and
	/// StartGame2 uses it to choose between a first save and keeping the restored state.
	/// </summary>
	public static bool isRestoring;
    /// <summary>
    /// Receives a value from Lib.ToString through ref on every SaveGame. The two enemy-round
    /// methods embed it in gamePlayDecreaseCD.
    /// </summary>
    static int lastMainSaveHash;
    public static bool isReady;

    public static int tmpEnemyInfoCounter = 0;
    public static int saveCounter = 0;

    public static int numCalledSave = 0;

    public static int blockSave;
    public static bool initedFirstPart = false;
    public static bool isFirstTime = true;
    public static Transform gameObjectDestoryEachGameT;
    public static Transform skillEffectDestoryWhenDeactivateT;
    /// <summary>
    /// Objects added here are destroyed, and the list emptied, by ClearEventAndGO.
    /// </summary>
    public static List<GameObject> goDestroyWhenWhenDeactivate = new List<GameObject>();
    public static Transform gameObjectDisableEachGameT;
    public static bool useNewEnemy = false;
    public static bool reduceEnemyRound = false;
    public static Transform groupItemT;

    #region MainGame
    #region SaveLoad
    /// <summary>
    /// Stores "1_&lt;lastMainSaveHash&gt;_&lt;saveCounter&gt;_" in gamePlayDecreaseCD. RestoreGame
    /// turns reduceEnemyRound on only when the first number is 1 and the third equals the
    /// saveCounter read from the main save. For example, after save 7 this writes "1_…_7_", and
    /// restoring save 7 sets the flag, while a later save 8 would not match.
    /// </summary>
    public static void AddEnemyRoundToSave() {
        Game.runtimeData.gamePlayDecreaseCD = 1 + "_" + lastMainSaveHash+"_"+saveCounter+"_";
    }
    /// <summary>
    /// Same string with a leading 0, which RestoreGame never treats as a request to reduce enemy
    /// rounds. StartGame2 calls it right after the first save of a fresh game.
    /// </summary>
    public static void RemoveEnemyRoundToSave() {
        Game.runtimeData.gamePlayDecreaseCD = 0 + "_" + lastMainSaveHash + "_" + saveCounter + "_";
    }

	/// <summary>
	/// Builds the whole save image in _intArray and passes it to Game.SetGamePlayData as a string.
	/// The write order here is the read order in RestoreGame, field by field. Any value added,
	/// removed or moved here must change there too, or every later value is read from the wrong
	/// slot. With isFirstTime set and no restore running, the wave slot gets -1, the same value
	/// StartGame gives currentWaveIndex1 for a fresh game.
	/// </summary>
	public static void SaveGame(bool isFirstTime=false) {

        // While blockSave is above zero the call does nothing, including the counter and play-time
        // updates below.
        if (blockSave > 0) {
            return;
        }

        // saveCounter counts every save that gets past blockSave and is stored in the image.
        // gameplayTime adds the time since the previous save, or since StartGame set startTime,
        // then restarts the interval, so no stretch of time is counted twice.
        saveCounter++;
        gameplayTime += Time.time - startTime;
        startTime = Time.time;

		_intArrayCounter=0;
		// A restore in progress always records the real wave index, even when a caller passes
		// isFirstTime.
		if(isFirstTime && !isRestoring){ 
			_intArray[_intArrayCounter++]=-1;
		}else{
			_intArray[_intArrayCounter++]=protectedData.currentWaveIndex1;
		}
		
		
		
		_intArray[_intArrayCounter++]=gameState;
		_intArray[_intArrayCounter++]=saveCounter;
		
		
		// Writes 30 gems as (element, gemLv) pairs, starting at the last gem index and walking
		// down. With numOfPuzzleGem equal to 30 the order is gem 29, 28 and so on to 0.
		// RestoreGame walks the same indices in the same direction.
		int i=Puzzle.numOfPuzzleGem-1;
		for(int j=0;j<30;j++){
			_intArray[_intArrayCounter++]=Puzzle.protectedInstance.puzzleGems[i].element;
			_intArray[_intArrayCounter++]=Puzzle.protectedInstance.puzzleGems[i].gemLv;
			
			i--;
		}
		// FreeSave reserves one slot for the size of the free-save area and back-fills it once the
		// listeners have written.
		FreeSave(_intArray,ref _intArrayCounter);
		
		Puzzle.Save(_intArray, ref _intArrayCounter);		
		
		FloorAttributeController.SaveFloorAttribute(_intArray,ref _intArrayCounter);
		
		// Counts living enemies. a starts at the list size and drops by one for each enemy at zero
		// HP or below that is not flagged cannotDie. For example, three enemies, one dead and one
		// at 0 HP with cannotDie, give a = 2, which is the number of records the loop below
		// writes. If a downed enemy has an evolution or an extra HP bar, the method returns and
		// nothing is stored, although saveCounter and gameplayTime have already moved on.
		int a=Labyrinth.BattleZoneEnemy.Count;
		for(int i2=0;i2<Labyrinth.BattleZoneEnemy.Count;i2++){			
			if(Labyrinth.BattleZoneEnemy[i2].mData.mCurrentHP<=0){
                if (!Labyrinth.BattleZoneEnemy[i2].cannotDie) {
                    a--;
                }
				
				if(Labyrinth.BattleZoneEnemy[i2].mData.haveEvolution||Labyrinth.BattleZoneEnemy[i2].additionalHPBar!=null){
					return;
				}
			}	
		}
		
        // RestoreGame reads this value as the number of enemy records that follow, and a value of
        // 0 there means the wave was already cleared.
        _intArray[_intArrayCounter++] = a;
        
		// Each enemy record holds: extra HP bar count (0 without bars), current HP truncated to
		// int, ready round, monster index, level, x position times 1000, evolved, status count
		// with the statuses, then an attribute block and a trait block. RestoreGame rebuilds the
		// record in tmpEnemyInfo in that order.
		for(int j=0;j<Labyrinth.BattleZoneEnemy.Count;j++){
			if(Labyrinth.BattleZoneEnemy[j].mData.mCurrentHP<=0 && !Labyrinth.BattleZoneEnemy[j].cannotDie){
				continue;
			}
			if(Labyrinth.BattleZoneEnemy[j].additionalHPBar!=null){
				_intArray[_intArrayCounter++]=Labyrinth.BattleZoneEnemy[j].additionalHPBar.Length;
			}else{
				_intArray[_intArrayCounter++]=0;
			}

			_intArray[_intArrayCounter++]=(int)Labyrinth.BattleZoneEnemy[j].mData.mCurrentHP;
			_intArray[_intArrayCounter++]=Labyrinth.BattleZoneEnemy[j].mData.mReadyRound;			
			_intArray[_intArrayCounter++]=Labyrinth.BattleZoneEnemy[j].mData.monsterIndex;
			_intArray[_intArrayCounter++]=Labyrinth.BattleZoneEnemy[j].mData.mData.level;
			// x is kept to three decimals: 1.2345 is stored as 1234 and comes back as 1.234 after
			// RestoreGame divides by 1000.
			_intArray[_intArrayCounter++]=(int)(Labyrinth.BattleZoneEnemy[j].x*1000);
			_intArray[_intArrayCounter++]=Labyrinth.BattleZoneEnemy[j].evolved;
			_intArray[_intArrayCounter++]=Labyrinth.BattleZoneEnemy[j].myStatusCounter;
			// RestoreGame reads the first value of each status as an index into
			// Status.restoreStatus and hands the rest to the function found there. So the data a
			// status writes here must begin with that index.
			for(int k=0;k<Labyrinth.BattleZoneEnemy[j].myStatusCounter;k++){
				Labyrinth.BattleZoneEnemy[j].myStatus[k].Save(_intArray,ref _intArrayCounter);
			}
			// A single 0 marks a missing attribute or trait. RestoreGame reads a nonzero value in
			// this slot as a length n and copies the next n values, so these Save calls are read
			// back as a count followed by that many values.
			if(Labyrinth.BattleZoneEnemy[j].mData.enemyAttribute==null){
				_intArray[_intArrayCounter++]=0;
			}else{
				Labyrinth.BattleZoneEnemy[j].mData.enemyAttribute.Save(_intArray,ref _intArrayCounter);
			}
			if(Labyrinth.BattleZoneEnemy[j].trait==null){
				_intArray[_intArrayCounter++]=0;
			}else{
				Labyrinth.BattleZoneEnemy[j].trait.Save(_intArray,ref _intArrayCounter);
			}
			
		}
		
		
        // Player block: member count, the team's shared current HP, then each member's own data.
        // Statuses, passive skills and active skills follow, and RestoreGame loads them in the
        // same order.
        _intArray[_intArrayCounter++] = Labyrinth.LevelPlayerMonster.Count;
		_intArray[_intArrayCounter++]=(int)PlayerData.mCurrentHP;
        for (int j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++) {
            Labyrinth.LevelPlayerMonster[j].Save(_intArray, ref _intArrayCounter);
        }
		OnOffActiveSkill.Save(_intArray,ref _intArrayCounter);

        // Statuses are written count first, and each one in the same index-then-data form as enemy
        // statuses.
        _intArray[_intArrayCounter++] = Labyrinth.statusCounter;
        for (int j = 0; j < Labyrinth.statusCounter; j++) {
            Labyrinth.status[j].Save(_intArray, ref _intArrayCounter);
        }
        // An absent leader or helper passive writes nothing. RestoreGame checks the same two
        // fields, so both sides stay aligned only while the team's passives are the same at save
        // and restore time.
        if (Labyrinth.leaderPassiveSkill != null) {
            Labyrinth.leaderPassiveSkill.Save(_intArray, ref _intArrayCounter);
        }
        if (Labyrinth.helperPassiveSkill != null) {
            Labyrinth.helperPassiveSkill.Save(_intArray, ref _intArrayCounter);
        }
		for(int j=0;j<Labyrinth.LevelPlayerMonster.Count;j++){
			Labyrinth.LevelPlayerMonster[j].activeSkill.Save(_intArray,ref _intArrayCounter);
		}

		// The move-gem counters, money and round counters are read back right after the active
		// skills, in this order.
		_intArray[_intArrayCounter++]=numOfEqualPointMoveGem;
		_intArray[_intArrayCounter++]=numOfStringLineMoveGem;

        _intArray[_intArrayCounter++] = Labyrinth.totalGotMoney;
        _intArray[_intArrayCounter++]=eatGemRound;
		_intArray[_intArrayCounter++]=moveGemRound;
		
		_intArray[_intArrayCounter++]=waveMovedTime;
		for(int j=0;j<SkillUsedTime.Length;j++){
			_intArray[_intArrayCounter++]=SkillUsedTime[j];
		}
		_intArray[_intArrayCounter++]=retryTime;
		// Play time is stored in hundredths of a second: 12.345 s becomes 1234 and restores as
		// 12.34 s.
		_intArray[_intArrayCounter++]=(int)(gameplayTime*100f);
		_intArray[_intArrayCounter++]=dieTime;		
        _intArray[_intArrayCounter++] = maxPlayerAttack;
        _intArray[_intArrayCounter++] = maxComboCorrespondToMaxPlayerAttack;
        _intArray[_intArrayCounter++] = maxCombo;

		_intArray[_intArrayCounter++]=(int)minHP;
		_intArray[_intArrayCounter++]=monsterAttackTime;


		_intArray[_intArrayCounter++]=minDamageTaken;
		_intArray[_intArrayCounter++]=maxDamageTaken;
		_intArray[_intArrayCounter++]=totalDamageTaken;
		_intArray[_intArrayCounter++]=protectedData.errorCode;
		_intArray[_intArrayCounter++]=timeRestored;
		
		_intArray[_intArrayCounter++]=(int)maxRecoverHP;
		_intArray[_intArrayCounter++]=(int)minRecoverHP;
		_intArray[_intArrayCounter++]=(int)totalRecoverHP;
        _intArray[_intArrayCounter++] = (int)maxAttackPerRoundDuringBossWave;
        _intArray[_intArrayCounter++] = totalEnemyInitHP;
        _intArray[_intArrayCounter++] = totalEnemyNum;
        _intArray[_intArrayCounter++] = numOfTotalCombo;
		_intArray[_intArrayCounter++] = maxWholeTeamDamageFor1Round;
		_intArray[_intArrayCounter++] = maxDamageFor1Round;
		_intArray[_intArrayCounter++] = maxDamageFor1Round_MemberIndex;
        _intArray[_intArrayCounter++] = maxComboMultiplier;
        _intArray[_intArrayCounter++] = maxNormalDamageDealByPlayerInt;
		// Six slots, one per team position, for each per-member statistic. The values are written
		// interleaved by position, and RestoreGame reads them in the same interleaved order.
		for(int i3=0;i3<6;i3++){
			_intArray[_intArrayCounter++]=playerAttackTime[i3];
            _intArray[_intArrayCounter++] = InstantSkillDamage[i3];
            _intArray[_intArrayCounter++] = fullAttackCount[i3];
            _intArray[_intArrayCounter++] = totalNormalDamageDealByPlayer[i3];
            _intArray[_intArrayCounter++] = totalSkillDamageDealByPlayer[i3];
            _intArray[_intArrayCounter++] = maxNormalDamageDealByPlayer[i3];
            _intArray[_intArrayCounter++] = activeAttackNumMax[i3];
		}
		_intArray[_intArrayCounter++]=minNormalDamageDealByPlayer;
		_intArray[_intArrayCounter++]=totalRecoverTime;
		_intArray[_intArrayCounter++]=playerDamageTakenCount;
		_intArray[_intArrayCounter++]=maxDamageToEnemy;
		_intArray[_intArrayCounter++]=minDamageToEnemy;
		_intArray[_intArrayCounter++]=totalDamageToEnemy;
		_intArray[_intArrayCounter++]=totalDamageCountToEnemy;
        // Writes the anti-cheating block. Its layout is set by SaveAntiCheatingData and read back
        // by LoadAntiCheatingData.
        SaveAntiCheatingData(_intArray, ref _intArrayCounter);

        _intArray[_intArrayCounter++] = randomSeed;
		// Per-wave statistics are written only for waves 0 through currentWaveIndex1, so a save at
		// wave 2 holds 3 sets of 6 values, and a first save at -1 writes none. RestoreGame reads
		// the same number of sets because it has already set currentWaveIndex1 from slot 0.
		for(int i3=0;i3<=protectedData.currentWaveIndex1;i3++){
            _intArray[_intArrayCounter++] = (int)enemyDamageTakenPerWave[i3];
            _intArray[_intArrayCounter++] = enemyAttackRoundPerWave[i3];
            _intArray[_intArrayCounter++] = maxDamageTakenPerWave[i3];
            _intArray[_intArrayCounter++] = maxComboPerWave[i3];
			_intArray[_intArrayCounter++]=(int)minPlayerHPPerWave[i3];
			_intArray[_intArrayCounter++]=(int)maxPlayerDamageToEnemyPerRoundPerWave[i3];
		}


		// The -1 separator and sessionIDHash become the third-last and second-last values that
		// RestoreGame checks. The last value it reads is treated as a checksum of everything
		// before it.
		_intArray[_intArrayCounter++]=-1;
		
		_intArray[_intArrayCounter++]=sessionIDHash;
        
        // After the string is stored, every random generator is reseeded with randomSeed.
        // RestoreGame reseeds with the same saved value, so a resumed game starts its random
        // sequence from the same seed as play continuing after this save.
        Game.SetGamePlayData(Lib.ToString(_intArray, _intArrayCounter, ref lastMainSaveHash),false);
        
        RandLib.SetSeedForAll(randomSeed);

        // Every 15th save since StartGame also calls GameStateManager.Flush(false), and the count
        // then restarts at 0.
        numCalledSave++;
        if (numCalledSave >= 15) {
            numCalledSave = 0;
            GameStateManager.Flush(false);
        }
	}

    /// <summary>
    /// One-shot handler: it removes itself from endWholeRoundEvent, then clears reduceEnemyRound at
    /// the end of the frame through a coroutine. This keeps the flag set for anything else that
    /// reads it during the rest of that frame.
    /// </summary>
    static void EndWholeRoundFuncFromRestore() {
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFuncFromRestore;
        CoroutineControl.instance.StartCoroutine(EndWholeRoundFuncFromRestore2());
    }

    static IEnumerator EndWholeRoundFuncFromRestore2() {
        yield return new WaitForEndOfFrame();
        reduceEnemyRound = false;
    }

    /// <summary>
    /// Rebuilds a session from Game.runtimeData.gamePlayData. It checks the trailer first: the
    /// checksum, the session hash of the current floor and the -1 separator. Any mismatch calls
    /// GamePlayError and returns, leaving a fresh-start state. Enemies are not created here: their
    /// saved records are left in tmpEnemyInfo, and useNewEnemy says whether a new wave should be
    /// built instead. Any exception while reading ends in GamePlayError(RESTOREERROR).
    /// </summary>
    static void RestoreGame() {
        try {
            // With no resume flag there is nothing to restore, and useNewEnemy tells the game to
            // build enemies normally.
            if (!Game.restoreOnResume) {
                useNewEnemy = true;
                return;
            }
            int restoreArrayCounter = 0;
            int restoreHashCodeFix = 0;
            // Reads at most 3 values from gamePlayDecreaseCD. Only cd[0], the flag, and cd[2], the
            // save counter, are used below.
            int[] cd = Lib.ToIntArray(Game.runtimeData.gamePlayDecreaseCD, 3, ref restoreArrayCounter);
            restoreArrayCounter = 0;
            restoreHashCodeFix = 0;
            // _intArray is replaced by the parsed data, and restoreArrayCounter ends as the number
            // of values read. The checksum is then at restoreArrayCounter - 1, the session hash at
            // - 2 and the separator at - 3.
            _intArray = Lib.ToIntArray(Game.runtimeData.gamePlayData, maxNumOfSaveItem, ref restoreArrayCounter);
            for (int j = 0; j < restoreArrayCounter - 1; j++) {
                restoreHashCodeFix += _intArray[j];
            }
            // Checksum over the sum S of every value except the last, using integer arithmetic.
            // For S = 1000: (987 * 2 + 591) / 3 = 2565 / 3 = 855, plus 711 is 1566, plus 1000 %
            // 397 = 206 gives 1772. The sum includes the separator and the session hash, so
            // changing any stored value changes the expected checksum.
            restoreHashCodeFix = ((restoreHashCodeFix - 13) * 2 + 591) / 3 + 711 + restoreHashCodeFix % 397;

            if (restoreHashCodeFix != _intArray[restoreArrayCounter - 1]) {
                GamePlayError(FLOORHASHERROR);
                return;
            }
            // sessionIDHash was just rebuilt by StartGame from the current floor's hash, so a save
            // made on a different floor fails here.
            if (_intArray[restoreArrayCounter - 2] != sessionIDHash) {
                GamePlayError(FLOORHASHERROR);
                return;
            }
            if (_intArray[restoreArrayCounter - 3] != -1) {
                GamePlayError(WRONGRESTOREARRAYSEPARATION);
                return;
            }


            _intArrayCounter = 0;
            // Reading restarts at slot 0 and follows SaveGame's order exactly.
            int waveIndex = _intArray[_intArrayCounter++];
            protectedData.currentWaveIndex1 = waveIndex;

            gameState = _intArray[_intArrayCounter++];
            saveCounter = _intArray[_intArrayCounter++];
            // reduceEnemyRound is set only when the flag string was written for this very save,
            // meaning its counter equals the saveCounter just read.
            if (cd[0] == 1 && cd[2] == saveCounter) {
                reduceEnemyRound = true;
                SkillInstance.endWholeRoundEvent += EndWholeRoundFuncFromRestore;
            }

            // Same gem indices and direction as SaveGame. Each gem's appearance is refreshed after
            // its element and level are set.
            int j2 = Puzzle.numOfPuzzleGem - 1;
            for (int j = 0; j < 30; j++) {
                Puzzle.protectedInstance.puzzleGems[j2].element = _intArray[_intArrayCounter++];
                Puzzle.protectedInstance.puzzleGems[j2].gemLv = _intArray[_intArrayCounter++];

                Puzzle.protectedInstance.puzzleGems[j2].UpdateAppearance(PARTYSKILL_OUTOFRANGE_EERROR);
                j2--;

            }
            // Fills freeSavedID and freeSavedContent from the free-save area, and FreeLoadEvent
            // later lets listeners read them.
            FreeLoad(_intArray, ref _intArrayCounter);

            Puzzle.Load(_intArray, ref _intArrayCounter);
            FloorAttributeController.RestoreFloorAttribute(_intArray, ref _intArrayCounter);

            tmpEnemyInfoCounter = 0;
            // This is the living-enemy count a from SaveGame, and one TmpEnemyInfo is made for
            // each.
            int numberOfMonster = _intArray[_intArrayCounter++];
            tmpEnemyInfo = new TmpEnemyInfo[numberOfMonster];
            // No living enemies outside states 2 and 3 means the saved wave was already cleared,
            // so the restore moves on to the next wave index. Past the floor's last wave the state
            // becomes 1; otherwise useNewEnemy asks for a fresh wave. waveMovedTime is bumped and
            // SaveWhenEnterBattle is hooked to save on the next battle zone, except when already
            // in state 1 or when the next index is 0.
            if (tmpEnemyInfo.Length == 0 && gameState != 2 && gameState != 3) {
                waveIndex++;

                // The runtime wave only moves forward when it is behind. For example, a save at
                // wave 1 gives waveIndex 2 here; a runtime index of 1 then advances the battle
                // zone index and calls MoveToNextWave.
                if (Game.runtimeData.currentWaveIndex < waveIndex) {
                    Labyrinth.protectedData.currentBattleZoneIndex++;
                    Game.getInstance().MoveToNextWave();
                }

                if (Game.runtimeData.currentWaveIndex >= Game.runtimeData.currentFloor.waves.Count) {
                    if (gameState != 1) {
                        waveMovedTime++;
                        SkillInstance.enterBattleZoneEvent += SaveWhenEnterBattle;
                    }
                    gameState = 1;
                }
                else {
                    if (waveIndex != 0) {
                        waveMovedTime++;
                        SkillInstance.enterBattleZoneEvent += SaveWhenEnterBattle;
                    }
                    useNewEnemy = true;
                }
            }
            // A runtime wave index ahead of the saved one is pulled back, and the battle zone
            // index is set to match it.
            if (Game.runtimeData.currentWaveIndex > waveIndex) {
                Game.SetCurrentWaveIndex(waveIndex);
                Labyrinth.protectedData.currentBattleZoneIndex = Game.runtimeData.currentWaveIndex;
            }

            for (int j = 0; j < numberOfMonster; j++) {

                tmpEnemyInfo[j] = new TmpEnemyInfo();
                tmpEnemyInfo[j].numHPBarLeft = _intArray[_intArrayCounter++];
                tmpEnemyInfo[j].currentHP = (int)_intArray[_intArrayCounter++];
                tmpEnemyInfo[j].readyRound = _intArray[_intArrayCounter++];
                tmpEnemyInfo[j].monsterIndex = _intArray[_intArrayCounter++];
                tmpEnemyInfo[j].level = _intArray[_intArrayCounter++];
                // Inverse of SaveGame's x * 1000, so 1234 becomes 1.234.
                tmpEnemyInfo[j].startX = _intArray[_intArrayCounter++] / 1000.0f;
                tmpEnemyInfo[j].evolved = _intArray[_intArrayCounter++];
                tmpEnemyInfo[j].numOfStatus = _intArray[_intArrayCounter++];
                tmpEnemyInfo[j].enemyStatus = new EnemyStatus[tmpEnemyInfo[j].numOfStatus];
                for (int k = 0; k < tmpEnemyInfo[j].numOfStatus; k++) {
                    // The first value is an index into Status.restoreStatus. The function found
                    // there reads the rest of the status and advances the counter. The result is
                    // cast to EnemyStatus, so the stored index has to pick an enemy status.
                    tmpEnemyInfo[j].enemyStatus[k] = (EnemyStatus)Status.restoreStatus[_intArray[_intArrayCounter++]](_intArray, ref _intArrayCounter);
                }

                // A nonzero value is a length n: ArrayLib.Extract copies the next n values, and
                // the counter then skips past them. The array allocated on the line before is
                // replaced by Extract's result.
                if (_intArray[_intArrayCounter++] != 0) {
                    tmpEnemyInfo[j].enemyAttribute = new int[_intArray[_intArrayCounter - 1]];
                    tmpEnemyInfo[j].enemyAttribute = ArrayLib.Extract(_intArray, _intArrayCounter, _intArray[_intArrayCounter - 1]);
                    _intArrayCounter += _intArray[_intArrayCounter - 1];
                }
                if (_intArray[_intArrayCounter++] != 0) {
                    tmpEnemyInfo[j].enemyTrait = new int[_intArray[_intArrayCounter - 1]];
                    tmpEnemyInfo[j].enemyTrait = ArrayLib.Extract(_intArray, _intArrayCounter, _intArray[_intArrayCounter - 1]);
                    _intArrayCounter += _intArray[_intArrayCounter - 1];
                }



            }
            // Member data is loaded for the saved member count. The passive and active skill steps
            // further down use LevelPlayerMonster.Count, as SaveGame does.
            int numOfPlayerMonster = _intArray[_intArrayCounter++];
            PlayerData.mCurrentHP = _intArray[_intArrayCounter++];

            // A saved HP of zero or below puts the game in state 2, unless it is already in state
            // 3.
            if (PlayerData.mCurrentHP <= 0 && gameState != 3) {
                gameState = 2;
            }

            Labyrinth.playerHP_JText.text = (int)PlayerData.mCurrentHP + "/" + (int)PlayerData.mMaxHP;
            // HP bar fraction: a tiny positive ratio is raised to 0.01 so a living team still
            // shows a sliver. For example, 5 of 1000 HP gives 0.005, which is shown as 0.01. Zero
            // or negative ratios are passed on unchanged.
            float t = PlayerData.mCurrentHP / PlayerData.mMaxHP;
            if (t > 0 && t < 0.01f) {
                t = 0.01f;
            }

            Labyrinth.newHPBar.ChangeToInstantly(t);
            for (int j = 0; j < numOfPlayerMonster; j++) {
                Labyrinth.LevelPlayerMonster[j].Load(_intArray, ref _intArrayCounter);

            }

            OnOffActiveSkill.Load(_intArray, ref _intArrayCounter);

            // Player statuses use the same index-then-data form as enemy statuses. Each is cast to
            // PlayerStatus and added through Labyrinth.instance.AddStatus.
            int nos = _intArray[_intArrayCounter++];
            for (int j = 0; j < nos; j++) {
                Labyrinth.instance.AddStatus((PlayerStatus)Status.restoreStatus[_intArray[_intArrayCounter++]](_intArray, ref _intArrayCounter), false);
            }

            if (Labyrinth.leaderPassiveSkill != null) {
                Labyrinth.leaderPassiveSkill.Load(_intArray, ref _intArrayCounter);
            }
            if (Labyrinth.helperPassiveSkill != null) {
                Labyrinth.helperPassiveSkill.Load(_intArray, ref _intArrayCounter);
            }
            for (int j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++) {
                Labyrinth.LevelPlayerMonster[j].activeSkill.Load(_intArray, ref _intArrayCounter);
            }


            numOfEqualPointMoveGem = _intArray[_intArrayCounter++];
            numOfStringLineMoveGem = _intArray[_intArrayCounter++];
            // RestoreCard re-adds the loot of every wave before the current one. The item counter
            // shown just below is taken from that list, not from the save.
            RestoreCard();

            Labyrinth.totalGotMoney = _intArray[_intArrayCounter++];
            Labyrinth.totalGotItem = Game.runtimeData.gamePlayLoot.Count;
            Labyrinth.money_JText.text = Labyrinth.totalGotMoney + ("");
            Labyrinth.itemAmount_JText.text = Labyrinth.totalGotItem + ("");

            eatGemRound = _intArray[_intArrayCounter++];
            moveGemRound = _intArray[_intArrayCounter++];
            // Added rather than assigned: StartGame set waveMovedTime to 0, and any bump from the
            // cleared-wave branch above is kept on top of the saved count.
            waveMovedTime += _intArray[_intArrayCounter++];
            for (int j = 0; j < SkillUsedTime.Length; j++) {
                SkillUsedTime[j] = _intArray[_intArrayCounter++];
            }
            retryTime = _intArray[_intArrayCounter++];
            // Inverse of the hundredths stored by SaveGame.
            gameplayTime = _intArray[_intArrayCounter++] / 100.0f;
            dieTime = _intArray[_intArrayCounter++];
            maxPlayerAttack = _intArray[_intArrayCounter++];
            maxComboCorrespondToMaxPlayerAttack = _intArray[_intArrayCounter++];
            maxCombo = _intArray[_intArrayCounter++];
            minHP = _intArray[_intArrayCounter++];
            monsterAttackTime = _intArray[_intArrayCounter++];

            minDamageTaken = _intArray[_intArrayCounter++];
            maxDamageTaken = _intArray[_intArrayCounter++];
            totalDamageTaken = _intArray[_intArrayCounter++];
            protectedData.errorCode = _intArray[_intArrayCounter++];

            // Each successful restore raises timeRestored by one over the saved value, so the
            // count of restores survives repeated resumes.
            timeRestored = _intArray[_intArrayCounter++] + 1;
#pragma warning disable
            maxRecoverHP = _intArray[_intArrayCounter++];
            minRecoverHP = _intArray[_intArrayCounter++];
            totalRecoverHP = _intArray[_intArrayCounter++];
#pragma warning restore
            maxAttackPerRoundDuringBossWave = _intArray[_intArrayCounter++];
            totalEnemyInitHP = _intArray[_intArrayCounter++];
            totalEnemyNum = _intArray[_intArrayCounter++];
            numOfTotalCombo = _intArray[_intArrayCounter++];
			maxWholeTeamDamageFor1Round = _intArray[_intArrayCounter++];
			maxDamageFor1Round = _intArray[_intArrayCounter++];
			maxDamageFor1Round_MemberIndex = _intArray[_intArrayCounter++];
            maxComboMultiplier = _intArray[_intArrayCounter++];
            maxNormalDamageDealByPlayerInt = _intArray[_intArrayCounter++];
			for(int i3=0;i3<6;i3++){
				playerAttackTime[i3]=_intArray[_intArrayCounter++];
                InstantSkillDamage[i3] = _intArray[_intArrayCounter++];
                fullAttackCount[i3] = _intArray[_intArrayCounter++];
                totalNormalDamageDealByPlayer[i3] = _intArray[_intArrayCounter++];
                totalSkillDamageDealByPlayer[i3] = _intArray[_intArrayCounter++];
                maxNormalDamageDealByPlayer[i3] = _intArray[_intArrayCounter++];
                activeAttackNumMax[i3] = _intArray[_intArrayCounter++];
			}
            minNormalDamageDealByPlayer = _intArray[_intArrayCounter++];
			totalRecoverTime=_intArray[_intArrayCounter++];
            playerDamageTakenCount = _intArray[_intArrayCounter++];
            maxDamageToEnemy = _intArray[_intArrayCounter++];
            minDamageToEnemy = _intArray[_intArrayCounter++];
            totalDamageToEnemy = _intArray[_intArrayCounter++];
            totalDamageCountToEnemy = _intArray[_intArrayCounter++];
            // Reads the block SaveAntiCheatingData wrote, using the per-wave array lengths
            // StartGame set up.
            LoadAntiCheatingData(_intArray, ref _intArrayCounter);
            randomSeed=(_intArray[_intArrayCounter++]);
			// Same range as in SaveGame: currentWaveIndex1 came from slot 0, so the number of
			// per-wave sets matches.
			for(int i3=0;i3<=protectedData.currentWaveIndex1;i3++){
                enemyDamageTakenPerWave[i3] = _intArray[_intArrayCounter++];
                enemyAttackRoundPerWave[i3] = _intArray[_intArrayCounter++];
                maxDamageTakenPerWave[i3] = _intArray[_intArrayCounter++];
                maxComboPerWave[i3] = _intArray[_intArrayCounter++];
				minPlayerHPPerWave[i3]=_intArray[_intArrayCounter++];
				maxPlayerDamageToEnemyPerRoundPerWave[i3]=_intArray[_intArrayCounter++];
			}
            // The damage dealt in the current wave is recomputed as the wave's total enemy HP
            // minus what the restored enemies have left. It replaces the saved figure when the two
            // differ by less than 10. For example, total 5000 and 1200 left give 3800; a saved
            // 3795 is then replaced with 3800.
            if (tmpEnemyInfo.Length != 0) {
                int tmpInt2 = 0;
                for (int i3 = 0; i3 < tmpEnemyInfo.Length; i3++) {
                    tmpInt2 += (int)tmpEnemyInfo[i3].currentHP;
                }
                tmpInt2 = acutalEnemyHPPerWave[protectedData.currentWaveIndex1] - tmpInt2;
                if (Mathf.Abs(tmpInt2 - enemyDamageTakenPerWave[protectedData.currentWaveIndex1]) < 10f) {
                    enemyDamageTakenPerWave[protectedData.currentWaveIndex1] = tmpInt2;
                }
            }
            // Reseeds every generator with the saved seed, as SaveGame did after writing it.
            RandLib.SetSeedForAll(randomSeed);


            // Puts the camera back on the path without animation, using camera points two per
            // battle zone.
            if (CameraMove.instance != null) {
                if (gameState == 1) {
                    // State 1 places the camera at point totalBattleZone * 2, faces the next point
                    // and steps 10 units forward. For example, with 3 battle zones it sits at
                    // point 6 looking at point 7.
                    CameraMove.instance.currentPoint = (Labyrinth.protectedData.totalBattleZone) * 2;
                    CameraMove.instance.moveCubeT.position = CameraMove.instance.MovePoint[CameraMove.instance.currentPoint];
                    CameraMove.instance.currentPoint++;
                    CameraMove.instance.moveCubeT.LookAt(CameraMove.instance.MovePoint[CameraMove.instance.currentPoint]);
                    CameraMove.instance.moveSpeed = 0.0f;
                    CameraMove.instance.isMoving = false;
                    CameraMove.instance.Battle = true;
                    CameraMove.instance.Accel = false;

                    CameraMove.instance.movetonext = false;
                    CameraMove.instance.stop = true;
                    CameraMove.instance.moveCubeT.Translate(Vector3.forward * 10f);
                    LabyrinthCamera.parent.position = new Vector3(CameraMove.instance.moveCubeT.position.x, CameraMove.instance.moveCubeT.position.y + 2, CameraMove.instance.moveCubeT.position.z);
                    LabyrinthCamera.parent.rotation = CameraMove.instance.moveCubeT.rotation;
                    GUI3DLib.ResetCamera();
                }
                else {
                    // Otherwise it uses point (currentBattleZoneIndex + 1) * 2 and faces the next
                    // one, then steps 5 units forward. For example, zone 1 gives point 4 looking
                    // at point 5.
                    CameraMove.instance.currentPoint = (Labyrinth.protectedData.currentBattleZoneIndex + 1) * 2;
                    CameraMove.instance.moveCubeT.position = CameraMove.instance.MovePoint[CameraMove.instance.currentPoint];
                    CameraMove.instance.currentPoint++;
                    CameraMove.instance.moveCubeT.LookAt(CameraMove.instance.MovePoint[CameraMove.instance.currentPoint]);
                    CameraMove.instance.moveSpeed = 0.0f;
                    CameraMove.instance.isMoving = false;
                    CameraMove.instance.Battle = true;
                    CameraMove.instance.Accel = false;

                    CameraMove.instance.movetonext = false;
                    CameraMove.instance.stop = true;
                    CameraMove.instance.moveCubeT.Translate(Vector3.forward * 5f);
                    // Near the end of the path it adds another 5 units. With 3 battle zones, zone
                    // 2 gives 2 + 2 = 4 > 3, so the camera moves 10 units in total.
                    if (Labyrinth.protectedData.currentBattleZoneIndex + 2 > Labyrinth.protectedData.totalBattleZone || Labyrinth.protectedData.currentBattleZoneIndex == Labyrinth.protectedData.totalBattleZone) {
                        CameraMove.instance.moveCubeT.Translate(Vector3.forward * 5f);
                    }
                }
                LabyrinthCamera.parent.position = new Vector3(CameraMove.instance.moveCubeT.position.x, CameraMove.instance.moveCubeT.position.y + 2, CameraMove.instance.moveCubeT.position.z);
                LabyrinthCamera.parent.rotation = CameraMove.instance.moveCubeT.rotation;
                GUI3DLib.ResetCamera();
            }
        }
        catch {
            // Any exception while reading, such as an index past the parsed data, is reported as
            // RESTOREERROR and resets the session state like the other restore errors.
            GamePlayError(RESTOREERROR);
        }
    }

    /// <summary>
    /// One-shot handler: saves once when the next battle zone is entered, then unsubscribes so
    /// later zones do not trigger it.
    /// </summary>
    static void SaveWhenEnterBattle() {
        SkillInstance.enterBattleZoneEvent -= SaveWhenEnterBattle;
        SaveGame();
    }

    /// <summary>
    /// Adds a full-screen picture that Animate_Color takes from transparent to opaque black and
    /// then destroys. StartGame uses the reverse fade when a session begins.
    /// </summary>
    static void PhaseOut() {
        GUILib.startUsePureColorShader();
        GUILib.addPic(0f, 0f, 1f, 1f, null).gameObject.AddComponent<Animate_Color>().init(new Color[] {
            new Color(0.0f, 0.0f, 0.0f, 0.0f),
            new Color(0.0f, 0.0f, 0.0f, 1f)
        }, 2f, CurveMode.linear, 2f, AniEndAction.destroyGO);
        GUILib.endUseGUIShader();
    }

	/// <summary>
	/// Walks every enemy of waves 0 to currentWaveIndex - 1 and appends its loot when it is a
	/// monster or an item. Other loot types and enemies without loot are skipped. It only appends,
	/// so StartGame's clearing of gamePlayLoot is what keeps a restore from counting the same loot
	/// twice.
	/// </summary>
	public static void RestoreCard(){
		for(int i=0;i<Game.runtimeData.currentWaveIndex;i++){
			for(int j=0;j<Game.runtimeData.currentFloor.waves[i].enemies.Count;j++){
    			Loot reference =(Game.runtimeData.currentFloor.waves[i].enemies[j].lootItem);
    			if(reference!=null){
    				if(reference.type==Loot.Type.MONSTER || reference.type==Loot.Type.ITEM){
    					Game.runtimeData.gamePlayLoot.Add(reference);
    				}
    			}
    		}
        }
	}

    /// <summary>
    /// Acts only during gameplay. It shows the menu camera, turns the input listener on and stops
    /// checking the menu and escape keys every frame.
    /// </summary>
    public static void EnableMenu() {
        if (Game.runtimeData.inGamePlay) {
            MenuLayer.SetCamera(true);
            InputListener.instance.enabled = true;
            UpdateControl.myEvent -= CheckAndroidKey;
        }
    }

    /// <summary>
    /// Same as DisableMenu, after a delay of time seconds.
    /// </summary>
    public static IEnumerator DisableMenu(float time) {
        yield return new WaitForSeconds(time);
        DisableMenu();
    }

    /// <summary>
    /// Removing CheckAndroidKey before adding it keeps it subscribed exactly once, however often
    /// this method runs.
    /// </summary>
    public static void DisableMenu() {
        if (Game.runtimeData.inGamePlay) {
            MenuLayer.SetCamera(false);
            InputListener.instance.enabled = false;
            UpdateControl.myEvent -= CheckAndroidKey;
            UpdateControl.myEvent += CheckAndroidKey;
            SkillInstance.ReturnControlToGameplayEvent();
        }
    }

    /// <summary>
    /// Makes the two camera-control methods idempotent, so a repeated call in the same direction
    /// does nothing.
    /// </summary>
    static bool isGameplayCameraControlEnabled = true;
    static GameObject blockGO;
    /// <summary>
    /// Turns off the GUI and 3D gameplay cameras and adds an input-blocking object from
    /// SkillInstance.AddBlock.
    /// </summary>
    public static void DisableGameplayCameraControl() {
        if (isGameplayCameraControlEnabled == false) {
            return;
        }
        isGameplayCameraControlEnabled = false;
        GUILibObject.guiCamera.enabled = false;
        GUI3DLib.theCamera.enabled = false;
        if (blockGO == null) {
            blockGO = SkillInstance.AddBlock();
        }
    }
    /// <summary>
    /// blockGO is destroyed but the field keeps its reference. Unity reports a destroyed object as
    /// equal to null, so the next DisableGameplayCameraControl creates a new block.
    /// </summary>
    public static void EnableGameplayCameraControl() {
        if (isGameplayCameraControlEnabled == true) {
            return;
        }
        isGameplayCameraControlEnabled = true;
        GUILibObject.guiCamera.enabled = true;
        GUI3DLib.theCamera.enabled = true;
        GameObject.Destroy(blockGO);
    }
    public static void BlockInput(bool block) {
        if (block) {
            DisableGameplayCameraControl();
        } else {
            EnableGameplayCameraControl();
        }
    }
	/// <summary>
	/// Records a gameplay error and resets the session to a fresh start. The wave indices go back
	/// to the beginning, useNewEnemy and isRestoring make the game build new enemies, and gameState
	/// returns to 0. Only four codes get a log name; any other code is logged with an empty string.
	/// </summary>
	public static void GamePlayError(int error){
        string nativeString="";
        switch (error) {
            case RESTOREERROR:
                nativeString = "RestoreError";
                break;
            case FLOORHASHERROR:
                nativeString = "FloorHashError";
                break;
            case STARTGAMEERROR:
                nativeString = "StartGameError";
                break;
            case WRONGRESTOREARRAYSEPARATION:
                nativeString = "WrongRestoreArraySeparation";
                break;
            default:
                break;
        }
		// ORed in, not assigned, so earlier errors stay recorded. A FLOORHASHERROR (8) after a
		// RESTOREERROR (2) leaves 10.
		protectedData.errorCode |= error;
		Watchdog.Log(nativeString);
        useNewEnemy = true;
        isRestoring = false;
		Game.SetCurrentWaveIndex( 0);
		protectedData.currentWaveIndex1= -1;
		Labyrinth.protectedData.currentBattleZoneIndex= Game.runtimeData.currentWaveIndex;
		gameState=0;
		// The counters set to -1000000 below stay far under any value real play produces. They are
		// copied out in that state by SetAntiCheatingData when the session ends.
		waveMovedTime = -1000000;
		retryTime= -1000000;
		gameplayTime= -1000000f;
		dieTime= -1000000;
		monsterAttackTime= -1000000;
	}
    #endregion
    #region Data
    /// <summary>
    /// Each statistic property in this region reads and writes the Value of a wrapper field from
    /// the AntiCheat region. Most wrappers are created only in StartGame, so StartGame has to run
    /// before these properties are used. Only a few wrappers, such as
    /// _maxPlayerDamageToEnemyPerRound, get a value where they are declared.
    /// </summary>
    public static float maxAttackPerRoundDuringBossWave {
        get { return _maxAttackPerRoundDuringBossWave.Value; }
        set { _maxAttackPerRoundDuringBossWave.Value = value; }
    }
    /// <summary>
    /// Stored in _maxAttackCurrentRoundDuringBossWave, the wrapper StartGame creates with an
    /// initial 0.
    /// </summary>
    public static float maxDamageCurrentRound {
        get { return _maxAttackCurrentRoundDuringBossWave.Value; }
        set { _maxAttackCurrentRoundDuringBossWave.Value = value; }
    }
    public static float maxDamageCurrentRoundIncludeActive {
        get { return _maxDamageCurrentRoundIncludeActive.Value; }
        set { _maxDamageCurrentRoundIncludeActive.Value = value; }
    }
    public static int maxPlayerDamageToEnemyPerRound {
        get { return _maxPlayerDamageToEnemyPerRound.Value; }
        set { _maxPlayerDamageToEnemyPerRound.Value = value; }
    }
    public static int eatGemRound {
        get { return _eatGemRound.Value; }
        set { _eatGemRound.Value = value; }
    }
    public static int moveGemRound {
        get { return _moveGemRound.Value; }
        set { _moveGemRound.Value = value; }
    }
    public static int waveMovedTime {
        get { return _waveMovedTime.Value; }
        set { _waveMovedTime.Value = value; }
    }
    public static int[] SkillUsedTime = new int[6];
    public static int retryTime {
        get { return _retryTime.Value; }
        set { _retryTime.Value = value; }
    }
    public static float gameplayTime {
        get { return _gameplayTime.Value; }
        set { _gameplayTime.Value = value; }
    }
    public static int dieTime {
        get { return _dieTime.Value; }
        set { _dieTime.Value = value; }
    }
    public static float startTime {
        get { return _startTime.Value; }
        set { _startTime.Value = value; }
    }
    public static int monsterAttackTime {
        get { return _monsterAttackTime.Value; }
        set { _monsterAttackTime.Value = value; }
    }
    public static float minHP {
        get { return _minHP.Value; }
        set { _minHP.Value = value; }
    }
    public static int maxDamageTaken {
        get { return _maxDamageTaken.Value; }
        set { _maxDamageTaken.Value = value; }
    }
    public static int minDamageTaken {
        get { return _minDamageTaken.Value; }
        set { _minDamageTaken.Value = value; }
    }
    public static int totalDamageTaken {
        get { return _totalDamageTaken.Value; }
        set { _totalDamageTaken.Value = value; }
    }
    public static float minRecoverHP {
        get { return _minRecoverHP.Value; }
        set { _minRecoverHP.Value = value; }
    }
    public static float maxRecoverHP {
        get { return _maxRecoverHP.Value; }
        set { _maxRecoverHP.Value = value; }
    }
    public static float totalRecoverHP {
        get { return _totalRecoverHP.Value; }
        set { _totalRecoverHP.Value = value; }
    }
    public static int maxCombo {
        get { return _maxCombo.Value; }
        set { _maxCombo.Value = value; }
    }
    public static int totalCombo {
        get { return _totalCombo.Value; }
        set { _totalCombo.Value = value; }
    }
    /// <summary>
    /// Combos per gem move, or 0 before any move. For example, a totalCombo of 45 over 10 moves
    /// gives 4.5.
    /// </summary>
    public static float averageCombo {
        get {
            if (moveGemRound == 0)
                return 0;
            return (float)totalCombo / (float)moveGemRound;
        }
    }
    public static int maxPlayerAttack {
        get { return _maxPlayerAttack.Value; }
        set { _maxPlayerAttack.Value = value; }
    }
    public static int timeRestored {
        get { return _timeRestored.Value; }
        set { _timeRestored.Value = value; }
    }
    #endregion

    #region AntiCheatingData
    /// <summary>
    /// MurmurHash2 of a byte array that reads whole 4-byte blocks through a uint[] view of the same
    /// array instead of converting each block. HashMethodBodies uses it through the shared hashAgo
    /// instance.
    /// </summary>
    public class MurmurHash2UInt32Hack : IHashAlgorithm, ISeededHashAlgorithm
        {
            private const uint m = 0x5bd1e995;
            private const int r = 24;

            /// <summary>
            /// Unseeded form: hashes with the fixed seed shown.
            /// </summary>
            public uint Hash(byte[] data)
            {
                return Hash(data, 0xc58f1a7b);
            }

            /// <summary>
            /// Both fields sit at offset 0, so assigning a byte[] to Bytes and reading UInts gives
            /// the same array object typed as uint[]. Element i then covers bytes 4i to 4i + 3 in
            /// the machine's byte order. The array still reports its byte count as its length, so
            /// the loop below is bounded by the byte count, not by UInts.Length.
            /// </summary>
            [StructLayout(LayoutKind.Explicit)]
            struct BytetoUInt32Converter
            {
                [FieldOffset(0)]
                public byte[] Bytes;

                [FieldOffset(0)]
                public uint[] UInts;
            }
            
            public uint Hash(byte[] data, uint seed)
            {
                int length = data.Length;
                if (length == 0)
                    return 0;
                // Empty input returns 0 whatever the seed. Otherwise h starts as seed XOR length.
                // For 7 bytes, one 4-byte block is mixed in the loop and the remaining 3 go
                // through case 3.
                uint h = (uint) (seed ^ length);
                int currentIndex=0;
                uint[] udata;
                uint k;
                
                    BytetoUInt32Converter converter = new BytetoUInt32Converter();
                    converter.Bytes = data;
                    udata = converter.UInts;
                // Each block is scrambled by multiply, shift-XOR and multiply with m and r, then
                // folded into h after h is itself multiplied by m.
                while (length >= 4)
                {
                    k = udata[currentIndex++];
                    k *= m;
                    k ^= k >> r;
                    k *= m;
                
                    h *= m;
                    h ^= k;
                    length -= 4;
                }

                // currentIndex counted blocks; times 4 it becomes the byte offset of the tail. For
                // 7 bytes that is one block, offset 4, tail bytes 4 to 6.
                currentIndex*=4;
                switch (length)
                {
                    case 3:
                        // The first two tail bytes are read with BitConverter.ToUInt16 in machine
                        // order, and the third lands in bits 16 to 23.
                        h ^= BitConverter.ToUInt16(data, currentIndex);
                        h ^= ((uint) (data[currentIndex + 2])) << 16;
                        h *= m;
                     break;
                    case 2:
                        h ^= BitConverter.ToUInt16(data, currentIndex);
                        h *= m;
                    break;
                    case 1:
                        h ^= data[currentIndex];
                        h *= m;
                    break;
                    default:
                    break;
                }
                
                // Final mix, so that the last bytes affect every bit of the result.
                h ^= h >> 13;
                h *= m;
                h ^= h >> 15;
                



                return h;
            }
        }
    #region Others
    /// <summary>
    /// Same algorithm, reading each block with BitConverter.ToUInt32 in machine byte order. On a
    /// little-endian machine it returns the same value as the other two classes for the same input
    /// and seed.
    /// </summary>
    public class MurmurHash2Simple : IHashAlgorithm, ISeededHashAlgorithm
    {
        // 'm' and 'r' are mixing constants generated offline.
        // They're not really 'magic', they just happen to work well.

        private const uint m = 0x5bd1e995;
        private const int r = 24;

        public uint Hash(byte[] data)
        {
            return Hash(data, 0xc58f1a7b);
        }

        public uint Hash(byte[] data, uint seed)
        {
            int length = data.Length;
            // Initialize the hash to a 'random' value

            if (length == 0)
                return 0;
            uint h = (uint) ( seed ^ length);
            
            // Mix 4 bytes at a time into the hash

            int currentIndex = 0;
            while (length >= 4)
            {
                // Reads the 4 bytes starting at currentIndex in machine byte order.
                uint k = BitConverter.ToUInt32(data, currentIndex);

                k *= m;
                k ^= k >> r;
                k *= m;

                h *= m;
                h ^= k;
                
                currentIndex += 4;
                length -= 4;
            }
            
            // Handle the last few bytes of the input array

            switch (length)
            {
                case 3:
                    // currentIndex++ appears twice in one expression. C# evaluates operands left
                    // to right, so the first tail byte is the low byte and the second the high
                    // byte.
                    h ^= (ushort)(data[currentIndex++] | data[currentIndex++] << 8);
                    h ^= (uint) (data[currentIndex]) << 16;
                    h *= m;
                    break;
                case 2:
                    h ^= (ushort)(data[currentIndex++] | data[currentIndex] << 8);
                    h *= m;
                    break;
                case 1:
                    h ^= data[currentIndex];
                    h *= m;
                    break;
                default:
                    break;
            }

            // Do a few final mixes of the hash to ensure the last few
            // bytes are well-incorporated.

            h ^= h >> 13;
            h *= m;
            h ^= h >> 15;

            return h;
        }
    }
    
    
        /// <summary>
        /// Builds each block in little-endian order by hand, so its result does not depend on the
        /// machine's byte order.
        /// </summary>
        public class MurmurHash2InlineBitConverter : IHashAlgorithm, ISeededHashAlgorithm
        {
            private const uint m = 0x5bd1e995;
            private const int r = 24;

            public uint Hash(byte[] data)
            {
                return Hash(data, 0xc58f1a7b);
            }

            public uint Hash(byte[] data, uint seed)
            {
                int length = data.Length;
                if (length == 0)
                    return 0;
                uint h = (uint) (seed ^ length);
                int currentIndex = 0;
                while (length >= 4)
                {
                    // currentIndex advances inside the expression. Left-to-right evaluation puts
                    // data[i] in bits 0 to 7 and data[i + 3] in bits 24 to 31.
                    uint k = (uint) (
                        data[currentIndex++]     | 
                        data[currentIndex++] << 8     | 
                        data[currentIndex++] << 16    | 
                        data[currentIndex++] << 24);

                    k *= m;
                    k ^= k >> r;
                    k *= m;
                    
                    h *= m;
                    h ^= k;
                    
                    length -= 4;
                }
                switch (length)
                {
                    case 3:
                        h ^= (ushort)(data[currentIndex++] | data[currentIndex++] << 8);
                        h ^= ((uint)(data[currentIndex]) << 16);
                        h *= m;
                     break;
                    case 2:
                        h ^= (ushort)(data[currentIndex++] | data[currentIndex] << 8);
                        h *= m;
                    break;
                    case 1:
                        h ^= data[currentIndex];
                        h *= m;
                    break;
                    default:
                    break;
                }
                
                h ^= h >> 13;
                h *= m;
                h ^= h >> 15;
                
                return h;
            }
        }
        public interface IHashAlgorithm
        {
            uint Hash(byte[] data);
        }
        public interface ISeededHashAlgorithm:IHashAlgorithm
        {
            /// <summary>
            /// Calculate the murmur2 hash for a byte array with a uint seed. The (optional) seed lets
            ///  the same hash function be used for multiple purposes whilst avoiding collision attacks.
            /// </summary>
            uint Hash(byte[] data, uint seed);
        }
    #endregion

    /// <summary>
    /// Returns 0 for every input.
    /// </summary>
    public static uint VerifyIntegrity(bool force = false)
    {
        return 0;
    }

    /// <summary>
    /// XORs together the MurmurHash2 of the IL bytes of each public method that Type.GetMethods
    /// returns for type. The methods are sorted by name first, so the iteration order does not
    /// depend on reflection order. Methods without a body, such as abstract ones, are skipped.
    /// </summary>
    public static uint HashMethodBodies(Type type)
    {
        uint val = 0;
        MethodInfo[] methodInfos = type.GetMethods();
        System.Array.Sort<MethodInfo> (methodInfos, (MethodInfo methodInfo1, MethodInfo methodInfo2) =>
                methodInfo1.Name.CompareTo(methodInfo2.Name));
        for(var i = 0; i < methodInfos.Length; i++)
        {
            var method = methodInfos[i];
            if (method == null)
                continue;
            if (method.GetMethodBody() == null)
                continue;
            byte[] ilAsByteArray = method.GetMethodBody().GetILAsByteArray();
            val = val ^ hashAgo.Hash(ilAsByteArray);
        }
        return val;
    }
    static MurmurHash2UInt32Hack hashAgo=new MurmurHash2UInt32Hack();
    public static Type[] activeSkillCache = null;
    public static bool skillCached = false;

    /// <summary>
    /// Runs once per process, because skillCached blocks later calls. activeSkillCache is filled
    /// from the values of a freshly made dictionary, so it ends up as an empty Type array.
    /// </summary>
    public static void CacheActiveSkillTypes()
    {
        if (skillCached)
            return;
        skillCached = true;
        var asd = new Dictionary<string, System.Type> ();
        
        activeSkillCache = asd.Values.ToArray();
    }

    /// <summary>
    /// When the current battle zone index is at or past waveIndex, calls VerifyIntegrity(true) five
    /// times.
    /// </summary>
    public static void VerifyIntegrityForCurrentZone()
    {
        if (Labyrinth.protectedData.currentBattleZoneIndex >= waveIndex)
        {
            for (int i = 0; i < 5; i++)
            {
                VerifyIntegrity(true);
            }
        }
    }

    public static void IntegrityStub()
    {
    }
    /// <summary>
    /// Formats each byte as two lowercase hex digits, so the bytes 0x0A and 0xFF give "0aff".
    /// </summary>
    static string GetMd5Hash(byte[] data)
    {
        // Convert byte array to a string
        StringBuilder sBuilder = new StringBuilder();

        for (int i = 0; i < data.Length; i++)
        {
            sBuilder.Append(data[i].ToString("x2"));
        }

        // Return the hexadecimal string.
        return sBuilder.ToString();
    }
    static bool haveRecordDialog=false;
    public static void ClosedRecordDialog(){
        haveRecordDialog=false;
    }

    /// <summary>
    /// Coroutine form: waits time seconds of scaled time, then runs End(isWin) with the other End
    /// defaults.
    /// </summary>
    public static IEnumerator End(float time,bool isWin=true) {
        yield return new WaitForSeconds(time);
        End(isWin);
    }
    /// <summary>
    /// Shuts down active skills, statuses and skill events, resets the board gems' flags and the
    /// passives, then removes the team. The player icons are destroyed and each member's own
    /// Destroy runs before the list is cleared. The list is cleared even when destroyPlayerIcon is
    /// false. The skill-effect root is destroyed too, and StartGame creates a new one for the next
    /// session.
    /// </summary>
    public static void EndAllSkills(bool destroyPlayerIcon = true) {
        OnOffActiveSkill.ReInit();
        Labyrinth.DeActivateAllStatus(true);
        SkillInstance.ExitGameplayEvent(); //i put it here, so that it will be called immediately.
        SkillInstance.EmptyEvent();
        ResetDuringEnd();
        if (Labyrinth.leaderPassiveSkill != null) {
            Labyrinth.leaderPassiveSkill.ReInit();
        }
        if (Labyrinth.helperPassiveSkill != null) {
            Labyrinth.helperPassiveSkill.ReInit();
        }
        PassiveSkill2.activeAndRepeat = new int[20];
        FloorAttribute.currentFloorAttribute = null;
        if (destroyPlayerIcon) {
            for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
                GameObject.Destroy(Labyrinth.LevelPlayerMonster[i]);
            }
            for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
                Labyrinth.LevelPlayerMonster[i].Destroy();
            }
        }
        Labyrinth.LevelPlayerMonster.Clear();
        GameObject.Destroy(skillEffectDestoryWhenDeactivateT.gameObject);
        skillEffectDestoryWhenDeactivateT = null;
    }

    /// <summary>
    /// Clears per-gem icons and the two lock flags on 48 entries of Puzzle.allPuzzleGems. Save and
    /// restore only handle 30 entries of protectedInstance.puzzleGems.
    /// </summary>
    static void ResetDuringEnd() {
        EnemyInstance.blockPlayMonsterDieSound = false;
        EnemyStatusActiveSkill.blockedEnemyStatusActiveSkill = 0;
        Puzzle.protectedData.isFreeToMoveWithinTime = false;
        for (int i = 0; i < 48; i++) {
            Puzzle.allPuzzleGems[i].DestroyAllAppendIcon();
            Puzzle.allPuzzleGems[i].cannotBeChangedBySkill.Reset();
            Puzzle.allPuzzleGems[i].cannotBeErased.Reset();
        }
    }
    static bool _callGameMenu;
    /// <summary>
    /// Does nothing unless StartGame has set initedFirstPart, so a second call after SecondEnd is
    /// ignored. SetAntiCheatingData runs first because it reads the team, HP and per-wave
    /// statistics, and EndAllSkills right after it clears the team. The scene is then torn down and
    /// faded out. A coroutine chosen by isWin and isGiveUp finishes the exit, and callGameMenu
    /// decides whether it shows a result screen.
    /// </summary>
    public static void End(bool isWin=true, bool isGiveUp = false, bool callGameMenu = true) {
        if (initedFirstPart == false) {
            return;
        }
        _callGameMenu = callGameMenu;
        // Must come before EndAllSkills, which empties LevelPlayerMonster.
        SetAntiCheatingData();
        EndAllSkills(true);
        MingParticleBank.instance = null;
        Labyrinth.haveNextTeam = true;
        Time.timeScale = 1;
        if (Tutorial.instance != null)
            Tutorial.instance.Destroy();
        if (Tutorial.instance2 != null)
            Tutorial.instance2.Destroy();
       
        ActiveSkillInfoBox.UnDisplay();
        EnemyAttributeDescription.UnDisplay();
        Labyrinth.UnlockAllTarget();
        for (int i = 0; i < Labyrinth.itemArray.Count; i++) {
            GameObject.Destroy(Labyrinth.itemArray[i]);
        }
        Labyrinth.itemArray.Clear();
        SkillEffect.instance.UnLoad();

        GameObject.Destroy(MyTerrain.instance.gameObject);
        MyTerrain.instance = null;
        if (CameraMove.instance) {
            CameraMove.instance.Destroy();
        }

        Puzzle.disable();
        LabyrinthCamera.myT.gameObject.SetActive(false); //disable the camera
        LabyrinthCamera.myT.parent.position = new Vector3(-10f, 10f, 3.2845f); //reset the camera to a position where it cannot see anything.
        LabyrinthCamera.myT.parent.rotation = Quaternion.identity;
        LabyrinthCamera.myT.localPosition = Vector3.zero;
        LabyrinthCamera.myT.localEulerAngles = new Vector3(10f, 0, 0);

        gameObjectDisableEachGameT.gameObject.SetActive(false);
        Labyrinth.instance.enabled = false;

        GameObject.Destroy(gameObjectDestoryEachGameT.gameObject);
        gameObjectDestoryEachGameT = null;
        ForceLoad.forceLoadedEnemyAttribute.Clear();
        GUILibObject.DisableGUIButton();

        PhaseOut();

        // A win keeps the board and enemies for the fade and leaves the teardown to QuitGameWin.
        if (isWin) {

            CoroutineControl.instance.StartCoroutine(QuitGameWin());

        }
        else {
            // On a loss or give-up, the enemies, the game-over object and the board are removed at
            // once, and the renderers of the 30 board gems are turned off.
            Labyrinth.instance.DestroyAllEnemy();
            if (Labyrinth.instance.GameOverT != null) {
                Labyrinth.instance.GameOverT.GetComponent<Remove_GameOver>().RemoveGO();
            }
            Puzzle.ResetPuzzleImmediate();
            for (int i = 0; i < 30; i++) {
                Puzzle.protectedInstance.puzzleGems[i].myR.enabled = false;

            }
            if (isGiveUp)
                CoroutineControl.instance.StartCoroutine(QuitGameGiveup());
            else
                CoroutineControl.instance.StartCoroutine(QuitGameLose());
        }
        Labyrinth.usingFakeEnemy = false;
        Labyrinth.usingFakeEnemyLastWave = false;
    }

    /// <summary>
    /// Final teardown shared by the three exit coroutines. It releases materials and textures,
    /// brings the menu back, leaves gameplay and empties the per-frame update event. It also clears
    /// initedFirstPart, so End cannot run again until the next StartGame.
    /// </summary>
    static void SecondEnd() {
        MaterialLib.Reset();
        TexManager.ReleaseAll();
        EnableMenu();
        Game.runtimeData.inGamePlay=false;
        FloorAttributeController.Reset();
        UpdateControl.EmptyEvent();
        PresetAnimation.enable = true;
        initedFirstPart=false;
        RenderSettings.fog = false;
    }

    /// <summary>
    /// After one second, finishes the teardown and advances the wave. The victory screen is shown
    /// only when End was asked to call the menu.
    /// </summary>
    static IEnumerator QuitGameWin() {
        yield return new WaitForSeconds(1f);
        SecondEnd();
        Game.getInstance().MoveToNextWave();
        if (_callGameMenu) {
            Core.GamePlayVictory();
        }
    }

    /// <summary>
    /// Without a menu call, the teardown runs at once with no delay and nothing is shown.
    /// </summary>
    static IEnumerator QuitGameLose() {
        if (_callGameMenu == false) {
            SecondEnd();
            yield break;
        }
        yield return new WaitForSeconds(1f);
        SecondEnd();

        if (Game.runtimeData.currentFloor.stage.type == Stage.Type.UNLIMITED || Game.runtimeData.currentFloor.isNoRetry) { //for unlimited stage : no result screen, the result screen showed is the one after retired.
            // A runtime wave index one past the last wave reached is pulled back to that wave. For
            // example, dying in wave 3 (currentWaveIndex1 2) with a runtime index of 3 sets it
            // back to 2.
            if (Game.runtimeData.currentWaveIndex == protectedData.currentWaveIndex1 + 1) {
                Game.SetCurrentWaveIndex(protectedData.currentWaveIndex1);
            }
            if (Game.runtimeData.waveMovedTime == protectedData.currentWaveIndex1 + 1) {//for newbie law road TC-6 : die at the last round
                Game.runtimeData.waveMovedTime = protectedData.currentWaveIndex1;
            }

            Core.GamePlayVictory();

        }
        else {
            Core.GamePlayDefeat();
        }

    }

    /// <summary>
    /// Always waits one second and runs SecondEnd. Unlike QuitGameLose, it keeps that delay even
    /// when _callGameMenu is false, and then shows no screen.
    /// </summary>
    static IEnumerator QuitGameGiveup() {
        yield return new WaitForSeconds(1f);
        SecondEnd();
        if (Game.runtimeData.currentFloor.stage.type == Stage.Type.UNLIMITED || Game.runtimeData.currentFloor.isNoRetry) { //for unlimited stage : no result screen, the result screen showed is the one after retired.
            if (_callGameMenu) {
                if (Game.runtimeData.currentWaveIndex == protectedData.currentWaveIndex1 + 1) {
                    Game.SetCurrentWaveIndex(protectedData.currentWaveIndex1);
                }
                if (Game.runtimeData.waveMovedTime == protectedData.currentWaveIndex1 + 1) {//for newbie law road TC-6 : die at the last round
                    Game.runtimeData.waveMovedTime = protectedData.currentWaveIndex1;
                }


                Core.GamePlayVictory();
            }

        }
        else {
            if (_callGameMenu) {
                Core.GamePlayDefeat();
            }

        }
    }


    /// <summary>
    /// Returns the first record stored under this id by the last FreeLoad, or null if there is
    /// none.
    /// </summary>
    public static int[] GetFreeSaveData(UniqueFreeSaveID uniqueFreeSaveID) {
        for (int i = 0; i < freeSavedID.Count; i++) {
            if (freeSavedID[i] == (int)uniqueFreeSaveID) {
                return freeSavedContent[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Collects every record under this id. The array is sized for all records, filled from index
    /// 0, then trimmed of its unused tail, so two matches among five records give a length-2
    /// result, and no match gives an empty array.
    /// </summary>
    public static int[][] GetFreeSaveDatas(UniqueFreeSaveID uniqueFreeSaveID) {
        int[][] array = new int[freeSavedID.Count][];
        int _arrayIndex = 0;
        for (int i = 0; i < freeSavedID.Count; i++) {
            if (freeSavedID[i] == (int)uniqueFreeSaveID) {
                array[_arrayIndex++] = freeSavedContent[i];
            }
        }
        return ArrayLib.RemoveRange(array, _arrayIndex, array.Length - _arrayIndex);
    }


    /// <summary>
    /// Reserves one slot, lets the listeners append their records, then writes into that slot how
    /// many values they added. For example, entering at 63 with listeners writing 5 values leaves
    /// the counter at 69 and stores 69 - 63 - 1 = 5. FreeLoad reads the listeners' output as
    /// records of length, id and that many values.
    /// </summary>
    public static void FreeSave(int[] saveArray, ref int saveCounter) {
        int tmpInt1 = saveCounter;
        saveCounter++;
        if (freeSaveEvent != null) {
            freeSaveEvent(saveArray, ref saveCounter);
        }
        saveArray[tmpInt1] = saveCounter - tmpInt1 - 1;
    }

    static List<int> freeSavedID = new List<int>();
    static List<int[]> freeSavedContent = new List<int[]>();

    /// <summary>
    /// Reads the size slot written by FreeSave, then splits the area into records of length, id and
    /// that many values. For example, size 5 holds one record: length 3, an id and three values. A
    /// size of 0 returns early and leaves the lists from any earlier load in place.
    /// </summary>
    public static void FreeLoad(int[] saveArray, ref int saveCounter) {
        int size = saveArray[saveCounter++];
        if (size == 0) {
            return;
        }
        int tmpInt1 = 0; int tmpInt2;
        freeSavedID = new List<int>();
        freeSavedContent = new List<int[]>();
        // tmpInt1 counts every value consumed, the length and id included, so the loop stops once
        // exactly size values have been read.
        while (tmpInt1 < size) {
            tmpInt2 = saveArray[saveCounter++];
            tmpInt1++;
            freeSavedID.Add(saveArray[saveCounter++]);
            tmpInt1++;
            freeSavedContent.Add(new int[tmpInt2]);
            int i;
            for (i = 0; i < tmpInt2; i++) {
                freeSavedContent[freeSavedContent.Count - 1][i] = saveArray[saveCounter++];
                tmpInt1++;
            }
        }
    }

    /// <summary>
    /// Lets listeners pick up their free-save records, then runs ForceLoad.Load.
    /// </summary>
    public static void FreeLoadEvent() {
        if (freeLoadEvent != null) {
            freeLoadEvent();
        }
        ForceLoad.Load();
    }

    /// <summary>
    /// Drops every subscriber of both free-save events and destroys the objects queued in
    /// goDestroyWhenWhenDeactivate.
    /// </summary>
    public static void ClearEventAndGO() {
        freeSaveEvent = null;
        freeLoadEvent = null;
        for (int i = 0; i < goDestroyWhenWhenDeactivate.Count; i++) {
            GameObject.Destroy(goDestroyWhenWhenDeactivate[i]);
        }
        goDestroyWhenWhenDeactivate.Clear();
    }

    /// <summary>
    /// Casts a ray at the top-right corner of the GUI area to see whether something blocks the menu
    /// button. A hit whose GUI_Button reports IsButtonDownNull makes the button unclickable. No hit
    /// at all counts as clickable.
    /// </summary>
    public static bool CanClickMenuButton() {
        // The point is 5 pixels in from the right edge and 5 below the top of the GUI area. y is
        // flipped because screen coordinates count up from the bottom.
        Ray ray = GUILibObject.guiCamera.ScreenPointToRay(new Vector2(GUILibObject.leftInPixel + GUILibObject.widthInPixel - 5f, GUILibObject.wholeScreenHeightInPixel - (GUILibObject.topInPixel + 5f)));
        RaycastHit rayHit;
        if (Physics.Raycast(ray, out rayHit, Mathf.Infinity, 768)) {
            var g = rayHit.transform.GetComponent<GUI_Button>();
            if (g.IsButtonDownNull()) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Checked every frame while DisableMenu has it subscribed. A Menu or Escape press opens the
    /// menu only when GUI buttons are detected, the control mask is off, the menu collider is on
    /// and the top-right corner is clickable; otherwise the blocked sound plays.
    /// </summary>
    public static void CheckAndroidKey() {
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape)) {
            if (
                GUILibObject.detectGUIButton.enabled == true &&
                GUILibObject.blockControlMaskC.enabled == false &&
                Labyrinth.menuC.enabled == true &&
                CanClickMenuButton()) {
                Labyrinth.CallMenuFunction();
            }
            else {
                AudioController.sfx.Play(TOS.SfxId.MENUITEM_BLOCK);
            }
        }
    }

    /// <summary>
    /// One-shot handler on entering a battle zone: every member whose active skill is at 0 rounds
    /// is made ready and shows its border effect.
    /// </summary>
    public static void CheckZeroCDAfterPuzzleAppeared() {
        SkillInstance.enterBattleZoneEvent -= CheckZeroCDAfterPuzzleAppeared;
        for (int i2 = 0; i2 < Labyrinth.LevelPlayerMonster.Count; i2++) {
            if (Labyrinth.LevelPlayerMonster[i2].mData.currentActiveSkillRound == 0) {
                Labyrinth.LevelPlayerMonster[i2].ReadyTheSkill();
                Labyrinth.LevelPlayerMonster[i2].borderEffectGO.active = true;
            }
        }
    }

    /// <summary>
    /// Resets every statistic and wrapper, prepares tutorial data, and derives sessionIDHash and
    /// randomSeed from the floor hash. It sizes the per-wave arrays to the floor's wave count,
    /// builds the per-session root objects and starts the board, then calls StartGame2. The
    /// per-wave arrays must exist before RestoreGame runs, because the restore writes into them up
    /// to their current lengths.
    /// </summary>
    public static void StartGame() { //for new game, it is callled after upgrade, combine monster etc.
        SkillInstance.keyOfTopPartBlock.Clear();
        // The wrappers are replaced before any statistic property is assigned further down,
        // because those setters write into them.
        _maxAttackPerRoundDuringBossWave = new OBDEZA.MFloatParam();
        _maxAttackCurrentRoundDuringBossWave = new OBDEZA.MFloatParam(0);
        _eatGemRound = new OBDEZA.MIntParam();
        _moveGemRound = new OBDEZA.MIntParam();
        _waveMovedTime = new OBDEZA.MIntParam();
        _retryTime = new OBDEZA.MIntParam();
        _gameplayTime = new OBDEZA.MFloatParam();
        _dieTime = new OBDEZA.MIntParam();
        _startTime = new OBDEZA.MFloatParam();
        _monsterAttackTime = new OBDEZA.MIntParam();
        _minHP = new OBDEZA.MFloatParam();
        _maxDamageTaken = new OBDEZA.MIntParam();
        _minDamageTaken = new OBDEZA.MIntParam();
        _totalDamageTaken = new OBDEZA.MIntParam();
        _minRecoverHP = new OBDEZA.MFloatParam();
        _maxRecoverHP = new OBDEZA.MFloatParam();
        _totalRecoverHP = new OBDEZA.MFloatParam();
        _maxCombo = new OBDEZA.MIntParam();
        _totalCombo = new OBDEZA.MIntParam(0);
        _maxPlayerDamageToEnemyPerRound = new OBDEZA.MIntParam(0);
        _maxDamageCurrentRoundIncludeActive = new OBDEZA.MFloatParam(0f);
        _maxPlayerAttack = new OBDEZA.MIntParam();
        _timeRestored = new OBDEZA.MIntParam();
        ACManager.ReleaseInstance();
        FloorAttribute.blockForceGameOver = false;
        numOfTotalCombo = 0;
        totalRecoverTime = 0;
        fullAttackCount = new int[6];
        playerDamageTakenCount = 0;
        totalNormalDamageDealByPlayer = new int[6];
        totalSkillDamageDealByPlayer = new int[6];
        totalEnemyNum = 0;
        totalEnemyInitHP = 0;
        maxComboMultiplier = 0;
        InstantSkillDamage = new int[6];
        // Minimum trackers start at large values so the first real value is always lower.
        // SetAntiCheatingData reports an untouched 200000011 as 0.
        minNormalDamageDealByPlayer = 200000011;
        maxNormalDamageDealByPlayerInt = 0;
        maxNormalDamageDealByPlayer = new int[6];
        activeAttackNumMax = new int[6];
        CountActiveSkillAttackNum.Reset();
        maxWholeTeamDamageFor1Round = 0;
		maxDamageFor1Round = 0;
		maxDamageFor1Round_MemberIndex = -1;
		maxWholeTeamDamageFor1Round_tmp = 0;
		maxDamageFor1Round_tmp=new int[6];
		
		// Tutorial mode marks gameplay as started before the rest of the setup runs.
		if (Game.tutorialMode) {
			Game.runtimeData.inGamePlay = true;
			
			switch (TutorialController.currentStep) {
				case TutorialController.Step.PHASE1_GAMEPLAY:
					// Tutorial phase 1 gets three empty waves, a runtime wave index of -1, and
					// fixed stats and cooldowns on the first five team cards and on the helper if
					// one is selected. The cards come from the team dictionary's values, so at
					// least five are needed.
					Game.runtimeData.currentFloor.waves = new List<Wave>();
					Game.runtimeData.currentWaveIndex = -1;
					Game.runtimeData.currentFloor.backUpStage=Game.runtimeData.currentStage;
					Game.runtimeData.currentFloor.waves.Add(new Wave());		
					Game.runtimeData.currentFloor.waves.Add(new Wave());	
					Game.runtimeData.currentFloor.waves.Add(new Wave());	

					Card[]cards = Game.runtimeData.user.currentTeam.cards.Values.ToArray();
						
					cards[0].minCardHP=cards[0].maxCardHP = 1881;
					cards[1].minCardHP=cards[1].maxCardHP = 2176;
					cards[2].minCardHP=cards[2].maxCardHP = 1980;
					cards[3].minCardHP=cards[3].maxCardHP = 1684;
					cards[4].minCardHP=cards[4].maxCardHP = 1583;

					cards[0].minCardAttack = cards[0].maxCardAttack =1035;
					cards[1].minCardAttack = cards[1].maxCardAttack =953;
					cards[2].minCardAttack = cards[2].maxCardAttack =1107;
					cards[3].minCardAttack = cards[3].maxCardAttack =1084;
					cards[4].minCardAttack = cards[4].maxCardAttack =1280;

					cards[0].minCardRecover= cards[0].maxCardRecover = 364;
					cards[1].minCardRecover= cards[1].maxCardRecover = 340;
					cards[2].minCardRecover= cards[2].maxCardRecover = 324;
					cards[3].minCardRecover= cards[3].maxCardRecover = 588;
					cards[4].minCardRecover= cards[4].maxCardRecover = 530;
						
					cards[0].normalSkill.minCoolDown=5;
					cards[1].normalSkill.minCoolDown=5;
					cards[2].normalSkill.minCoolDown=5;
					cards[3].normalSkill.minCoolDown=15;
					cards[4].normalSkill.minCoolDown=10;
							
					cards[0].normalSkill.maxCoolDown=0;
					cards[1].normalSkill.maxCoolDown=0;
					cards[2].normalSkill.maxCoolDown=0;
					cards[3].normalSkill.maxCoolDown=0;
					cards[4].normalSkill.maxCoolDown=0;
						
					cards[0].leaderSkill.skillId=2;
						
					if (Game.runtimeData.currentSelectedHelper != null){
						Card tmp = Game.runtimeData.currentSelectedHelper.helperCard;
						tmp.minCardHP=tmp.maxCardHP = 3417;
						tmp.minCardAttack=tmp.maxCardAttack = 1174;
						tmp.minCardRecover=tmp.maxCardRecover = 28;
						tmp.normalSkill.minCoolDown=5;
						tmp.normalSkill.maxCoolDown=0;
					}
	
					break;
				// Tutorial phase 2 blocks GUI control and shows the menu background. After the
				// fade-in, a dialog is scheduled through Core.WaitAndStartAction, and its OK
				// button hides the background and unblocks control again.
				case TutorialController.Step.PHASE2_GAMEPLAY:
					GUILibObject.blockControlMaskC.enabled= true;
					MenuLayer.EnableMenuBackground ();
					MenuLayer.SetCamera(true);
					MenuLayer.OverlayFadeIn (()=>
					    {
						    DialogBuilder db = new DialogBuilder();
						    db.SetTitle(Locale.t("TUTORIAL_TC_27"));
						    db.AddButton(Locale.t("LABEL_OK"),()=>{
						        Owl.instance.Kill();
						        MenuLayer.DisableMenuBackground();
						        MenuLayer.SetCamera(false);
						        MenuLayer.OverlayFadeOut();
		
							    GUILibObject.blockControlMaskC.enabled= false;
						    }, false, true, 500, false, 0, false,false);
						    CoroutineControl.instance.StartCoroutine(Core.WaitAndStartAction(2, () =>
							    {
						        	db.Show(true);
						        	if(Owl.instance == null){
						        		Owl.Create();
						        	}
						        }));
					    });
					break;
			}
		}

        OverrideMonsterData.Clear();
        Puzzle.Reset();
        // Any scene other than a dungeon gets empty dungeon data.
        if (Game.runtimeData.currentFloor.stage.scene != Stage.Scene.DUNGEON) {
            Game.SetGamePlayDungeon(new List<Int3>(), new List<String>());
        }
        // When the floor data is ready, or in tutorial mode, the runtime wave index is reset to -1
        // before the first MoveToNextWave below.
        if (Game.floorDataReady || Game.tutorialMode) {
            Game.floorDataReady = true;
            Game.SetCurrentWaveIndex(-1);
        }

        FloorAttributeController.Init();
        UpdateControl.myEvent += CheckAndroidKey;
        numCalledSave = 0;

        if (Core.Config.enableAnalyticsTracking) {
            Google.Analytics.logPageView("GAMEPLAY");
        }

        // Weighted character sum of the floor hash, which wraps on overflow. For example, "AB"
        // gives 65 * 1 + 66 * 1001 = 66131, and randomSeed below becomes 66131 % 1000 = 131.
        sessionIDHash = 0;
        string floorHash = Game.runtimeData.currentFloorHash;
        for (int i = 0; i < floorHash.Length; i++) {
            sessionIDHash += floorHash[i] * (i * 1000 + 1);
        }

        FloorAttribute.cannotRetry = false;
        PresetAnimation.enable = false;
        eatGemRound = 0;
        moveGemRound = 0;
        // The game's own generators get a seed fixed by the floor, while Unity's Random is seeded
        // from the current time.
        randomSeed = sessionIDHash % 1000;
        UnityEngine.Random.seed = (int)Time.time;
        waveMovedTime = 0;
        for (int i = 0; i < SkillUsedTime.Length; i++) {
            SkillUsedTime[i] = 0;
        }
        Puzzle.numOfNonCheatingMove = 0;
        Puzzle.isFirstFrameAfterMoveGem = true;
        numOfStringLineMoveGem = 0;
        numOfEqualPointMoveGem = 0;
        Puzzle.timeChangedPosThisMoveGem = 0;
        Puzzle.timeGemMovedThisMoveGem = 0;
        Puzzle.haveNonIntPointMove = false;
        maxAttackPerRoundDuringBossWave = 0;
        maxDamageCurrentRound = 0;
        protectedData.currentWaveIndex1 = -1;
        retryTime = 0;
        gameplayTime = 0f;
        dieTime = 0;
        monsterAttackTime = 0;
        // minHP starts high. If no monster attack happens, SetAntiCheatingData reports the
        // player's max HP instead.
        minHP = 10000000;
        maxPlayerAttack = 0;
        maxCombo = 0;
        minDamageTaken = 10000000;
        maxDamageTaken = 0;
        totalDamageTaken = 0;

        saveCounter = 0;

        startTime = Time.time;
        protectedData.errorCode = 0;
        timeRestored = 0;
        minRecoverHP = 10000000;
        maxRecoverHP = 0;
        totalRecoverHP = 0;
        playerAttackTime = new int[6];
        maxDamageToEnemy = 0;
        minDamageToEnemy = 100000019;
        totalDamageToEnemy = 0;
        totalDamageCountToEnemy = 0;
        maxComboCorrespondToMaxPlayerAttack = 0;
        blockSave = 0; // if it is larger than "number>0", then it cannot save the game when called.

        // Every per-wave array gets one slot per wave of the current floor. Save and restore walk
        // waves 0 to currentWaveIndex1, and the anti-cheating block walks the full lengths.
        enemyDamageTakenPerWave = new float[Game.runtimeData.currentFloor.waves.Count];
        enemyAttackRoundPerWave = new int[Game.runtimeData.currentFloor.waves.Count];
        maxDamageTakenPerWave = new int[Game.runtimeData.currentFloor.waves.Count];
        maxComboPerWave = new int[Game.runtimeData.currentFloor.waves.Count];
        minPlayerHPPerWave = new float[Game.runtimeData.currentFloor.waves.Count];
        maxPlayerDamageToEnemyPerRoundPerWave = new float[Game.runtimeData.currentFloor.waves.Count];
        maxUserAttackSumPerWave = new int[Game.runtimeData.currentFloor.waves.Count];
        sumEnemyHPPerWave = new protectedIntArray(Game.runtimeData.currentFloor.waves.Count);
        sumEnemyAttackPerWave = new protectedIntArray(Game.runtimeData.currentFloor.waves.Count);
        sumEnemyDefencePerWave = new protectedIntArray(Game.runtimeData.currentFloor.waves.Count);
        sumEnemyCDPerWave = new protectedIntArray(Game.runtimeData.currentFloor.waves.Count);
        sumMoveGemRoundPerWave = new protectedIntArray(Game.runtimeData.currentFloor.waves.Count);
        skillUsedPerWave = new protectedIntArray[Game.runtimeData.currentFloor.waves.Count];
        sumOfEnemyInitSkillCDPerWave = new protectedIntArray(Game.runtimeData.currentFloor.waves.Count);
        sumOfEnmeyBossSkillIDPerWave = new protectedIntArray(Game.runtimeData.currentFloor.waves.Count);
        for (int i = 0; i < skillUsedPerWave.Length; i++) {
            skillUsedPerWave[i] = new protectedIntArray(6);
        }
        maxEnemyAttackPerWave = new protectedIntArray(Game.runtimeData.currentFloor.waves.Count);

        // Recomputes the total enemy HP per wave from floor data, which RestoreGame and
        // SetAntiCheatingData compare against damage taken.
        SetAcutalEnemyHPPerWave();

        Labyrinth.menuC.enabled = true;
        GUILibObject.currentGUILayer = 12;

        GUILib.startUsePureColorShader();
        GUILib.addPic(0.0f, 0.0f, 1f, 1f, null).gameObject.AddComponent<Animate_Color>().init(new Color[] {
            new Color(0.0f, 0.0f, 0.0f, 1f),
            new Color(0.0f, 0.0f, 0.0f, 0.0f)
        }, 2f, CurveMode.linear, 2f, AniEndAction.destroyGO);
        GUILib.endUseGUIShader();
        GUILibObject.DisableGUIButton();
        GUILibObject._enableGUIButtonCounter = -1;


        // Only a resume sets isRestoring. A fresh game also forces gameState back to 0.
        if (!Game.restoreOnResume) {
            gameState = 0;
            isRestoring = false;
        }
        else {
            isRestoring = true;
        }


        LabyrinthCamera.ResetPos();
        if (Game.runtimeData.gamePlayLoot != null) {
            Game.runtimeData.gamePlayLoot.Clear();
        }
        gameObjectDisableEachGameT.gameObject.SetActive(true);

        // A fresh game moves to the first wave and counts that move. A resume skips this and lets
        // RestoreGame settle the wave.
        if (!Game.restoreOnResume) {
            Game.getInstance().MoveToNextWave();
            waveMovedTime++;
        }
        // Per-session roots. End destroys the first of these, and EndAllSkills the second.
        gameObjectDestoryEachGameT = new GameObject().transform;
        skillEffectDestoryWhenDeactivateT = new GameObject().transform;

        Labyrinth.belowThisComboUseOtherComboMultiplier = 0;
        Labyrinth.comboMultiplierIfBelowCombo = 0.25f;
        (GameObject.Instantiate(Resources.Load("GameplayResources/MingAsset")) as GameObject).transform.parent = gameObjectDestoryEachGameT;
        Labyrinth.instance.MyStart();
        BattleText.instance.MyStart();

        
        // Only the first session starts the board from scratch. Later sessions reactivate what End
        // switched off.
        if (isFirstTime) {
            _InitFirstTime();
            isFirstTime = false;
        }
        else {
            _InitSecondTime();
        }

        // Control is disabled here and re-enabled as the first step of StartGame2, which runs
        // right after.
        DisableGameplayCameraControl();
        initedFirstPart = true;

        StartGame2();
    }
    /// <summary>
    /// Turns on gameplay, starts the labyrinth and terrain, then runs RestoreGame. A fresh game
    /// gets its first save here. Afterwards the board animation and at most one tutorial or script
    /// overlay are started, the earlier checks returning before the later ones. Any exception is
    /// logged and turned into STARTGAMEERROR.
    /// </summary>
    public static void StartGame2() {
        EnableGameplayCameraControl();

        Game.runtimeData.inGamePlay = true;
        DisableMenu();
        GUILibObject.guiCamera.enabled = true;
        try {
            Labyrinth.instance.StartGame();
            if (CameraMove.instance != null) {
                ((Dungeon150)MyTerrain.instance).MyStart(); CameraMove.instance.MyStart();
            }

            // For a fresh game RestoreGame returns at once after setting useNewEnemy.
            RestoreGame();
            AudioController.sfx.Play(Sound1.instance.gameStart);
            // A fresh game clears old save data, activates floor attributes, snapshots the team
            // and writes the first save with wave index -1.
            if (!isRestoring) { //settin up saving facility
                Game.SetGamePlayData(string.Empty,false);
                FloorAttributeController.Activate();
                // Must come before SaveGame, because SaveAntiCheatingData reads savedTeamData.
                InitAntiCheatingData();
                SaveGame(true);
                // Runs after the save so the flag string carries this save's hash and counter.
                // Game.restoreOnResume then turns on, so a later StartGame restores instead of
                // starting fresh.
                RemoveEnemyRoundToSave();
                Game.restoreOnResume = true;
                SkillInstance.enterBattleZoneEvent += CheckZeroCDAfterPuzzleAppeared;
            }
            // The board animation only plays in states 0 and 1. In state 0 it is told whether this
            // is a restore.
            if (gameState == 0) {
                CoroutineControl.instance.StartCoroutine(Puzzle.AniAppear(isRestoring));
            }
            else if (gameState == 1) {
                CoroutineControl.instance.StartCoroutine(Puzzle.AniAppear());
            }
            Debug.Log("Current enter start game in restore game play start script Current floor id is " + Game.runtimeData.currentFloor.floorId);

            // Fresh starts on these floor ids load TutorSuggestion1 and return, skipping every
            // script check below.
            List<int> floorIdList=new List<int>{6,7,9,10,12,13,15,16,18,19,21,22};
            if(floorIdList.Contains(Game.runtimeData.currentFloor.floorId) && !isRestoring){
                GameObject.Instantiate(Resources.Load("TutorSuggestion1"));
                CoroutineControl.instance.StartCoroutine(Tutorial.instance.showTutorial(0));
                return;
            }
            // In tutorial mode only phase 1 has an overlay here. Any other phase logs an error and
            // returns.
            if (Game.tutorialMode) {
                
                switch(TutorialController.currentStep){
                    case TutorialController.Step.PHASE1_GAMEPLAY: {
                        GameObject.Instantiate(Resources.Load("NewTutorial1"));
                        break;
                    }
                    default:
                        Watchdog.LogError("error: wrong tutorial phase for tutorial mode");
                        return;
                }
                
                CoroutineControl.instance.StartCoroutine(Tutorial.instance.showTutorial(0));
                return;
            }
            // The start script plays only in state 0 before any gem has been eaten, so resuming
            // after the first move does not replay it. There is no return, so the boss and end
            // check below still runs and may load another BossTutorial.
            if (Game.runtimeData.currentFloor.startScript.Length != 0 && gameState==0 && eatGemRound < 1) {
                GameObject.Instantiate(Resources.Load("BossTutorial"));
                ((BossTutorial)Tutorial.instance).Set(Game.runtimeData.currentFloor.startScript.Length, 0, Game.runtimeData.currentFloor.startScript, true);
                CoroutineControl.instance.StartCoroutine(Tutorial.instance.showTutorial(0));
                Tutorial.instance2 = Tutorial.instance; //so that the cheat detected description box don't destory it
            }
            // Boss lines come first, then end lines, and the two counts tell BossTutorial where
            // the split is. For example, 2 boss lines and 1 end line give a 3-entry array with the
            // split after entry 2.
            if (Game.runtimeData.currentFloor.bossScript.Length != 0 || Game.runtimeData.currentFloor.endScript.Length != 0) {
                string[] tmp = new string[Game.runtimeData.currentFloor.bossScript.Length + Game.runtimeData.currentFloor.endScript.Length];
                int tmp2 = 0;
                int tmp3;
                for (tmp3 = 0; tmp3 < Game.runtimeData.currentFloor.bossScript.Length; tmp3++) {
                    tmp[tmp2++] = Game.runtimeData.currentFloor.bossScript[tmp3];
                }
                for (tmp3 = 0; tmp3 < Game.runtimeData.currentFloor.endScript.Length; tmp3++) {
                    tmp[tmp2++] = Game.runtimeData.currentFloor.endScript[tmp3];
                }
                GameObject.Instantiate(Resources.Load("BossTutorial"));
                ((BossTutorial)Tutorial.instance).Set(Game.runtimeData.currentFloor.bossScript.Length, Game.runtimeData.currentFloor.endScript.Length, tmp);
                CoroutineControl.instance.StartCoroutine(Tutorial.instance.showTutorial(0));
                return;
            }

			// Special boss steps use fixed dialog keys. The first two arguments to Set divide the
			// list: for BOSS1, 5 + 2 covers all 7 keys.
			if (TutorialController.currentStep>=TutorialController.Step.PHASE_SPECIAL_BOSS1 &&
				TutorialController.currentStep <= TutorialController.Step.PHASE_SPECIAL_BOSS38){
				GameObject.Instantiate(Resources.Load("BossTutorial"));
				switch(TutorialController.currentStep){
					case TutorialController.Step.PHASE_SPECIAL_BOSS1:
						((BossTutorial)Tutorial.instance).Set(5, 2, new string[]{"DIALOG_95","DIALOG_96","DIALOG_97","DIALOG_98","DIALOG_99","DIALOG_100","DIALOG_101"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS2:
						((BossTutorial)Tutorial.instance).Set(3, 2, new string[]{"DIALOG_102","DIALOG_103","DIALOG_104","DIALOG_105","DIALOG_106"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS3:
						((BossTutorial)Tutorial.instance).Set(4, 3, new string[]{"DIALOG_107","DIALOG_108","DIALOG_109","DIALOG_110","DIALOG_111","DIALOG_112","DIALOG_113"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS4:
						((BossTutorial)Tutorial.instance).Set(3, 4, new string[]{"DIALOG_114","DIALOG_115","DIALOG_116","DIALOG_117","DIALOG_118","DIALOG_119","DIALOG_120"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS5:
						((BossTutorial)Tutorial.instance).Set(3, 2, new string[]{"DIALOG_121","DIALOG_122","DIALOG_123","DIALOG_124","DIALOG_125"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS6:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_191","DIALOG_192","DIALOG_193","DIALOG_194"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS7:
						((BossTutorial)Tutorial.instance).Set(3, 0, new string[]{"DIALOG_197","DIALOG_195","DIALOG_196"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS8:
						((BossTutorial)Tutorial.instance).Set(2, 0, new string[]{"DIALOG_198","DIALOG_199"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS9:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_208","DIALOG_209","DIALOG_206","DIALOG_207",},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS10:
						((BossTutorial)Tutorial.instance).Set(3, 0, new string[]{"DIALOG_213","DIALOG_214","DIALOG_215"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS11:
						((BossTutorial)Tutorial.instance).Set(3, 0, new string[]{"DIALOG_203","DIALOG_204","DIALOG_205"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS12:
						((BossTutorial)Tutorial.instance).Set(3, 0, new string[]{"DIALOG_200","DIALOG_201","DIALOG_202"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS13:
						((BossTutorial)Tutorial.instance).Set(3, 0, new string[]{"DIALOG_210","DIALOG_211","DIALOG_212"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS14:
						((BossTutorial)Tutorial.instance).Set(3, 0, new string[]{"DIALOG_225","DIALOG_226","DIALOG_227"},true);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS15:
						((BossTutorial)Tutorial.instance).Set(2, 0, new string[]{"DIALOG_228","DIALOG_212"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS16:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_229","DIALOG_230","DIALOG_249","DIALOG_231"},true);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS17:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_229","DIALOG_230","DIALOG_250","DIALOG_231"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS18:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_229","DIALOG_230","DIALOG_251","DIALOG_231"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS19:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_229","DIALOG_230","DIALOG_252","DIALOG_231"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS20:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_229","DIALOG_230","DIALOG_253","DIALOG_231"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS21:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_229","DIALOG_230","DIALOG_254","DIALOG_231"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS22:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_229","DIALOG_230","DIALOG_255","DIALOG_231"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS23:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_229","DIALOG_230","DIALOG_256","DIALOG_231"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS24:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_229","DIALOG_230","DIALOG_257","DIALOG_231"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS25:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_229","DIALOG_230","DIALOG_258","DIALOG_231"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS26:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_229","DIALOG_230","DIALOG_259","DIALOG_231"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS27:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_229","DIALOG_230","DIALOG_260","DIALOG_231"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS28:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_232","DIALOG_233","DIALOG_234","DIALOG_236"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS29:
						((BossTutorial)Tutorial.instance).Set(3, 0, new string[]{"DIALOG_234","DIALOG_109","DIALOG_201"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS30:
						((BossTutorial)Tutorial.instance).Set(3, 0, new string[]{"DIALOG_234","DIALOG_235","DIALOG_99"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS31:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_237","DIALOG_238","DIALOG_239","DIALOG_240"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS32:
						((BossTutorial)Tutorial.instance).Set(4, 0, new string[]{"DIALOG_247","DIALOG_248","DIALOG_238","DIALOG_240"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS33:
						((BossTutorial)Tutorial.instance).Set(3, 0, new string[]{"DIALOG_244","DIALOG_245","DIALOG_246"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS34:
						((BossTutorial)Tutorial.instance).Set(3, 0, new string[]{"DIALOG_242","DIALOG_243","DIALOG_109"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS35:
						((BossTutorial)Tutorial.instance).Set(3, 0, new string[]{"DIALOG_96","DIALOG_245","DIALOG_246"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS36:
						((BossTutorial)Tutorial.instance).Set(3, 0, new string[]{"DIALOG_197","DIALOG_195","DIALOG_196"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS37:
						((BossTutorial)Tutorial.instance).Set(1, 0, new string[]{"DIALOG_261"},false);
						break;
					case TutorialController.Step.PHASE_SPECIAL_BOSS38:
						((BossTutorial)Tutorial.instance).Set(3, 7, new string[]{"DIALOG_262","DIALOG_263","DIALOG_264","DIALOG_265","DIALOG_266","DIALOG_267","DIALOG_268","DIALOG_269","DIALOG_270","DIALOG_271"},false);
						break;	
				}
				
				CoroutineControl.instance.StartCoroutine(Tutorial.instance.showTutorial(0));
				return;
			}
			
			
        }
        catch (Exception e) {
            // Any failure during start is logged with its stack trace and then reset through
            // GamePlayError.
            Watchdog.LogError(e.ToString() + "\n" + e.StackTrace);
            GamePlayError(STARTGAMEERROR);
        }
    }

    /// <summary>
    /// First session only: starts the puzzle board.
    /// </summary>
    static void _InitFirstTime() {
        Puzzle.instance.MyStart();
    }

    /// <summary>
    /// Later sessions: turns back on the camera, money, item and HP objects that End switched off,
    /// and shows the 30 board gems again before enabling the board.
    /// </summary>
    static void _InitSecondTime() {
        LabyrinthCamera.myT.gameObject.active = true;
        Labyrinth.money_JText.gameObject.active = true;
        Labyrinth.itemAmount_JText.gameObject.active = true;
        Labyrinth.newHPBarT.gameObject.SetActive(true);
        for (int i = 0; i < 30; i++) {
            Puzzle.protectedInstance.puzzleGems[i].isHided = false;
        }
        Puzzle.instance.RandomiseAllElements();//Which means in the next time move gem function will not work.(because the rule is if once all gem has been randomised, it stop working)        
        Puzzle.enable();
    }

    /// <summary>
    /// Saves every team member except the last. The layout is a count, then per member: monster id,
    /// level, skill level, bonus, picture, skill count, and a skill id and cooldown pair for each
    /// skill. For example, 4 members without skills use 1 + 4 * 6 = 25 of the 100 slots.
    /// </summary>
    public static void SaveOverrideData() {
        int[] tmpArray = new int[100];
        int counter = 0;
        int lastCounter = 0;
        // The count excludes the last member, matching the loop below.
        tmpArray[counter++] = Labyrinth.LevelPlayerMonster.Count - 1;
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count - 1; i++) {
            tmpArray[counter++] = Labyrinth.LevelPlayerMonster[i].mData.mData.monsterId;
            tmpArray[counter++] = Labyrinth.LevelPlayerMonster[i].mData.mData.level;
            tmpArray[counter++] = Labyrinth.LevelPlayerMonster[i].mData.mData.skillLevel;
            tmpArray[counter++] = Labyrinth.LevelPlayerMonster[i].mData.mData.bonus;
            tmpArray[counter++] = Labyrinth.LevelPlayerMonster[i].mData.overridePic;
            if (Labyrinth.LevelPlayerMonster[i].overrideActiveSkills != null) {
                tmpArray[counter++] = Labyrinth.LevelPlayerMonster[i].overrideActiveSkills.Length;
                for (int j = 0; j < Labyrinth.LevelPlayerMonster[i].overrideActiveSkills.Length; j++) {
                    tmpArray[counter++] = Labyrinth.LevelPlayerMonster[i].overrideNormalSkills[j].skillId;
                    tmpArray[counter++] = Labyrinth.LevelPlayerMonster[i].overrideActiveSkillCD[j];
                }
            }
            else {
                tmpArray[counter++] = 0;
            }
        }
        // lastCounter only receives the value Lib.ToString returns through ref.
        Game.SetGamePlayOverrideData(Lib.ToString(tmpArray, counter, ref lastCounter),false);
    }


    /// <summary>
    /// Reads back the layout written by SaveOverrideData. A null or empty string returns early and
    /// leaves both ref arguments as they were. overridePic always gets 6 slots, but only the saved
    /// members' slots are filled.
    /// </summary>
    public static void LoadOverrideData(ref Card[] overrideTeamCardsExcludeHelper, ref int[] overridePic) {
        string str = Game.runtimeData.gamePlayOverrideData;
        // Nothing saved means nothing to override.
        if (str == null || str == string.Empty) {
            return;
        }
        int counter = 0;
        int[] tmpArray = Lib.ToIntArray(str, 100, ref counter);
        int currentIndex = 0;
        int numOfOverrideMonster;
        numOfOverrideMonster = tmpArray[currentIndex++];
        overrideTeamCardsExcludeHelper = new Card[numOfOverrideMonster];
        overridePic = new int[6];
        for (int i = 0; i < numOfOverrideMonster; i++) {
            // C# evaluates arguments left to right, so the Card constructor gets the four values
            // in saved order: id, level, skill level, bonus.
            overrideTeamCardsExcludeHelper[i] = new Card(tmpArray[currentIndex++], 
                    tmpArray[currentIndex++], tmpArray[currentIndex++], tmpArray[currentIndex++]);
            overridePic[i] = tmpArray[currentIndex++];
            int numOfOverrideSkill = tmpArray[currentIndex++];
            // Each override skill takes the member's level. A member without override skills is
            // still registered in OverrideMonsterData by id alone.
            if (numOfOverrideSkill != 0) {
                NormalSkill[] tmpNormalSkill = new NormalSkill[numOfOverrideSkill];
                int[] tmpCd = new int[numOfOverrideSkill];
                for (int j = 0; j < numOfOverrideSkill; j++) {
                    tmpNormalSkill[j] = new NormalSkill(tmpArray[currentIndex++]);
                    tmpNormalSkill[j].level = overrideTeamCardsExcludeHelper[i].level;
                    tmpCd[j] = tmpArray[currentIndex++];
                }
                OverrideMonsterData.Add(overrideTeamCardsExcludeHelper[i].monsterId,
                        tmpNormalSkill, tmpCd);
            }
            else {
                OverrideMonsterData.Add(overrideTeamCardsExcludeHelper[i].monsterId);
            }
        }
    }
    #endregion
    #endregion





    #region AntiCheat

    /// <summary>
    /// Indexed by wave and sized in StartGame to the floor's wave count. currentWaveIndex1 selects
    /// the wave being played.
    /// </summary>
    public static float[]
                    enemyDamageTakenPerWave,
                    minPlayerHPPerWave,
                    maxPlayerDamageToEnemyPerRoundPerWave;
    public static int[]
                    maxUserAttackSumPerWave,
    enemyAttackRoundPerWave,
    maxDamageTakenPerWave,
                    maxComboPerWave;
    public static int[] savedTeamData;

    /// <summary>
    /// Per-wave values updated at the end of each whole round by CheckAntiCheatDuringEndWholeRound.
    /// They are saved and loaded in full by the anti-cheating block.
    /// </summary>
    public static protectedIntArray sumEnemyHPPerWave;
    public static protectedIntArray sumEnemyAttackPerWave;
    public static protectedIntArray sumEnemyDefencePerWave;
    public static protectedIntArray sumEnemyCDPerWave;
    public static protectedIntArray sumMoveGemRoundPerWave;
    public static protectedIntArray sumOfEnemyInitSkillCDPerWave;
    public static protectedIntArray sumOfEnmeyBossSkillIDPerWave;
    public static protectedIntArray[] skillUsedPerWave;
    public static protectedIntArray maxEnemyAttackPerWave;

#pragma warning disable
    public static int playerDamageTakenCount = 0;
    public static int numOfTotalCombo;
    public static int totalEnemyInitHP = 0;
    public static int totalEnemyNum = 0;
    public static int[] activeAttackNumMax = new int[6];
    public static int[] InstantSkillDamage = new int[6];

    public static int maxComboMultiplier = 0;
    public static int maxNormalDamageDealByPlayerInt = 0;
    public static int minNormalDamageDealByPlayer = 200000011;
    public static int[] maxNormalDamageDealByPlayer = new int[6];
    public static int[] fullAttackCount = new int[6];
    public static int[] totalNormalDamageDealByPlayer = new int[6];
    public static int[] totalSkillDamageDealByPlayer = new int[6];
    public static int totalRecoverTime = 0;
    public static int maxWholeTeamDamageFor1Round = 0;
    public static int maxDamageFor1Round = 0;
    public static int maxDamageFor1Round_MemberIndex = 0;
    public static int maxWholeTeamDamageFor1Round_tmp = 0;
    public static int[] maxDamageFor1Round_tmp;
    public static int[] playerAttackTime = new int[6];
    public static int maxDamageToEnemy = 0;
    public static int minDamageToEnemy = 0;
    public static int totalDamageToEnemy = 0;
    public static int totalDamageCountToEnemy = 0;
    public static int maxComboCorrespondToMaxPlayerAttack = 0;

    /// <summary>
    /// Backing wrappers for the statistic properties. Most are created only in StartGame.
    /// </summary>
    public static OBDEZA.MFloatParam _maxAttackPerRoundDuringBossWave;
    public static OBDEZA.MFloatParam _maxAttackCurrentRoundDuringBossWave;
    public static OBDEZA.MIntParam _maxPlayerDamageToEnemyPerRound = new OBDEZA.MIntParam(0);
    public static OBDEZA.MIntParam _eatGemRound;
    public static OBDEZA.MIntParam _moveGemRound;
    public static OBDEZA.MIntParam _waveMovedTime;
    public static OBDEZA.MIntParam _retryTime;
    public static OBDEZA.MFloatParam _gameplayTime;
    public static OBDEZA.MIntParam _dieTime;
    public static OBDEZA.MFloatParam _startTime;
    public static OBDEZA.MIntParam _monsterAttackTime;
    public static OBDEZA.MFloatParam _minHP;
    public static OBDEZA.MIntParam _maxDamageTaken;
    public static OBDEZA.MIntParam _minDamageTaken;
    public static OBDEZA.MIntParam _totalDamageTaken;
    public static OBDEZA.MFloatParam _minRecoverHP;
    public static OBDEZA.MFloatParam _maxRecoverHP;
    public static OBDEZA.MFloatParam _totalRecoverHP;
    public static OBDEZA.MIntParam _maxCombo;
    public static OBDEZA.MIntParam _totalCombo;
    public static OBDEZA.MFloatParam _maxDamageCurrentRoundIncludeActive;
    public static OBDEZA.MIntParam _maxPlayerAttack;
    public static OBDEZA.MIntParam _timeRestored;

    /// <summary>
    /// Total enemy HP per wave, child enemies included, filled by SetAcutalEnemyHPPerWave.
    /// </summary>
    public static int[] acutalEnemyHPPerWave;

    /// <summary>
    /// These four wrappers are created at declaration and are not replaced by StartGame, so their
    /// values carry over between sessions.
    /// </summary>
    public static OBDEZA.MIntParam _waveIndex = new OBDEZA.MIntParam();
    public static OBDEZA.MIntParam _roundIndex = new OBDEZA.MIntParam();
    public static OBDEZA.MIntParam _process = new OBDEZA.MIntParam();
    public static OBDEZA.MIntParam _popCount = new OBDEZA.MIntParam(0);
    public static int part = 0;
    public static int round = 0;
    public static int count = 0;
    public static int[] _numOfStringLineMoveGem = new int[1];
    public static int[] _numOfEqualPointMoveGem = new int[1];
    #pragma warning restore

    #region numOfStraightLineMoveGem
    /// <summary>
    /// Each set allocates a new one-element array instead of writing into the old one, so a
    /// reference to the array taken earlier keeps the old value.
    /// </summary>
    public static int numOfStringLineMoveGem {
        get { return _numOfStringLineMoveGem[0]; }
        set {
            _numOfStringLineMoveGem = new int[1];
            _numOfStringLineMoveGem[0] = value;
        }
    }
    #endregion
    #region numOfEqualPointMoveGem
    public static int numOfEqualPointMoveGem {
        get { return _numOfEqualPointMoveGem[0]; }
        set {
            _numOfEqualPointMoveGem = new int[1];
            _numOfEqualPointMoveGem[0] = value;
        }
    }
    #endregion

    #endregion

    #region Restore

    public static int waveIndex {
        get { return _waveIndex.Value; }
        set { _waveIndex.Value = value; }
    }
    public static int roundIndex {
        get { return _roundIndex.Value; }
        set { _roundIndex.Value = value; }
    }
    public static int process {
        get { return _process.Value; }
        set { _process.Value = value; }
    }
    public static int popCount {
        get { return _popCount.Value; }
        set { _popCount.Value = value; }
    }

    /// <summary>
    /// Copies both move-gem counters to runtimeData.
    /// </summary>
    public static void CheckIsAutoMoveGem() {		
		Game.runtimeData.numOfStraightLineMoveGem = numOfStringLineMoveGem;
		Game.runtimeData.numOfEqualPointMoveGem = numOfEqualPointMoveGem;
	}
    /// <summary>
    /// Copies the session's statistics into Game.runtimeData for the result screen and reports. It
    /// returns early when no team snapshot exists, which is the case before InitAntiCheatingData or
    /// LoadAntiCheatingData has run.
    /// </summary>
    public static void SetAntiCheatingData() {
        if (savedTeamData == null) {
            return;
        }
		CheckIsAutoMoveGem();
        Game.runtimeData.eatGemRound = eatGemRound;
        Game.runtimeData.waveMovedTime = timeRestored == 0 ? waveMovedTime - 1 : protectedData.currentWaveIndex1 + 1; //using minus one is just convenient for formula. += 1 during the first restore.
        Game.runtimeData.SkillUsedTime = SkillUsedTime[0] + "," + SkillUsedTime[1] + "," + SkillUsedTime[2] + "," + SkillUsedTime[3] + "," + SkillUsedTime[4] + "," + SkillUsedTime[5];
        int i = 0;
        Game.runtimeData.retryTime = retryTime;
        Game.runtimeData.gameplayTime = gameplayTime;
        Game.runtimeData.numOfwave = Labyrinth.protectedData.totalBattleZone;
        Game.runtimeData.monsterNum = Labyrinth.LevelPlayerMonster.Count;
        Game.runtimeData.dieTime = dieTime;
        Game.runtimeData.monsterAttackTime = monsterAttackTime;
        // With no monster attack recorded, minHP is reported as max HP and minDamageTaken as 0,
        // instead of their large starting values.
        Game.runtimeData.minHP = monsterAttackTime > 0 ? (int)minHP : (int)PlayerData.mMaxHP;
        Game.runtimeData.maxHP = (int)PlayerData.mMaxHP;
        Game.runtimeData.maxDamageTaken = maxDamageTaken;
        Game.runtimeData.minDamageTaken = monsterAttackTime > 0 ? minDamageTaken : 0;
        Game.runtimeData.totalDamageTaken = totalDamageTaken;
        Game.runtimeData.maxCombo = maxCombo;
        Game.runtimeData.maxAttack = maxPlayerAttack;
        Game.runtimeData.gamePlayError = protectedData.errorCode;
        Game.runtimeData.restoreCount = timeRestored;
        // The float comparison window catches the untouched starting value 10000000 and reports it
        // as 0.
        Game.runtimeData.minRecoverHP = minRecoverHP > 9999999f && minRecoverHP < 10000001f ? 0 : (int)minRecoverHP;
        Game.runtimeData.maxRecoverHP = (int)maxRecoverHP;
        Game.runtimeData.totalRecoverHP = (int)totalRecoverHP;
        Game.runtimeData.maxAttackPerRoundDuringBossWave = (int)maxPlayerDamageToEnemyPerRoundPerWave[maxPlayerDamageToEnemyPerRoundPerWave.Length - 1];

        //card:
        string tmpString = string.Empty;
        // Builds one entry per team slot, each of 12 values joined by "|", entries separated by
        // ",". Members before the last are written first, then padding of all -1 up to six slots,
        // then the last member. For example, a team of 4 gives 3 members, 2 padding entries and
        // the last member.
        int teamCardSavedDataCounter = 1;
        for (int j = 0; j < Labyrinth.LevelPlayerMonster.Count - 1; j++) {
            tmpString += savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + ",";
        }
        for (int j = 0; j < 6 - Labyrinth.LevelPlayerMonster.Count; j++) {
            tmpString += "-1|-1|-1|-1|-1|-1|-1|-1|-1|-1|-1|-1,";
        }
        tmpString += savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++] + "|" + savedTeamData[teamCardSavedDataCounter++];
        Game.runtimeData.currentGamePlayTeamData = tmpString;

        // Damage per wave is reported as the wave's full enemy HP when it is within 10 of it. For
        // example, 4995 against 5000 is reported as 5000.
        int[] enemyDamageTakenPerWaveTmp = new int[enemyDamageTakenPerWave.Length];
        for (i = 0; i < enemyDamageTakenPerWave.Length; i++) {
            if (Mathf.Abs(acutalEnemyHPPerWave[i] - enemyDamageTakenPerWave[i]) < 10f) {
                enemyDamageTakenPerWaveTmp[i] = acutalEnemyHPPerWave[i];
            }
            else {
                enemyDamageTakenPerWaveTmp[i] = (int)enemyDamageTakenPerWave[i];
            }
        }
        // Each wave's max combo is reported one higher than tracked.
        int[] maxComboPerWaveTmp = new int[maxComboPerWave.Length];
        for (i = 0; i < maxComboPerWaveTmp.Length; i++) {
            maxComboPerWaveTmp[i] = maxComboPerWave[i] + 1;
        }
        Game.runtimeData.enemyAttackCountPerWave = enemyAttackRoundPerWave;
        Game.runtimeData.enemyDamageTakenPerWave = enemyDamageTakenPerWaveTmp;
        Game.runtimeData.maxDamageTakenPerWave = maxDamageTakenPerWave;
        Game.runtimeData.maxComboPerWave = maxComboPerWaveTmp;
        Game.runtimeData.minPlayerHPPerWave = minPlayerHPPerWave;
        Game.runtimeData.maxPlayerAttackPerWave = UtilLib.Parse(maxPlayerDamageToEnemyPerRoundPerWave);
        System.Text.StringBuilder tmpSB = new System.Text.StringBuilder(skillUsedPerWave.Length * 6 * 5);
        for (i = 0; i < skillUsedPerWave.Length; i++) {
            for (int j = 0; j < skillUsedPerWave[i].Length; j++) {
                tmpSB.Append(skillUsedPerWave[i][j]);
                if (j != skillUsedPerWave[i].Length - 1) {
                    tmpSB.Append('|');
                }
            }
            tmpSB.Append(',');
        }
        Game.runtimeData.playerAttackTimes = new int[6];
        Game.runtimeData.totalRecoverCount = totalRecoverTime;
        Array.Copy(fullAttackCount, Game.runtimeData.fullAttackCount, fullAttackCount.Length);
        Game.runtimeData.playerDamageTakenCount = playerDamageTakenCount;
        Array.Copy(totalNormalDamageDealByPlayer, Game.runtimeData.totalNormalDamageDealByPlayer, totalNormalDamageDealByPlayer.Length);
        Array.Copy(totalSkillDamageDealByPlayer, Game.runtimeData.totalSkillDamageDealByPlayer, totalSkillDamageDealByPlayer.Length);
        Game.runtimeData.InstantSkillDamage = InstantSkillDamage;
        Game.runtimeData.minNormalDamageDealByPlayer = minNormalDamageDealByPlayer == 200000011 ? 0 : minNormalDamageDealByPlayer;
        Array.Copy(maxNormalDamageDealByPlayer, Game.runtimeData.maxNormalDamageDealByPlayer, maxNormalDamageDealByPlayer.Length);
        Game.runtimeData.maxNormalDamageDealByPlayerInt = maxNormalDamageDealByPlayerInt;
        Game.runtimeData.totalEnemyNum = totalEnemyNum;
        Game.runtimeData.totalEnemyInitHP = totalEnemyInitHP;
        Game.runtimeData.numOfTotalCombo = numOfTotalCombo;
        Game.runtimeData.maxComboMultiplier = maxComboMultiplier;
        Array.Copy(activeAttackNumMax, Game.runtimeData.activeAttackNumMax, activeAttackNumMax.Length);
        Game.runtimeData.maxWholeTeamDamageFor1Round = maxWholeTeamDamageFor1Round;
        Game.runtimeData.maxDamageFor1Round = maxDamageFor1Round;
        Game.runtimeData.maxDamageFor1Round_MemberIndex = maxDamageFor1Round_MemberIndex;
        Game.runtimeData.cardCD = new int[6];
        // Cooldowns and attack counts are filled only for existing members; the other slots of the
        // fresh 6-slot arrays stay 0.
        for (i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
            Game.runtimeData.cardCD[i] = Labyrinth.LevelPlayerMonster[i].mData.totalActiveSkillRound;
            Game.runtimeData.playerAttackTimes[i] = playerAttackTime[i];
        }

        Game.runtimeData.playerHPWhenExitGameplay = (int)PlayerData.mCurrentHP;
        Game.runtimeData.totalDamageToEnemy = totalDamageToEnemy;
        Game.runtimeData.totalDamageCountToEnemy = totalDamageCountToEnemy;
        Game.runtimeData.minDamageToEnemy = minDamageToEnemy;
        if (minDamageToEnemy == 100000019) {
            minDamageToEnemy = 0;
        }
        Game.runtimeData.maxDamageToEnemy = maxDamageToEnemy;
    }
    /// <summary>
    /// Sums each wave's enemy HP plus any child enemy's HP. For example, enemies of 1000 and 1500
    /// HP, the second with a 500 HP child, give 3000.
    /// </summary>
    public static void SetAcutalEnemyHPPerWave() {
        int tmp = Game.runtimeData.currentFloor.waves.Count;
        acutalEnemyHPPerWave = new int[tmp];
        for (int i = 0; i < tmp; i++) {
            Enemy[] e = Game.runtimeData.currentFloor.waves[i].enemies.ToArray();
            for (int j = 0; j < e.Length; j++) {
                acutalEnemyHPPerWave[i] += e[j].HP;
                if (e[j].child != null) {
                    acutalEnemyHPPerWave[i] += e[j].child.HP;
                }
            }
        }
    }

    /// <summary>
    /// Writes, in order: the team snapshot, then each per-wave array in full, then skill use per
    /// wave, six values each, then totalCombo and maxPlayerDamageToEnemyPerRound.
    /// LoadAntiCheatingData reads the same order.
    /// </summary>
    public static void SaveAntiCheatingData(int[] saveArray, ref int saveArrayCounter) {
        int i;
        for (i = 0; i < savedTeamData.Length; i++) {
            saveArray[saveArrayCounter++] = savedTeamData[i];
        }
        for (i = 0; i < maxUserAttackSumPerWave.Length; i++) {
            saveArray[saveArrayCounter++] = maxUserAttackSumPerWave[i];
        }
        for (i = 0; i < sumEnemyHPPerWave.Length; i++) {
            saveArray[saveArrayCounter++] = sumEnemyHPPerWave[i];
        }
        for (i = 0; i < sumEnemyAttackPerWave.Length; i++) {
            saveArray[saveArrayCounter++] = sumEnemyAttackPerWave[i];
        }
        for (i = 0; i < sumEnemyDefencePerWave.Length; i++) {
            saveArray[saveArrayCounter++] = sumEnemyDefencePerWave[i];
        }
        for (i = 0; i < sumEnemyCDPerWave.Length; i++) {
            saveArray[saveArrayCounter++] = sumEnemyCDPerWave[i];
        }
        for (i = 0; i < sumMoveGemRoundPerWave.Length; i++) {
            saveArray[saveArrayCounter++] = sumMoveGemRoundPerWave[i];
        }
        for (i = 0; i < skillUsedPerWave.Length; i++) {
            for (int j = 0; j < skillUsedPerWave[i].Length; j++) {
                saveArray[saveArrayCounter++] = skillUsedPerWave[i][j];
            }
        }
        for (i = 0; i < maxEnemyAttackPerWave.Length; i++) {
            saveArray[saveArrayCounter++] = maxEnemyAttackPerWave[i];
        }
        for (i = 0; i < sumOfEnemyInitSkillCDPerWave.Length; i++) {
            saveArray[saveArrayCounter++] = sumOfEnemyInitSkillCDPerWave[i];
        }
        for (i = 0; i < sumOfEnmeyBossSkillIDPerWave.Length; i++) {
            saveArray[saveArrayCounter++] = sumOfEnmeyBossSkillIDPerWave[i];
        }
        saveArray[saveArrayCounter++] = totalCombo;
        saveArray[saveArrayCounter++] = maxPlayerDamageToEnemyPerRound;
    }

    /// <summary>
    /// Reads the block SaveAntiCheatingData wrote. Apart from the team snapshot, each array is
    /// filled up to the length StartGame gave it. The floor's wave count therefore has to match the
    /// one at save time for the later fields to line up.
    /// </summary>
    public static void LoadAntiCheatingData(int[] saveArray, ref int saveArrayCounter) {
        // The first value is the member count n. savedTeamData gets n * 12 + 1 slots with the
        // count first, as InitAntiCheatingData builds it; for example, n = 6 takes 73 values.
        savedTeamData = new int[saveArray[saveArrayCounter] * 12 + 1];
        savedTeamData[0] = saveArray[saveArrayCounter++];
        for (int i = 1; i < savedTeamData.Length; i++) {
            savedTeamData[i] = saveArray[saveArrayCounter++];
        }

        for (int i = 0; i < maxUserAttackSumPerWave.Length; i++) {
            maxUserAttackSumPerWave[i] = saveArray[saveArrayCounter++];
        }

        for (int i = 0; i < sumEnemyHPPerWave.Length; i++) {
            sumEnemyHPPerWave[i] = saveArray[saveArrayCounter++];
        }
        for (int i = 0; i < sumEnemyAttackPerWave.Length; i++) {
            sumEnemyAttackPerWave[i] = saveArray[saveArrayCounter++];
        }
        for (int i = 0; i < sumEnemyDefencePerWave.Length; i++) {
            sumEnemyDefencePerWave[i] = saveArray[saveArrayCounter++];
        }
        for (int i = 0; i < sumEnemyCDPerWave.Length; i++) {
            sumEnemyCDPerWave[i] = saveArray[saveArrayCounter++];
        }
        for (int i = 0; i < sumMoveGemRoundPerWave.Length; i++) {
            sumMoveGemRoundPerWave[i] = saveArray[saveArrayCounter++];
        }
        for (int i = 0; i < skillUsedPerWave.Length; i++) {
            for (int j = 0; j < skillUsedPerWave[i].Length; j++) {
                skillUsedPerWave[i][j] = saveArray[saveArrayCounter++];
            }
        }
        for (int i = 0; i < maxEnemyAttackPerWave.Length; i++) {
            maxEnemyAttackPerWave[i] = saveArray[saveArrayCounter++];
        }
        for (int i = 0; i < sumOfEnemyInitSkillCDPerWave.Length; i++) {
            sumOfEnemyInitSkillCDPerWave[i] = saveArray[saveArrayCounter++];
        }
        for (int i = 0; i < sumOfEnmeyBossSkillIDPerWave.Length; i++) {
            sumOfEnmeyBossSkillIDPerWave[i] = saveArray[saveArrayCounter++];
        }
        totalCombo = saveArray[saveArrayCounter++];
        maxPlayerDamageToEnemyPerRound = saveArray[saveArrayCounter++];
    }

    /// <summary>
    /// Updates the current wave's enemy sums at the end of a whole round. HP, attack, defense and
    /// CD keep the largest sum seen, the initial skill CD keeps the smallest nonzero sum, and the
    /// characteristic sum keeps its first nonzero value.
    /// </summary>
    public static void CheckAntiCheatDuringEndWholeRound() {
        int tmpInt = 0;
        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++) {
            tmpInt += (int)Labyrinth.BattleZoneEnemy[i].mData.mMaxHP;
        }
        // A zero slot is treated as unset, otherwise the larger sum wins. For example, 8000 in one
        // round and 9000 in a later one leave 9000.
        if (sumEnemyHPPerWave[protectedData.currentWaveIndex1] == 0 || sumEnemyHPPerWave[protectedData.currentWaveIndex1] < tmpInt) {
            sumEnemyHPPerWave[protectedData.currentWaveIndex1] = tmpInt;
        }

        tmpInt = 0;
        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++) {
            tmpInt += Labyrinth.BattleZoneEnemy[i].mData.mData.attack;
        }
        if (sumEnemyAttackPerWave[protectedData.currentWaveIndex1] == 0 || sumEnemyAttackPerWave[protectedData.currentWaveIndex1] < tmpInt) {
            sumEnemyAttackPerWave[protectedData.currentWaveIndex1] = tmpInt;
        }

        tmpInt = 0;
        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++) {
            tmpInt += Labyrinth.BattleZoneEnemy[i].mData.mData.defense;
        }
        if (sumEnemyDefencePerWave[protectedData.currentWaveIndex1] == 0 || sumEnemyDefencePerWave[protectedData.currentWaveIndex1] < tmpInt) {
            sumEnemyDefencePerWave[protectedData.currentWaveIndex1] = tmpInt;
        }

        tmpInt = 0;
        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++) {
            tmpInt += Labyrinth.BattleZoneEnemy[i].mData.mTotalReadyRound;
        }
        if (sumEnemyCDPerWave[protectedData.currentWaveIndex1] == 0 || sumEnemyCDPerWave[protectedData.currentWaveIndex1] < tmpInt) {
            sumEnemyCDPerWave[protectedData.currentWaveIndex1] = tmpInt;
        }

        tmpInt = 0;
        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++) {
            if (Labyrinth.BattleZoneEnemy[i].mData.mData.initAttackDuration > 0) {
                tmpInt += Labyrinth.BattleZoneEnemy[i].mData.mData.initAttackDuration;
            }
        }
        // Reversed comparison: a zero slot is replaced, and otherwise a smaller sum wins.
        if (sumOfEnemyInitSkillCDPerWave[protectedData.currentWaveIndex1] == 0 || sumOfEnemyInitSkillCDPerWave[protectedData.currentWaveIndex1] > tmpInt) {
            sumOfEnemyInitSkillCDPerWave[protectedData.currentWaveIndex1] = tmpInt;
        }

        tmpInt = 0;
        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++) {
            if (Labyrinth.BattleZoneEnemy[i].mData.mData.characteristic > 0) {
                tmpInt += (int)Labyrinth.BattleZoneEnemy[i].mData.mData.characteristic;
            }
        }
        // Set only while the slot is 0, so the first nonzero sum stays.
        if (sumOfEnmeyBossSkillIDPerWave[protectedData.currentWaveIndex1] == 0) {
            sumOfEnmeyBossSkillIDPerWave[protectedData.currentWaveIndex1] = tmpInt;
        }
    }

    /// <summary>
    /// Snapshots each member's data string as 12 integers after a leading member count, giving
    /// count * 12 + 1 values. A member whose string does not split into exactly 12 fields is stored
    /// as twelve -1 values.
    /// </summary>
    public static void InitAntiCheatingData() {
        int currentSavedDataIndex = 0;
        savedTeamData = new int[Labyrinth.LevelPlayerMonster.Count * 12 + 1];
        savedTeamData[currentSavedDataIndex++] = Labyrinth.LevelPlayerMonster.Count;
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
            string tmpString = Labyrinth.LevelPlayerMonster[i].mData.mData.ToStringData();
            string[] parsedString = tmpString.Split('|');
            if (parsedString.Length == 12) {
                for (int j = 0; j < parsedString.Length; j++) {
                    // int.TryParse writes 0 into the slot when a field does not parse.
                    int.TryParse(parsedString[j], out savedTeamData[currentSavedDataIndex++]);
                }
            }
            else {
                for (int j = 0; j < 12; j++) {
                    savedTeamData[currentSavedDataIndex++] = -1;
                }
            }
        }
    }

    /// <summary>
    /// Keeps the largest total team attack seen in the current wave.
    /// </summary>
    public static void SetMaxUserAttackSumPerWave() {
        int tmpInt = 0;
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
            tmpInt += Labyrinth.LevelPlayerMonster[i].mData.mData.attack;
        }
        if (tmpInt > maxUserAttackSumPerWave[protectedData.currentWaveIndex1]) {
            maxUserAttackSumPerWave[protectedData.currentWaveIndex1] = tmpInt;
        }
    }
    #endregion

}
