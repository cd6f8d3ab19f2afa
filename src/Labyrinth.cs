using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The battle: the team and its statuses, the enemies of the current zone, and the round after the
/// board has settled (team attack, heal, enemy countdowns and attacks, end of round, waves, victory
/// and game over). It lives in the GamePlay scene and builds the battle's HUD.
/// </summary>
public class Labyrinth : MonoBehaviour
{
	public static Labyrinth instance;
	public static DummyData protectedData { get { return ACManager.GetInstance().GetACData(); } }

	public static List<EnemyInstance> BattleZoneEnemy = new List<EnemyInstance>();
	public static List<PlayerMonsterInstance> LevelPlayerMonster = new List<PlayerMonsterInstance>();
	public static PlayerMonsterInstance playerLeader, playerHelper;
	public static PassiveSkill2 leaderPassiveSkill, helperPassiveSkill;

	public static PlayerStatus[] status = new PlayerStatus[20];
	public static PlayerStatus[] statusBad = new PlayerStatus[20];
	public static int statusCounter, statusBadCounter;

	public static bool delayPlayerAttack, isDuringBattlePhase, haveNextTeam, useSpBossEffect, usingFakeEnemy, usingFakeEnemyLastWave;
	public static int blockEndWholeRoundCounter, blockHealCounter, dieMonsterCount, belowThisComboUseOtherComboMultiplier, totalGotItem, totalGotMoney;
	public static float comboMultiplierIfBelowCombo = 0.25f, waitToPerformEnemyAttackTime, shadowAlpha = 0.6f;
	/// <summary>
	/// Runs 0 to 1 and back each second; looping flash overlays follow it.
	/// </summary>
	public static float flashFactor;

	// The HUD, built in Awake.
	public static JText playerHP_JText, money_JText, itemAmount_JText;
	public static GamePlayBar newHPBar;
	public static Transform newHPBarT;
	public static PlayerGetHealDisplay playerHealingDisplayHandler;
	static PlayerGetDamageDisplay playerDamageDisplayHandler;
	public static Behaviour menuC;
	/// <summary>
	/// Where each enemy slot of the wave stands (by monsterIndex): damage numbers start there.
	/// </summary>
	public static Transform[] enemyButtonT = new Transform[0];
	public static List<GameObject> itemArray = new List<GameObject>();
	public static List<Transform> newFaceVirtual3DObj = new List<Transform>(), oldFaceVirtual3DObj = new List<Transform>();

	public GameObject bossAlertPrefab, gameOverPrefab, explosionPrefab, hpBarPrefab;
	public PlayerMonsterInstance playerMonsterPrefab;
	/// <summary>
	/// Terrain prefabs by zone theme; a zone takes the one its id picks.
	/// </summary>
	public string[] terrainPrefabs;

	public Transform GameOverT;
	public int recoverDisplayTime;

	Transform hud, statusIconRoot;
	FlashPlan lowHPFlash;
	static EnemyInstance lockedEnemy;
	static Transform[] statusIconT = new Transform[20];
	float healPower;
	int attacksInFlight;
	bool duringEnemyRound;

	void Awake()
	{
		instance = this;
		EnemyInstance.mLab = this;
		hud = new GameObject("HUD").transform;
		hud.parent = transform;
		RestoreGameplay.gameObjectDisableEachGameT = hud;
		GUILibObject.currentGUILayer = (int)GUIDepthLayer.textLayer;
		playerHP_JText = Text(0.5f, 0.45f, "");
		money_JText = Text(0.93f, 0.07f, "0");
		itemAmount_JText = Text(0.93f, 0.11f, "0");
		playerHealingDisplayHandler = Text(0.5f, 0.42f, "").gameObject.AddComponent<PlayerGetHealDisplay>();
		playerDamageDisplayHandler = Text(0.5f, 0.42f, "").gameObject.AddComponent<PlayerGetDamageDisplay>();
		EnemyInstance.enemyDamageText = new JText[12];
		EnemyInstance.enemyDamageTextScaleAni = new AnimateEnemyDamage[12];
		for (int i = 0; i < 12; i++)
		{
			EnemyInstance.enemyDamageText[i] = Text(0, 0, "");
			EnemyInstance.enemyDamageText[i].myR.enabled = false;
			EnemyInstance.enemyDamageTextScaleAni[i] = EnemyInstance.enemyDamageText[i].gameObject.AddComponent<AnimateEnemyDamage>();
		}
		newHPBar = ((GameObject)Instantiate(hpBarPrefab)).GetComponent<GamePlayBar>();
		newHPBarT = newHPBar.transform;
		newHPBarT.parent = hud;
		newHPBarT.position = new Vector3(GUILibObject.width / 2, -0.44f * GUILibObject.height, GUILib.getLayerZPos(GUIDepthLayer.textLayer));
		GUILib.addButton(0.86f, 0.01f, 0.12f, 0.05f, null, null, (System.Action)CallMenuFunction, null);
		GUILibObject.tmpT.parent = hud;
		GUILibObject.tmpGO.layer = 8;
		GUILibObject.tmpGO.AddComponent<GUI_Button>();
		menuC = GUILibObject.tmpGO.GetComponent<Button>();
		GUILib.addPic(0, 0, 1, 0.44444f, null, null);
		GUILibObject.tmpT.parent = hud;
		lowHPFlash = GUILibObject.tmpGO.AddComponent<FlashPlan>().Init(new Color(1f, 0f, 0f, 0f));
		statusIconRoot = new GameObject("StatusIcons").transform;
		statusIconRoot.parent = hud;
		statusIconRoot.position = new Vector3(0.05f * GUILibObject.width, -0.02f * GUILibObject.height, GUILib.getLayerZPos(GUIDepthLayer.textLayer));
		enabled = false;
	}

	JText Text(float x, float y, string text)
	{
		GUILib.addJText(x, y, 1, text, 0.03f);
		GUILibObject.tmpJText.myT.parent = hud;
		return GUILibObject.tmpJText;
	}

	void Update()
	{
		flashFactor = Mathf.PingPong(Time.time, 1f);
	}

	/// <summary>
	/// Per game, before the board is set up: clears what the last battle left.
	/// </summary>
	public void MyStart()
	{
		enabled = true;
		Reset();
		DestroyAllEnemy();
		totalGotMoney = totalGotItem = dieMonsterCount = 0;
		blockEndWholeRoundCounter = blockHealCounter = 0;
		waitToPerformEnemyAttackTime = -1;
		isDuringBattlePhase = false;
		// RestoreGameplay.RestoreGame decides whether the saved enemies come back.
		RestoreGameplay.useNewEnemy = false;
		haveNextTeam = false;
		lockedEnemy = null;
		recoverDisplayTime = 0;
		attacksInFlight = 0;
		duringEnemyRound = false;
		GameOverT = null;
		money_JText.text = "0";
		itemAmount_JText.text = "0";
	}

	/// <summary>
	/// Drops the team's statuses and passives, for a new game or a team rebuilt mid-battle.
	/// </summary>
	public static void Reset()
	{
		statusCounter = statusBadCounter = 0;
		leaderPassiveSkill = helperPassiveSkill = null;
		playerLeader = playerHelper = null;
		delayPlayerAttack = false;
		PassiveSkill2.deActivatePassiveSkillCounter = 0;
	}

	/// <summary>
	/// Called once the board is built: sets up the zones, terrain and team, then walks into the first
	/// zone (or, on a restore, enters the saved one).
	/// </summary>
	public void StartGame()
	{
		// The number of zones; the index is the wave's (0 the first) until the team sets out for it, and from then on
		// counts the zone from 1, as the progress, the terrain, the camera and the restore read it.
		protectedData.totalBattleZone = Game.runtimeData.currentFloor.waves.Count;
		protectedData.currentBattleZoneIndex = Game.runtimeData.currentWaveIndex;
		ActiveSkill.InitActiveSkill();
		if (MyTerrain.instance == null)
		{
			string terrain = Game.runtimeData.currentFloor.stage.scene == Stage.Scene.DUNGEON ? "Terrain/Dungeon150"
				: terrainPrefabs[Mathf.Abs(Game.runtimeData.currentZone.zoneId) % terrainPrefabs.Length];
			GameObject go = (GameObject)Instantiate(Resources.Load(terrain));
			go.transform.parent = RestoreGameplay.gameObjectDestoryEachGameT;
			go.GetComponent<MyTerrain>().Create();
		}
		Card[] cards = null;
		int[] pic = null;
		if (RestoreGameplay.isRestoring)
			RestoreGameplay.LoadOverrideData(ref cards, ref pic);
		else
			Game.SetGamePlayOverrideData(string.Empty, false);
		ReadyPlayer(cards, pic);
		StartCoroutine(FirstZone());
	}

	IEnumerator FirstZone()
	{
		// StartGame2 restores and saves after this call; the zone is chosen once that is done.
		yield return null;
		if (RestoreGameplay.gameState == 1)
			StartCoroutine(Victory());
		else if (RestoreGameplay.gameState == 2)
			StartCoroutine(GameOver());
		else if (!RestoreGameplay.useNewEnemy && RestoreGameplay.tmpEnemyInfo != null && RestoreGameplay.tmpEnemyInfo.Length > 0)
			EnterBattleZone(false);
		else
			MoveToNextZone();
	}

	void MoveToNextZone()
	{
		protectedData.currentBattleZoneIndex = Game.runtimeData.currentWaveIndex + 1;
		if (MyTerrain.instance != null)
			MyTerrain.instance.MoveToNextPoint();
		else
			EnterBattleZone(true);
	}

	#region Team

	/// <summary>
	/// Builds the team from the cards (the current team when null) and the selected helper, with
	/// each member's active skill, then starts the leader's and helper's passives.
	/// </summary>
	public void ReadyPlayer(Card[] cards, int[] overridePic)
	{
		if (cards == null)
			cards = ((IEnumerable<Card>)Game.runtimeData.user.currentTeam.cards.Values).ToArray();
		Card helper = Game.runtimeData.currentSelectedHelper != null ? Game.runtimeData.currentSelectedHelper.helperCard : null;
		PlayerData playerData = new PlayerData(cards, helper, overridePic);
		// The members of a team being replaced are still on screen, though no longer listed.
		List<PlayerMonsterInstance> oldTeam = FindObjectsOfType(typeof(PlayerMonsterInstance)).Cast<PlayerMonsterInstance>().OrderBy(pm => pm.arrayIndex).ToList();
		LevelPlayerMonster.Clear();
		List<PlayerMonsterData> members = playerData.mTeamMember.Where(m => m != null).ToList();
		if (playerData.mTeamHelper != null)
			members.Add(playerData.mTeamHelper);
		for (int i = 0; i < members.Count; i++)
		{
			PlayerMonsterInstance pm = (PlayerMonsterInstance)Instantiate(playerMonsterPrefab);
			pm.transform.parent = RestoreGameplay.gameObjectDestoryEachGameT;
			pm.Init(members[i], i, members[i] == playerData.mTeamHelper ? 5 : i);
			LevelPlayerMonster.Add(pm);
		}
		// A team swapped in during the battle rises into the places of the old one, which sinks away
		// (a fused team appears through its own effect instead).
		if (overridePic == null && oldTeam.Count > 0)
			for (int i = 0; i < Mathf.Max(oldTeam.Count, LevelPlayerMonster.Count); i++)
			{
				Transform oldFace = i < oldTeam.Count ? oldTeam[i].myT : null, newFace = i < LevelPlayerMonster.Count ? LevelPlayerMonster[i].myT : null;
				Vector3 place = (newFace ?? oldFace).position;
				oldFaceVirtual3DObj.Add(oldFace);
				newFaceVirtual3DObj.Add(newFace);
				new ChangeTeamAnimation(oldFace, newFace, place - new Vector3(0, 0.8f, 0), place + new Vector3(0, 0, 20), 0.1f * i);
			}
		playerLeader = LevelPlayerMonster.Count > 0 && playerData.mTeamMember[0] != null ? LevelPlayerMonster[0] : null;
		playerHelper = playerData.mTeamHelper != null ? LevelPlayerMonster[LevelPlayerMonster.Count - 1] : null;
		PlayerData.InitMaxHP();
		PlayerMonsterData.InitActiveSkill2Lv();
		leaderPassiveSkill = MakePassive(playerLeader);
		helperPassiveSkill = MakePassive(playerHelper);
		PassiveSkill2.ConflictHandler.ActivatePassiveSkill(leaderPassiveSkill, helperPassiveSkill, playerLeader, playerHelper);
		PlayerData.ReInitMaxHP();
	}

	static PassiveSkill2 MakePassive(PlayerMonsterInstance pm)
	{
		if (pm == null || pm.mData.mPassiveSkill == null)
			return null;
		int id = pm.mData.mPassiveSkill.skillId;
		if (id < 0 || id >= PassiveSkill2.initPassiveSkill.Length)
		{
			RestoreGameplay.protectedData.errorCode |= RestoreGameplay.PASSIVESKILL_OUTOFRANGE_EERROR;
			return null;
		}
		PassiveSkill2 skill = PassiveSkill2.initPassiveSkill[id]();
		if (skill != null)
			skill.skillId = id;
		return skill;
	}

	/// <summary>
	/// Adds a player status and starts it; isNew shows its icon springing in (a restored status
	/// appears quietly).
	/// </summary>
	public void AddStatus(object newStatus, bool isNew)
	{
		PlayerStatus s = (PlayerStatus)newStatus;
		if (s == null)
			return;
		if (statusCounter == status.Length)
			RemoveStatusAt(0);
		status[statusCounter] = s;
		Icon icon = Icon.Create(statusIconRoot, s.iconIndex, IconAnchor.MiddleCenter).SetPresetScale(IconPresetScaleType.GAMEPLAY_PLAYER_STATUS);
		statusIconT[statusCounter] = icon.transform;
		statusCounter++;
		LayOutStatusIcons();
		if (isNew)
			new AnimateScaleOnce_Spring().Init(icon.transform, 10, 10, 1, 0.5f, AniEndAction.doNothing, AniLib.OneScale);
		s.Activate();
	}

	void RemoveStatusAt(int i)
	{
		status[i].DeActivate();
		if (statusIconT[i] != null)
			Destroy(statusIconT[i].gameObject);
		for (int j = i; j < statusCounter - 1; j++)
		{
			status[j] = status[j + 1];
			statusIconT[j] = statusIconT[j + 1];
		}
		statusCounter--;
		status[statusCounter] = null;
		statusIconT[statusCounter] = null;
		LayOutStatusIcons();
	}

	void LayOutStatusIcons()
	{
		for (int i = 0; i < statusCounter; i++)
			if (statusIconT[i] != null)
				statusIconT[i].localPosition = new Vector3(i * 0.12f, 0, 0);
	}

	/// <summary>
	/// Ends every player status; with removeIcons the icons go too.
	/// </summary>
	public static void DeActivateAllStatus(bool removeIcons)
	{
		for (int i = 0; i < statusCounter; i++)
		{
			status[i].DeActivate();
			if (removeIcons && statusIconT[i] != null)
				Destroy(statusIconT[i].gameObject);
		}
		for (int i = 0; i < statusBadCounter; i++)
			statusBad[i].DeActivate();
		statusCounter = statusBadCounter = 0;
	}

	public static Transform GetStatusIconT(AddXBaseOnEnemyKillPlayerStatus s)
	{
		for (int i = 0; i < statusCounter; i++)
			if (status[i] == s)
				return statusIconT[i];
		return null;
	}

	/// <summary>
	/// The multi-player race hides the status icons at the top left while its bars are shown there.
	/// </summary>
	public void DeActivateTopLeftIcons(GameplayMultiPlayController controller)
	{
		statusIconRoot.gameObject.SetActive(false);
	}

	public void ActivateTopLeftIcons(GameplayMultiPlayController controller)
	{
		statusIconRoot.gameObject.SetActive(true);
	}

	#endregion

	#region Player HP

	/// <summary>
	/// Changes the team's HP by magnitude (negative for damage) through the HP skills, then shows
	/// it; 0 only refreshes the display, for example after the maximum changed.
	/// </summary>
	public void ApplyEffectToPlayer(float magnitude, bool forceHeal = false)
	{
		if (magnitude != 0)
			magnitude = SkillInstance.AlterPlayerHPEvent(magnitude, forceHeal);
		PlayerData.mCurrentHP = Mathf.Clamp(PlayerData.mCurrentHP + magnitude, 0, PlayerData.mMaxHP);
		if (PlayerData.mCurrentHP < RestoreGameplay.minHP)
			RestoreGameplay.minHP = PlayerData.mCurrentHP;
		int wave = protectedData.currentWaveIndex1;
		if (wave >= 0 && (RestoreGameplay.minPlayerHPPerWave[wave] == 0 || PlayerData.mCurrentHP < RestoreGameplay.minPlayerHPPerWave[wave]))
			RestoreGameplay.minPlayerHPPerWave[wave] = PlayerData.mCurrentHP;
		playerHP_JText.text = (int)PlayerData.mCurrentHP + "/" + (int)PlayerData.mMaxHP;
		float t = PlayerData.mCurrentHP / PlayerData.mMaxHP;
		newHPBar.ChangeTo(t > 0 && t < 0.01f ? 0.01f : t, 0.4f);
		if (t < 0.2f && t > 0)
			lowHPFlash.Play();
		else
			lowHPFlash.Stop();
		CalculateDisplayKiller();
	}

	/// <summary>
	/// A heal reaching the team (a heart ball landing); blocked heals do nothing unless forced.
	/// </summary>
	public void HealPlayer(int amount, bool forceHeal)
	{
		if (amount <= 0 || (blockHealCounter > 0 && !forceHeal))
			return;
		RestoreGameplay.totalRecoverTime++;
		RestoreGameplay.totalRecoverHP += amount;
		if (amount > RestoreGameplay.maxRecoverHP)
			RestoreGameplay.maxRecoverHP = amount;
		if (amount < RestoreGameplay.minRecoverHP)
			RestoreGameplay.minRecoverHP = amount;
		ApplyEffectToPlayer(amount, forceHeal);
	}

	#endregion

	#region Eating gems

	/// <summary>
	/// One combo of the board: powers up the members of its element (hearts heal the team). A combo
	/// of at least the element's full-attack amount makes those members attack every enemy.
	/// countCombo is false for the second half of a combo that a skill split in two.
	/// </summary>
	public void EatGem(int numEaten, int numEatenLv2, int element, Vector3 pos, bool fullCharge, float percent, float additionalPercentToMagnitude, bool countCombo)
	{
		EatGem2(numEaten, numEatenLv2, element, pos, fullCharge, percent, additionalPercentToMagnitude, element, null);
		if (countCombo)
			RestoreGameplay.eatGemRound++;
	}

	/// <summary>
	/// Like EatGem for gems that also count as another element; originalElement is the gems' own
	/// element, and the members listed in excludeMembers take no power from it.
	/// </summary>
	public void EatGem2(int numEaten, int numEatenLv2, int element, Vector3 pos, bool fullCharge, float percent, float additionalPercentToMagnitude, int originalElement, List<int> excludeMembers)
	{
		SkillInstance.EatGemEvent(numEaten, numEatenLv2, element, pos, fullCharge, ref percent, ref additionalPercentToMagnitude, originalElement);
		if (percent <= 0 && additionalPercentToMagnitude <= 0)
			return;
		// Each gem past three adds a quarter; level-2 gems add the board's level-2 factor each.
		float magnitude = (1 + (numEaten - 3) * 0.25f + numEatenLv2 * Puzzle.protectedData.lv2GemComboFactor) * percent + additionalPercentToMagnitude;
		if (element == Element.HEART)
		{
			float heal = PlayerData.mFinalHeal * magnitude;
			healPower += heal;
			playerHealingDisplayHandler.GetHeal(heal);
			return;
		}
		if (fullCharge)
			protectedData.fullCharge[element] = true;
		for (int i = 0; i < LevelPlayerMonster.Count; i++)
		{
			PlayerMonsterInstance pm = LevelPlayerMonster[i];
			if (pm.mData.mElement != element || (excludeMembers != null && excludeMembers.Contains(i)))
				continue;
			float power = pm.mData.mAttack * magnitude;
			pm.mData.mAimPower += power;
			if (fullCharge)
				RestoreGameplay.fullAttackCount[i]++;
			BriviriaParticleBank.instance.GetMagicBall(element).InitChargePlayer(pm.myT.position, pos, power, pm);
		}
	}

	#endregion

	#region Player attack

	/// <summary>
	/// Called when the board has settled: the combo multiplier, the attack skills, the heal, then
	/// every powered member attacks.
	/// </summary>
	public IEnumerator PlayerRound()
	{
		// The last charge balls land first.
		yield return new WaitForSeconds(0.4f);
		int combo = Puzzle.protectedData.comboTextCounter + Puzzle.instance.additionalCombo;
		float comboMultiplier = combo < belowThisComboUseOtherComboMultiplier ? comboMultiplierIfBelowCombo : Puzzle.protectedData.comboDamageMultiplier;
		float multiplier = 1 + Mathf.Max(combo - 1, 0) * comboMultiplier;
		UpdateComboRecords(combo, multiplier);
		float comboHeal = healPower * Mathf.Max(combo - 1, 0) * Puzzle.protectedData.comboHeartMultiplier;
		healPower += comboHeal;
		if (comboHeal > 0)
			playerHealingDisplayHandler.GetHeal(comboHeal);
		for (int i = 0; i < LevelPlayerMonster.Count; i++)
		{
			PlayerMonsterData d = LevelPlayerMonster[i].mData;
			if (d.mAimPower > 0.1f)
			{
				d.mAimPower *= multiplier;
				if (d.alterPlayerAttackEvent != null)
				{
					float attack = d.mAimPower;
					d.alterPlayerAttackEvent(ref attack, LevelPlayerMonster[i]);
					d.mAimPower = attack;
				}
				LevelPlayerMonster[i].JumpDigital();
			}
		}
		delayPlayerAttack = false;
		SkillInstance.PerformPlayerAttackEvent();
		if (delayPlayerAttack)
			yield return new WaitForSeconds(0.6f);
		if (healPower > 0)
		{
			BriviriaParticleBank.instance.GetMagicBall(Element.HEART).InitEatHeart(newHPBarT.position, Puzzle.instance.transform.position, healPower);
			healPower = 0;
			recoverDisplayTime++;
			StartCoroutine(playerHealingDisplayHandler._EndDisplay(0.5f));
		}
		int wave = protectedData.currentWaveIndex1;
		for (int i = 0; i < LevelPlayerMonster.Count; i++)
		{
			PlayerMonsterInstance pm = LevelPlayerMonster[i];
			if (pm.mData.mAimPower <= 0.1f)
				continue;
			int element = pm.mData.mElement;
			bool all = protectedData.fullCharge[element] || protectedData.isVirtualFullCharge[element] || protectedData.forceAttackAllEnemy == 1;
			foreach (EnemyInstance e in all ? AliveEnemies().ToList() : Target(pm.mData.mAimPower, pm))
				LaunchAttack(pm, e, pm.mData.mAimPower);
			RestoreGameplay.playerAttackTime[pm.arrayIndex]++;
			if (pm.mData.mAimPower > RestoreGameplay.maxPlayerAttack)
			{
				RestoreGameplay.maxPlayerAttack = (int)pm.mData.mAimPower;
				RestoreGameplay.maxComboCorrespondToMaxPlayerAttack = combo;
			}
			pm.mData.mAimPower = 0;
			pm.ResetPower();
			yield return new WaitForSeconds(0.1f);
		}
		while (attacksInFlight > 0 || blockEndWholeRoundCounter > 0)
			yield return null;
		if (wave >= 0 && RestoreGameplay.maxDamageCurrentRound > RestoreGameplay.maxPlayerDamageToEnemyPerRoundPerWave[wave])
			RestoreGameplay.maxPlayerDamageToEnemyPerRoundPerWave[wave] = RestoreGameplay.maxDamageCurrentRound;
		if (RestoreGameplay.maxWholeTeamDamageFor1Round_tmp > RestoreGameplay.maxWholeTeamDamageFor1Round)
			RestoreGameplay.maxWholeTeamDamageFor1Round = RestoreGameplay.maxWholeTeamDamageFor1Round_tmp;
		// An enemy with a second form that fell in the round rises in it now.
		List<EnemyInstance> evolving = BattleZoneEnemy.Where(e => e.isDead && e.mData.haveEvolution).ToList();
		foreach (EnemyInstance e in evolving)
			e.EvolveDuringPuzzleEnd();
		if (evolving.Count > 0)
			yield return new WaitForSeconds(3.3f);
		float delay = 0;
		SkillInstance.FinishDamageEnemyEvent(ref delay);
		if (delay > 0)
			yield return new WaitForSeconds(delay);
		while (blockEndWholeRoundCounter > 0)
			yield return null;
		// A move that clears the zone still counts toward the skills' cooldowns.
		if (IsAllEnemyDead())
		{
			foreach (PlayerMonsterInstance pm in LevelPlayerMonster)
				pm.UpdateRound();
			yield return StartCoroutine(EndBattleZone());
		}
		else
			yield return StartCoroutine(EnemyRound());
	}

	void UpdateComboRecords(int combo, float multiplier)
	{
		RestoreGameplay.totalCombo += combo;
		RestoreGameplay.numOfTotalCombo += combo;
		if (combo > RestoreGameplay.maxCombo)
			RestoreGameplay.maxCombo = combo;
		if ((int)(multiplier * 100) > RestoreGameplay.maxComboMultiplier)
			RestoreGameplay.maxComboMultiplier = (int)(multiplier * 100);
		int wave = protectedData.currentWaveIndex1;
		if (wave >= 0 && combo > RestoreGameplay.maxComboPerWave[wave])
			RestoreGameplay.maxComboPerWave[wave] = combo;
	}

	static IEnumerable<EnemyInstance> AliveEnemies()
	{
		return BattleZoneEnemy.Where(e => !e.isDead && !e.hided && !e.waitingToDie && e.mData.mCurrentHP > 0);
	}

	/// <summary>
	/// A single attack goes to the enemy the player locked; otherwise to the first enemy its element
	/// beats, then any other, skipping enemies that earlier attacks of the round are predicted to kill.
	/// </summary>
	IEnumerable<EnemyInstance> Target(float damage, PlayerMonsterInstance pm)
	{
		List<EnemyInstance> alive = AliveEnemies().ToList();
		if (alive.Count == 0)
			return alive;
		if (lockedEnemy != null && alive.Contains(lockedEnemy))
			return new[] { lockedEnemy };
		EnemyInstance target = alive.Where(e => e.predictHP > 0).OrderBy(e => Element.IsBetterThan(pm.mData.mElement, e.mData.mElement) ? 0 : 1).FirstOrDefault() ?? alive[0];
		DoSingleAttackPredit(Element.CountElementEffectDamage(damage, pm.mData.mElement, target.mData.mElement) - target.mData.mDefence, target);
		return new[] { target };
	}

	void LaunchAttack(PlayerMonsterInstance pm, EnemyInstance e, float power)
	{
		attacksInFlight++;
		BriviriaParticleBank.instance.GetMagicBall(pm.mData.mElement).InitPlayerAttackEnemy(e.GetFace().position, pm.myT.position, power, pm.mData.mElement, e, pm, true, false, false, 4);
	}

	/// <summary>
	/// A team member's ball landing: the enemy takes the hit, and its death is checked once the
	/// damage number has shown.
	/// </summary>
	public void MagicBallHit(MagicBall ball)
	{
		attacksInFlight--;
		EnemyInstance e = ball.aimEnemy;
		if (e == null || e.isDead)
			return;
		e.Hurt(ball.mPower, ball.mElement, ball.fromMonster, ball.considerDefence, null, true, ball.ignoreElement, ball.canZero, true, ball._attackType);
		e.Flash();
		CheckDie(e);
	}

	/// <summary>
	/// During a puzzle round the end of the round waits for each death check.
	/// </summary>
	static void CheckDie(EnemyInstance e)
	{
		if (Puzzle.duringPuzzleRound)
			blockEndWholeRoundCounter++;
		e.StartCoroutine(e.CheckDie(0.3f));
	}

	/// <summary>
	/// An enemy's ball landing on another enemy (an enemy turned against its own side).
	/// </summary>
	public void MagicBallHitEnemyAttackEnemy(MagicBall ball)
	{
		EnemyInstance e = ball.aimEnemy;
		if (e == null || e.isDead)
			return;
		e.Hurt(ball.mPower, ball.mElement, ball.fromMonster, ball.considerDefence, null, false, ball.ignoreElement, ball.canZero, true, ball._attackType);
		CheckDie(e);
	}

	/// <summary>
	/// Damages every enemy still standing at once (a skill's area damage).
	/// </summary>
	public void DamageAllEnemy(float damage, int element, PlayerMonsterInstance attacker, bool considerDefence, bool canZero, bool ignoreElement)
	{
		foreach (EnemyInstance e in AliveEnemies().ToList())
		{
			e.Hurt(damage, element, attacker, considerDefence, null, true, ignoreElement, canZero);
			CheckDie(e);
		}
	}

	/// <summary>
	/// Lowers the enemy's predicted HP by an attack on its way (negative for a heal).
	/// </summary>
	public static void DoSingleAttackPredit(float damage, EnemyInstance enemy)
	{
		enemy.predictHP -= Mathf.Max(damage, damage < 0 ? damage : 1);
	}

	/// <summary>
	/// Picks, for an enemy with a second element, the one the attacker hurts more.
	/// </summary>
	public int GetLargerDamageElement(EnemyInstance enemy, PlayerMonsterInstance attacker, float damage, int element, bool canZero, bool ignoreDefence, bool ignoreElement, int attackType)
	{
		int primary = enemy.mData.primaryElement, secondary = enemy.mData.secondaryElement;
		if (ignoreElement)
			return primary;
		return Element.CountElementEffectDamage(damage, element, secondary) > Element.CountElementEffectDamage(damage, element, primary) ? secondary : primary;
	}

	/// <summary>
	/// Aims the team at this enemy until it dies or is tapped again.
	/// </summary>
	public static void LockTarget(EnemyInstance enemy)
	{
		lockedEnemy = lockedEnemy == enemy ? null : enemy;
	}

	public static void UnlockTarget(EnemyInstance enemy)
	{
		if (lockedEnemy == enemy)
			lockedEnemy = null;
	}

	public static void UnlockAllTarget()
	{
		lockedEnemy = null;
	}

	#endregion

	#region Enemies

	/// <summary>
	/// Arrival at a zone: its enemies appear (new from the wave, or as saved), and the zone's skills
	/// start. moved is true when the team walked here.
	/// </summary>
	public void EnterBattleZone(bool moved)
	{
		bool restore = !RestoreGameplay.useNewEnemy && RestoreGameplay.tmpEnemyInfo != null && RestoreGameplay.tmpEnemyInfo.Length > 0;
		DestroyAllEnemy();
		protectedData.currentWaveIndex1 = Game.runtimeData.currentWaveIndex;
		protectedData.currentBattleZoneIndex = Game.runtimeData.currentWaveIndex + 1;
		List<Enemy> enemies = Game.runtimeData.currentWave.enemies;
		float[] xs = EnemyData.GetEnemyXPosS();
		enemyButtonT = new Transform[enemies.Count];
		if (restore)
		{
			foreach (TmpEnemyInfo info in RestoreGameplay.tmpEnemyInfo)
				RestoreEnemy(info, enemies[info.monsterIndex]);
			// The attributes of the wave's fallen enemies still act on the others.
			for (int i = 0; i < enemies.Count; i++)
				if (enemies[i].characteristic != Enemy.Characteristic.None && !haveThisIndexAlive(i))
					EnemyAttribute.initEnemyAttribute[(int)enemies[i].characteristic]().ActivateForOther();
		}
		else
		{
			for (int i = 0; i < enemies.Count; i++)
				SpawnEnemy(i, enemies[i], xs[i] / GUILibObject.width);
		}
		RestoreGameplay.tmpEnemyInfo = null;
		RestoreGameplay.useNewEnemy = true;
		RestoreGameplay.isRestoring = false;
		if (!restore)
		{
			RestoreGameplay.totalEnemyNum += enemies.Count;
			RestoreGameplay.totalEnemyInitHP += enemies.Sum(e => e.HP);
		}
		RestoreGameplay.SetMaxUserAttackSumPerWave();
		if (protectedData.currentBattleZoneIndex == protectedData.totalBattleZone && !restore)
			Instantiate(bossAlertPrefab);
		isDuringBattlePhase = true;
		SkillInstance.EnterBattleZoneEvent();
		SkillInstance.EnemyAppearedEvent(1f);
		SkillInstance.ActivateSkillAfterEnemyAppearEvent();
		CalculateDisplayKiller();
		Puzzle.instance.StartRound();
	}

	EnemyInstance NewEnemy(int index, Enemy enemy, float x)
	{
		EnemyInstance e = new GameObject("Enemy" + index).AddComponent<EnemyInstance>();
		e.FirstInit();
		EnemyData data = new EnemyData(index, enemy, e);
		e.x = x;
		e.normalisedWidth = data.width;
		e.normalisedHeight = data.height * GUILibObject.widthToHeight;
		e.width = data.width * GUILibObject.width;
		e.height = data.height * GUILibObject.width;
		// Enemies stand on a line above the team's row, which closes the top part of the screen.
		e.y = 0.3f - e.normalisedHeight;
		e.centerX = x + data.width / 2;
		e.centerY = e.y + e.normalisedHeight / 2;
		float w = 0, h = 0;
		Transform face = DrawGUIEnemy(enemy.monsterId, ref w, ref h, 1f);
		face.position = new Vector3(e.centerX * GUILibObject.width, -e.centerY * GUILibObject.height, GUILib.getLayerZPos(GUIDepthLayer.monsterFace));
		face.gameObject.AddComponent<BoxCollider>();
		Button button = face.gameObject.AddComponent<Button>();
		button.onTap = () => LockTarget(e);
		// Held, the face tells the enemy's name, element, defence and attribute.
		button.enableLongTap = true;
		button.onLongTap = () => EnemyAttributeDescription.Display(e);
		e.ReInit(data, face, x);
		e.predictHP = data.mCurrentHP;
		data.primaryElement = data.mElement;
		enemyButtonT[index] = face;
		BattleZoneEnemy.Add(e);
		return e;
	}

	void SpawnEnemy(int index, Enemy enemy, float x)
	{
		EnemyInstance e = NewEnemy(index, enemy, x);
		e.mData.enemyAttribute = EnemyAttribute.initEnemyAttribute[(int)enemy.characteristic]();
		if (e.mData.enemyAttribute != null)
			e.mData.enemyAttribute.Activate(e);
		// An enemy that stays after defeat carries the trait saying so (the first in the table).
		if (enemy.remainAfterDefeat)
		{
			e.trait = EnemyTrait.initEnemyTrait[0]();
			e.trait.id = 0;
			e.trait.Activate(e);
		}
		e.AppearFromTransparent(1f);
		e.StartCoroutine(EndAppear(e));
	}

	static IEnumerator EndAppear(EnemyInstance e)
	{
		yield return new WaitForSeconds(1f);
		e.EndAppear();
	}

	void RestoreEnemy(TmpEnemyInfo info, Enemy enemy)
	{
		EnemyInstance e = NewEnemy(info.monsterIndex, enemy, info.startX);
		e.evolved = info.evolved;
		if (info.evolved == 1 && enemy.child != null)
		{
			e.mData.InitNonDisplayData(enemy.child);
			e.mData.haveEvolution = false;
		}
		e.RestoreAdditionalHPBar(info.numHPBarLeft);
		e.mData.mCurrentHP = info.currentHP;
		e.predictHP = info.currentHP;
		e.mData.mReadyRound = info.readyRound;
		e.enemyHPBar.ChangeToInstantly(e.mData.GetHPRatio());
		e.UpdateRoundDisplay();
		// Extra HP bars start their enemy's attribute themselves.
		if (e.mData.enemyAttribute == null)
		{
			e.mData.enemyAttribute = EnemyAttribute.initEnemyAttribute[(int)e.mData.mData.characteristic]();
			if (e.mData.enemyAttribute != null)
				e.mData.enemyAttribute.Activate(e);
		}
		if (e.mData.enemyAttribute != null)
			e.mData.enemyAttribute.Load(info.enemyAttribute);
		if (info.enemyTrait != null)
		{
			e.trait = EnemyTrait.initEnemyTrait[info.enemyTrait[0]]();
			e.trait.Load(info.enemyTrait, e);
		}
		foreach (EnemyStatus s in info.enemyStatus)
			e.AddStatus(s);
		e.EndAppear();
	}

	public void DestroyAllEnemy()
	{
		foreach (EnemyInstance e in BattleZoneEnemy)
		{
			if (e == null)
				continue;
			e.DestroyIcon();
			if (e.monsterFaceT != null)
				Destroy(e.monsterFaceT.gameObject);
			Destroy(e.gameObject);
		}
		BattleZoneEnemy.Clear();
		lockedEnemy = null;
	}

	public static bool IsAllEnemyDead()
	{
		return BattleZoneEnemy.All(e => (e.isDead || e.mData.mCurrentHP <= 0 && !e.cannotDie) && !e.mData.haveEvolution);
	}

	/// <summary>
	/// Whether any enemy other than this one is still in the fight.
	/// </summary>
	public static bool HaveEnemyLeft(EnemyInstance enemy)
	{
		return BattleZoneEnemy.Any(e => e != enemy && !e.isDead && e.mData.mCurrentHP > 0);
	}

	public static bool haveThisIndexAlive(int originalIndex)
	{
		return BattleZoneEnemy.Any(e => e.mData.monsterIndex == originalIndex && !e.isDead);
	}

	public static int GetBattleZoneEnemyIndexFromOriginalIndex(int originalIndex)
	{
		return BattleZoneEnemy.FindIndex(e => e.mData.monsterIndex == originalIndex);
	}

	/// <summary>
	/// Marks the enemies whose next attack would kill the team (the killer icon), or only this one.
	/// </summary>
	public static void CalculateDisplayKiller(EnemyInstance only = null)
	{
		foreach (EnemyInstance e in BattleZoneEnemy)
		{
			if (e == null || only != null && e != only || e.isDead)
				continue;
			float damage = -(e.overrideDamage >= 0 ? e.overrideDamage : e.mData.mAttack);
			SkillInstance.AlterToPlayerDamageEvent(ref damage, e, e.mData.mElement, true, true);
			if (-damage >= PlayerData.mCurrentHP)
				e.DisplayKiller();
			else if (e.killerIconT != null)
			{
				e.killerAni.End();
				Destroy(e.killerIconT.gameObject);
			}
		}
	}

	public void UnDisplayAttackHint()
	{
		foreach (EnemyInstance e in BattleZoneEnemy)
			e.UnDisplayAttackHint();
	}

	/// <summary>
	/// The enemy's second form takes its place with full HP and a new countdown.
	/// </summary>
	public void Evolve(EnemyInstance enemy)
	{
		Enemy child = enemy.mData.mData.child;
		if (child != null)
			enemy.mData.InitNonDisplayData(child);
		enemy.mData.mReadyRound = enemy.mData.mTotalReadyRound;
		enemy.mData.mCurrentHP = enemy.mData.mMaxHP;
		enemy.predictHP = enemy.mData.mMaxHP + 1;
		enemy.isDead = enemy.waitingToDie = false;
		enemy.enemyHPBar.ChangeToInstantly(1f);
		enemy.UpdateRoundDisplay();
		enemy.mData.enemyAttribute = EnemyAttribute.initEnemyAttribute[(int)enemy.mData.mData.characteristic]();
		if (enemy.mData.enemyAttribute != null)
			enemy.mData.enemyAttribute.Activate(enemy);
		EnemyInstance.haveEvolveThisUpdate = false;
		SkillInstance.AfterEvolveEvent();
		CalculateDisplayKiller();
	}

	/// <summary>
	/// The enemy has faded out: it leaves the zone (unless it stays after defeat).
	/// </summary>
	public void EnemyDie(EnemyInstance enemy, bool removeFace)
	{
		UnlockTarget(enemy);
		money_JText.text = totalGotMoney.ToString();
		if (removeFace && !enemy.willNotDisappearAfterDead && enemy.monsterFaceT != null)
			enemy.monsterFaceT.gameObject.SetActive(false);
	}

	/// <summary>
	/// Drops the enemy's loot where it stood: a card or an item is counted in the corner (and kept
	/// for the result), coins go to the coins.
	/// </summary>
	public IEnumerator DropItem(EnemyInstance enemy)
	{
		yield return new WaitForSeconds(0.5f);
		Loot loot = enemy.mData.mData.lootItem;
		if (loot != null && (loot.type == Loot.Type.MONSTER || loot.type == Loot.Type.ITEM))
		{
			GameObject item = new GameObject("Loot");
			item.transform.parent = RestoreGameplay.gameObjectDestoryEachGameT;
			item.transform.position = enemy.GetFace().position;
			itemArray.Add(item);
			Game.runtimeData.gamePlayLoot.Add(loot);
			totalGotItem++;
			itemAmount_JText.text = totalGotItem.ToString();
		}
		else
		{
			totalGotMoney += enemy.mData.mTreasureMoney;
			money_JText.text = totalGotMoney.ToString();
		}
	}

	public Object GetSmallEffect(int index, bool onGround, bool big)
	{
		return BriviriaParticleBank.instance.smallEffect[index % BriviriaParticleBank.instance.smallEffect.Length];
	}

	public Object GetMiddleEffect(int index, bool onGround)
	{
		return BriviriaParticleBank.instance.middleEffect[index % BriviriaParticleBank.instance.middleEffect.Length];
	}

	/// <summary>
	/// A flat picture of the monster: width and height come back in world units.
	/// </summary>
	public static Transform DrawGUIEnemy(int monsterId, ref float width, ref float height, float scale)
	{
		Monster monster = new Monster(monsterId);
		width = monster.width * EnemyData.ONE_PORTION_SIZE * GUILibObject.width * scale;
		height = monster.height * EnemyData.ONE_PORTION_SIZE * GUILibObject.width * scale;
		Material material = new Material(ShaderLib.monsterFlashShader);
		material.mainTexture = Resources.Load("MonsterPic/" + monsterId) as Texture2D;
		GameObject go = CreateRect.Create(width, height, material);
		go.name = "Monster" + monsterId;
		go.transform.parent = RestoreGameplay.gameObjectDestoryEachGameT;
		return go.transform;
	}

	/// <summary>
	/// The monster's picture standing in the 3D scene with its shadow under it, at x (0 to 1).
	/// </summary>
	public static Transform Draw3DEnemyWithShadow(int monsterId, float x)
	{
		float w = 0, h = 0;
		Transform t = DrawGUIEnemy(monsterId, ref w, ref h, 1f);
		t.position = new Vector3(x * GUILibObject.width, 0, 0);
		Material shadow = new Material(MaterialLib.shadowMatWithColor);
		GameObject s = CreateRect.Create(w, w * 0.25f, shadow);
		s.transform.parent = t;
		s.transform.localPosition = new Vector3(0, -h / 2, 0.1f);
		return t;
	}

	#endregion

	#region Enemy round

	IEnumerator EnemyRound()
	{
		duringEnemyRound = true;
		SkillInstance.StartProcessEnemyRoundEvent();
		waitToPerformEnemyAttackTime = -1;
		SkillInstance.PerformEnemyAttackEvent();
		if (waitToPerformEnemyAttackTime > 0)
			yield return new WaitForSeconds(waitToPerformEnemyAttackTime);
		foreach (EnemyInstance e in BattleZoneEnemy.ToList())
		{
			if (e.isDead || e.hided)
				continue;
			e.UpdateRound();
			while (attacksInFlight > 0)
				yield return null;
		}
		// The damage number counts the enemies' attacks of the round together, then rises.
		duringEnemyRound = false;
		playerDamageDisplayHandler.EndAllDamage();
		SkillInstance.AfterEnemyAttackEvent();
		yield return StartCoroutine(EndWholeRound());
	}

	/// <summary>
	/// The enemy's countdown reached 0: the attack skills may change, split or cancel it, then it
	/// flies at the team.
	/// </summary>
	public void EnemyAttack(EnemyInstance enemy)
	{
		StartCoroutine(EnemyAttackRoutine(enemy));
	}

	IEnumerator EnemyAttackRoutine(EnemyInstance enemy)
	{
		attacksInFlight++;
		bool stillAttack = true;
		float after = 0, before = 0, overrideDamage = enemy.overrideDamage;
		SkillInstance.SeparateEnemyAttackEvent(enemy, ref stillAttack, ref after, ref overrideDamage, ref before);
		if (before > 0)
			yield return new WaitForSeconds(before);
		if (stillAttack)
			EnemyStartAttack(enemy, overrideDamage);
		yield return new WaitForSeconds(0.5f + after);
		enemy.EndAttack();
		attacksInFlight--;
	}

	public void EnemyStartAttack(EnemyInstance enemy)
	{
		EnemyStartAttack(enemy, enemy.overrideDamage);
	}

	void EnemyStartAttack(EnemyInstance enemy, float overrideDamage)
	{
		RestoreGameplay.monsterAttackTime++;
		int wave = protectedData.currentWaveIndex1;
		if (wave >= 0)
			RestoreGameplay.enemyAttackRoundPerWave[wave]++;
		if (enemy.GetEnemyAttackEffect() != null)
			enemy.GetEnemyAttackEffect().Play(enemy.GetFace().position);
		attacksInFlight++;
		MagicBall ball = BriviriaParticleBank.instance.GetMagicBall(enemy.mData.mElement);
		// A ball from the middle of the screen takes the left arc.
		ball.leftOrRight = 1;
		ball.InitAttackPlayer(newHPBarT.position, enemy.GetFace().position, overrideDamage >= 0 ? overrideDamage : enemy.mData.mAttack, enemy.mData.mElement, enemy);
	}

	/// <summary>
	/// An enemy's ball reaching the team: the damage skills and defence change it, a parry may
	/// stop it, then the team loses HP.
	/// </summary>
	public void MagicBallHitOnPlayer(MagicBall ball)
	{
		attacksInFlight--;
		EnemyInstance enemy = ball.attackingEnemy;
		float damage = -ball.mPower;
		SkillInstance.AlterToPlayerDamageEvent(ref damage, enemy, enemy != null ? enemy.mData.mElement : 0, true);
		if (PlayerData.parryRate > 0 && Random.value < PlayerData.parryRate)
			damage = 0;
		int taken = (int)-damage;
		RestoreGameplay.totalDamageTaken += taken;
		RestoreGameplay.playerDamageTakenCount++;
		if (taken > RestoreGameplay.maxDamageTaken)
			RestoreGameplay.maxDamageTaken = taken;
		if (taken < RestoreGameplay.minDamageTaken)
			RestoreGameplay.minDamageTaken = taken;
		int wave = protectedData.currentWaveIndex1;
		if (wave >= 0 && taken > RestoreGameplay.maxDamageTakenPerWave[wave])
			RestoreGameplay.maxDamageTakenPerWave[wave] = taken;
		if (wave >= 0 && taken > RestoreGameplay.maxEnemyAttackPerWave[wave])
			RestoreGameplay.maxEnemyAttackPerWave[wave] = taken;
		playerDamageDisplayHandler.GainDamage(-taken);
		if (!duringEnemyRound)
			playerDamageDisplayHandler.EndAllDamage();
		LabyrinthCamera.Shake();
		ApplyEffectToPlayer(damage);
	}

	IEnumerator EndWholeRound()
	{
		SkillInstance.BeforeEndWholeRoundEvent();
		for (int i = statusCounter - 1; i >= 0; i--)
		{
			status[i].turnLeft--;
			if (status[i].turnLeft <= 0 || status[i].forceEndStatus)
				RemoveStatusAt(i);
		}
		foreach (EnemyInstance e in BattleZoneEnemy)
			e.UpdateStatusDuringEndRound();
		if (protectedData.currentWaveIndex1 >= 0)
			RestoreGameplay.CheckAntiCheatDuringEndWholeRound();
		while (blockEndWholeRoundCounter > 0)
			yield return null;
		for (int i = 0; i < LevelPlayerMonster.Count; i++)
			LevelPlayerMonster[i].UpdateRound();
		SkillInstance.EndWholeRoundEvent();
		EndRoundState();
		if (PlayerData.mCurrentHP <= 0)
		{
			yield return StartCoroutine(GameOver());
			yield break;
		}
		if (IsAllEnemyDead())
		{
			yield return StartCoroutine(EndBattleZone());
			yield break;
		}
		RestoreGameplay.SaveGame();
		Puzzle.instance.StartRound();
	}

	void EndRoundState()
	{
		isDuringBattlePhase = true;
		Puzzle.duringPuzzleRound = false;
		RestoreGameplay.maxDamageCurrentRound = 0;
		RestoreGameplay.maxDamageCurrentRoundIncludeActive = 0;
		RestoreGameplay.maxWholeTeamDamageFor1Round_tmp = 0;
		for (int i = 0; i < Element.NUM_ELEMENT; i++)
		{
			protectedData.fullCharge[i] = false;
			protectedData.isVirtualFullCharge[i] = false;
		}
		foreach (EnemyInstance e in BattleZoneEnemy)
		{
			e.EnterNewRound();
			e.predictHP = e.mData.mCurrentHP;
		}
	}

	#endregion

	#region Waves and the end

	/// <summary>
	/// Every enemy of the zone is down: the next wave, or victory after the last one.
	/// </summary>
	public IEnumerator EndBattleZone()
	{
		EndRoundState();
		bool skip = false;
		SkillInstance.EndBattleZoneEvent(ref skip);
		if (skip)
			yield break;
		isDuringBattlePhase = false;
		yield return new WaitForSeconds(1.5f);
		if (protectedData.currentBattleZoneIndex >= protectedData.totalBattleZone)
		{
			yield return StartCoroutine(Victory());
			yield break;
		}
		DestroyAllEnemy();
		Game.getInstance().MoveToNextWave();
		RestoreGameplay.waveMovedTime++;
		RestoreGameplay.SaveGame();
		MoveToNextZone();
	}

	public IEnumerator Victory()
	{
		bool skip = false;
		SkillInstance.VictoryEvent(ref skip);
		if (skip)
			yield break;
		RestoreGameplay.gameState = 1;
		RestoreGameplay.SaveGame();
		ExplosionEffect explosion = ((GameObject)Instantiate(explosionPrefab)).GetComponent<ExplosionEffect>();
		explosion.Init(3);
		explosion.Display();
		CoroutineControl.instance.StartCoroutine(RestoreGameplay.End(1f, true));
	}

	/// <summary>
	/// The team's HP ran out: the game-over board shows and the battle ends as a defeat.
	/// </summary>
	IEnumerator GameOver()
	{
		RestoreGameplay.dieTime++;
		SkillInstance.GameOverEvent();
		while (Puzzle.blockGameOverAniCounter > 0)
			yield return null;
		if (FloorAttribute.blockForceGameOver)
			yield break;
		GameOverT = ((GameObject)Instantiate(gameOverPrefab)).transform;
		GameOverT.parent = RestoreGameplay.gameObjectDestoryEachGameT;
		CoroutineControl.instance.StartCoroutine(RestoreGameplay.End(2f, false));
	}

	/// <summary>
	/// The battle's menu button: continue, or give up the floor.
	/// </summary>
	public static void CallMenuFunction()
	{
		RestoreGameplay.EnableMenu();
		DialogBuilder db = new DialogBuilder();
		db.SetTitle(Locale.t("GAMEPLAY_MENU"));
		db.AddButton(Locale.t("LABEL_CONTINUE"), () => RestoreGameplay.DisableMenu(), false, true, 500, false, 0, false, false);
		db.AddButton(Locale.t("LABEL_GIVE_UP"), () => RestoreGameplay.End(false, true), false, true, 500, false, 0, false, false);
		db.Show(true);
	}

	#endregion
}
