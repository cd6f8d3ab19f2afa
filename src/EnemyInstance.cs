/*
 * Drives one on-screen enemy in battle: its HP bar, damage numbers, hit effects, status icons,
 * boss and killer icons, death, evolution and revival. FirstInit builds the enemy's text, HP bar
 * and status-icon objects once, and ReInit then binds an EnemyData to a face transform. Hurt
 * applies element, skill and defence rules and hands off to Hurt2, which records statistics,
 * animates the damage text and lowers HP. At zero HP the enemy only waits to die; the Die
 * coroutines or outside callers later run Die(), which picks between losing one of several HP
 * bars, evolving, a temporary death or a real death with loot. Static fields such as the damage
 * text pool, the slow-motion flag and the die-sound block are shared by every enemy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class EnemyInstance : MonoBehaviour
{
	/// <summary>
	/// Seconds (1.7) used as the wait before a re-shown monster appears and as the fade and
	/// input-block time when one HP bar is knocked out.
	/// </summary>
	private const float fadeOutTime = 1700f/1000f;	//when play monster die anim, fade1//

	/// <summary>
	/// -1 marks a normal enemy; any other value makes DisplayBossIcon return without showing an
	/// icon.
	/// </summary>
	public int fakeEnemyIndex = -1;
	public bool willNotDisappearAfterDead = false;

	/// <summary>
	/// Predicted HP after pending attacks; Heal and RebirthFromTmpDie set it to one above current
	/// or max HP.
	/// </summary>
	public float predictHP;

	public VoidDelegateEI dieEvent;

	public bool hided;
	public EnemyTrait trait;

	public int evolved;

	/// <summary>
	/// Damage number pool shared by all enemies; Hurt2 takes the entry at enemyDamageTextCounter
	/// and advances the counter, wrapping to 0 at the end of the array.
	/// </summary>
	public static JText[] enemyDamageText;
	/// <summary>
	/// Parallel to enemyDamageText by index; used only when the shown and the real damage differ.
	/// </summary>
	public static AnimateEnemyDamage[] enemyDamageTextScaleAni;
	public static int enemyDamageTextCounter = 0;

	public bool canDropItem = true;

	public bool isInstantKill;

	public static bool blockPlayMonsterDieSound = false;

	/// <summary>
	/// Five rows of six, each row a different order of 1 to 6, read in sequence by Hurt2 to choose
	/// the side and height band of each damage number.
	/// </summary>
	private static int[] randomHurtPosArray = new int[]{
		5, 4, 1, 3, 6, 2,
		2, 3, 1, 6, 4, 5,
		3, 4, 2, 6, 5, 1,
		1, 6, 2, 3, 5, 4,
		6, 1, 3, 2, 4, 5
	};
	/// <summary>
	/// Read modulo 30, so the index stays inside the table even though the counter runs up to 31
	/// before it is reset to 0.
	/// </summary>
	public int randomHurtPosArrayCounter;

	/// <summary>
	/// Static, so after one enemy starts evolving, Die() skips evolution for every other enemy
	/// until ResetData clears the flag.
	/// </summary>
	public static bool haveEvolveThisUpdate = false;

	public EnemyData mData;
	public EnemyData mData2;	//enemy template logical data//

	/// <summary>
	/// Colours for the hit flash: fully opaque white and white at 0.1 alpha.
	/// </summary>
	private static Color[] flashBackColorList = {
		new Color(1f, 1f, 1f, 1f),
		new Color(1f, 1f, 1f, 100f/1000f),
	};
	public static Labyrinth mLab;

	private Color mColor;
	private Animate_Color mFlashHander;

	public Renderer myR;
	public JText rd_JText;
	public JText roundLeft_JText;
	[HideInInspector]
	public Transform monsterFaceT;

	//for IEvolveFunction that want to show grass mon etc. , but some mon's trap decoration should not be shown//
	public int randomEffect;
	public bool getMoney;

	public bool cannotDie;
	public float tmpDieAlpha;

	/// <summary>
	/// Static guard so the final-kill slow motion starts only once until ResetData clears it.
	/// </summary>
	public static bool slowed = false;

	private float scale;
	private bool scaleBig;

	private Animate_Vibrate vibrateHandler;
	public bool _firstHit = true;

	public bool isDead;

	public int blockStatusCounter;

	/// <summary>
	/// One timestamp per element index, which limits hit effects to one per element every 0.18
	/// seconds; element must therefore lie in 0 to 5.
	/// </summary>
	public float[] createEffectTime = new float[6];

	/// <summary>
	/// -1 is the default value that ResetData restores.
	/// </summary>
	public float overrideDamage = -1;

	private EnemyAttackEffect enemyAttackEffect;

	private JText healText;
	private float lastHealTextTime;
	private float lastHealValue;

	public float disappearFactor = 1;

	public Transform myT;
	/// <summary>
	/// Starting acceleration of a knocked-out HP bar in MoveHPBar: left on x and up on y.
	/// </summary>
	private Vector3 oriAcceleration = new Vector3(-0.05f*4, 0.042f, 0);
	private Transform deletingHPBarT;
	private Vector3 currentVelocity;
	private Vector3 acceleration;
	private float timePassed;

	public float damageTextXRandDis1;
	public float damageTextXRandDis2;

	public Transform killerIconT;

	public Transform bossIconT;
	public Ani killerAni;
	public IconIndex lastBossIconUsed = IconIndex.NONE;
	public bool enableDisplayBossIconAnimation;
	public bool fadeInBossIcon;
	public float fadeOutValue = 1;
	public Transform oldBossIconForAni;
	public Renderer bossIconR;

	public Vector3 hpBarMiddlePos;
	public GamePlayBar enemyHPBar;
	public GamePlayBar[] additionalHPBar;

	public bool waitingToDie;

	public float x;
	public float y;
	public float yRelateToWidth;
	public float centerX;
	public float centerY;
	public float centerYRelateToWidth;
	/// <summary>
	/// Fraction of screen height used for the HP bar, heal text and attack hint heights; the y
	/// positions are taken as negative multiples of it.
	/// </summary>
	public static float HPBarY = 0.11f;
	public float width;
	public float height;
	public float normalisedWidth;
	public float normalisedHeight;
	public float normalisedHeightRelateToWidth;
	public Vector3 guiPos;

	private GameObject attackHintGO;
	private Transform attackHintT;
	private static Vector3 tmpV3;

	Transform _readyTextT;
	Transform _turnLeftTextT;

	public GameObject shadowGO;

	public bool haveChangeElementStatus = false;
	public bool haveFreezeStatus = false;

	/// <summary>
	/// Up to four active statuses, kept packed at the front; myStatusCounter counts the used slots,
	/// and icon, text and effect arrays share the same index.
	/// </summary>
	public EnemyStatus[] myStatus = new EnemyStatus[4];
	public int myStatusCounter = 0;
	private Transform[] myStatusIconT = new Transform[4];
	private GameObject[] myStatusIconGO = new GameObject[4];
	public Transform[] additionalIconEffectT = new Transform[4];
	/// <summary>
	/// Static, so the offsets of attached status effects are shared between all enemy instances.
	/// </summary>
	public static Vector3[] additionalEffectOffset = new Vector3[4];
	private Icon[] myStatusIconKIcon = new Icon[4];
	private Vector3[] myStatusIconOriPos = new Vector3[4];
	private JText[] myStatusTurnLeftText;

	/// <summary>
	/// Lets AddRoundNonRepeat raise the ready round at most once per round; UpdateRound and
	/// ResetData set it back to true.
	/// </summary>
	private bool notUpdatedRoundThisRound = true;
	
	/// <summary>
	/// Runs the die listeners without clearing them, unlike Die(), which clears dieEvent after
	/// firing it.
	/// </summary>
	public void DieEvent()
	{
		if (dieEvent != null)
		{
			dieEvent(this);
		}
	}

	/// <summary>
	/// Does nothing when the enemy is already at or below 0 HP, so a dead enemy cannot be healed
	/// back.
	/// </summary>
	public void Heal(float value)
	{
		if (mData.mCurrentHP > 0)
		{
			mData.mCurrentHP += value;

			if (value > 0)
			{
				// Time.time stays the same within one frame, so several heals in one frame add up
				// into one "+N" text instead of stacking many texts.
				if (lastHealTextTime == Time.time && healText != null)
				{
					lastHealValue += value;
					healText.text = string.Concat("+", lastHealValue);

				}
				else
				{
					lastHealValue = value;
					lastHealTextTime = Time.time;
					// The new text is read back through GUILibObject.tmpJText and tmpT right after
					// addJText, so nothing may create another GUI text in between.
					GUILib.addJText(0, 0, 1, string.Concat("+", value), 0.025f, TextAnchor.MiddleCenter);
					healText = GUILibObject.tmpJText;
					GUILibObject.tmpJText.fixedColor = 3;
					GUILibObject.tmpT.position = new Vector3(centerX * GUILibObject.width, -HPBarY * GUILibObject.height, GUILib.getLayerZPos(GUIDepthLayer.textLayer));
					GUILibObject.tmpT.gameObject.AddComponent<UpdateTextAni>();
				}
			}

			// On overheal, HP is clamped to max and predictHP is set to max + 1, which discards
			// any earlier prediction.
			if (mData.mCurrentHP > mData.mMaxHP)
			{
				mData.mCurrentHP = mData.mMaxHP;
				predictHP = mData.mCurrentHP + 1;
			}
			else
				Labyrinth.DoSingleAttackPredit(-value, this);

			// The HP bar takes a 0 to 1 ratio and animates to it over 0.4 seconds.
			enemyHPBar.ChangeTo(mData.mCurrentHP / mData.mMaxHP, 0.4f);
		}
	}
	
	/// <summary>
	/// Returns the damage actually taken, after element, skill and defence changes, or 0 if the
	/// enemy is already dead; oriDamage, the base damage less defence, is kept for the number shown
	/// on screen.
	/// </summary>
	public float Hurt(float damage, int element, PlayerMonsterInstance attacker, bool considerDefense = true, GameObject effect = null, bool fullAttack = true, bool ignoreElement = false, bool canZero = false, bool useEffect = true, int attackType = 8)
	{
		//when hurt die by enterDie i will set isDead//
		if (isDead)
			return 0;
		
		// Element 0 is used here as the neutral element when the element rules are skipped.
		if (ignoreElement)
			element = 0;
		float aimDamage = damage;
		float oriDamage = damage;

		// Enemies with a second element switch mData.mElement to whichever element
		// GetLargerDamageElement picks for this hit; Hurt2 restores the primary element
		// afterwards.
		if (mData.secondaryElement > 0)
		{
			mData.mElement = Labyrinth.instance.GetLargerDamageElement(this, attacker, damage, element, canZero, !considerDefense, ignoreElement, attackType);
		}
		// Skills may change the damage and turn ignoreElement on, so the element check below reads
		// the value they leave.
		SkillInstance.AlterToEnemyDamageEvent(attacker, ref aimDamage, element, this, ref ignoreElement, false, attackType);
		if (!ignoreElement)
			aimDamage = Element.CountElementEffectDamage(aimDamage, element, mData.mElement);
		// Defence is taken from both values; for example, base 100, an element step that gives 200
		// and defence 30 leave aimDamage 170 and oriDamage 70.
		if (considerDefense)
		{
			if (attacker == null || attacker.considerEnemyDefence.isTrue)
			{
				oriDamage -= mData.mDefence;
				aimDamage -= mData.mDefence;
			}
		}
		// Any value at or below 1, including negative results after defence, becomes 1, or 0 when
		// canZero allows a hit that does nothing.
		if (oriDamage <= 1)
		{
			if (canZero)
				oriDamage = 0;
			else
				oriDamage = 1;
		}
		if (aimDamage <= 1)
		{
			if (canZero)
				aimDamage = 0;
			else
				aimDamage = 1;
		}

		// Runs after the floor, so skills here can push damage below 1 again.
		SkillInstance.AlterToEnemyDamageAfterDefenceEvent(attacker, ref aimDamage, ref oriDamage, element, this, false, attackType);
		
		// Instant kill sets both values to current HP + 1 so that the hit is always lethal.
		if (this.isInstantKill)
			oriDamage = aimDamage = mData.mCurrentHP + 1;

		// Listeners get the final damage before Hurt2 takes HP off.
		SkillInstance.GetHurtDamageEvent(attacker, this, aimDamage, element, attackType);	//after attack cal//

		// Hurt2 shows oriDamage as text and takes aimDamage off HP.
		Hurt2(oriDamage, aimDamage, element, effect, useEffect, attacker, attackType);

		return aimDamage;
	}

	public void Hurt2(float oDamage, float aimDamage, int element, GameObject effect = null, bool useEffect = true, PlayerMonsterInstance attacker = null, int attackType = 8)
	{
		// Also the entry point for damage that skips Hurt's calculations; oDamage is the number
		// displayed and aimDamage the HP actually lost.
		SkillInstance.GetHurtDamage2Event(this, aimDamage, element);

		//for somehow, boss can gain and lost element? so I have following logic//
		if (mData.secondaryElement > 0)
		{
			// Sets the element back to the primary one after Hurt switched it for this hit.
			mData.mElement = mData.primaryElement;
		}

		// Puzzle-round damage counts toward the round maximum only, while the "IncludeActive"
		// total also counts damage outside puzzle rounds.
		if (Puzzle.duringPuzzleRound)
			RestoreGameplay.maxDamageCurrentRound += aimDamage;
		RestoreGameplay.maxDamageCurrentRoundIncludeActive += aimDamage;
		//since player many methed to cal total damage or attacking only//
		if (aimDamage > RestoreGameplay.maxDamageToEnemy)
			RestoreGameplay.maxDamageToEnemy = (int)aimDamage;

		if (aimDamage < RestoreGameplay.minDamageToEnemy)
			RestoreGameplay.minDamageToEnemy = (int)aimDamage;

		// Statistics for each attacker are indexed by attacker.arrayIndex and, for the round
		// totals, by attacker._team, so both must be valid array indexes.
		if (attacker != null)
		{
			if (Puzzle.duringPuzzleRound)
			{
				RestoreGameplay.maxWholeTeamDamageFor1Round_tmp += (int)aimDamage;
				RestoreGameplay.maxDamageFor1Round_tmp[attacker._team] += (int)aimDamage;
			}
			if (AttackType.IsAttackType(4, attackType))	//only normal attack add "Normal attack" data//
			{
				RestoreGameplay.totalNormalDamageDealByPlayer[attacker.arrayIndex] += (int)aimDamage;
				if (RestoreGameplay.minNormalDamageDealByPlayer > (int)aimDamage)
					RestoreGameplay.minNormalDamageDealByPlayer = (int)aimDamage;
				if (RestoreGameplay.maxNormalDamageDealByPlayerInt < (int)aimDamage)
					RestoreGameplay.maxNormalDamageDealByPlayerInt = (int)aimDamage;
				if (RestoreGameplay.maxNormalDamageDealByPlayer[attacker.arrayIndex] < (int)aimDamage)
					RestoreGameplay.maxNormalDamageDealByPlayer[attacker.arrayIndex] = (int)aimDamage;
			}
			if (AttackType.IsActiveSkillDamage(attackType) || AttackType.IsPassiveSkillDamage(attackType))	//includes passive, since boss may die due to passive damage//
			{
				RestoreGameplay.totalSkillDamageDealByPlayer[attacker.arrayIndex] += (int)aimDamage;
			}
			if (!Puzzle.duringPuzzleRound && AttackType.IsActiveSkillDamage(attackType))	//instantSkill is leader only//
			{
				if (RestoreGameplay.InstantSkillDamage[attacker.arrayIndex] < (int)aimDamage)
					RestoreGameplay.InstantSkillDamage[attacker.arrayIndex] = (int)aimDamage;
				CountActiveSkillAttackNum.Add(attacker.arrayIndex, this);
			}
		}

		// Totals are stored as int, so fractional damage is cut off here while HP below is lowered
		// by the exact float.
		RestoreGameplay.totalDamageToEnemy += (int)aimDamage;
		RestoreGameplay.totalDamageCountToEnemy++;


		//reason cal killed before damage not die is that die logic may change high damage into low//
		if (Labyrinth.protectedData.currentBattleZoneIndex == Labyrinth.protectedData.totalBattleZone
			&& aimDamage > mData.mCurrentHP 
			&& !Labyrinth.HaveEnemyLeft(this) 
			&& mData.widthPortion >= 2.9f
			&& !slowed)
		{
			// Slow motion for the last visible kill: final battle zone, lethal damage, no other
			// enemy left by HaveEnemyLeft, widthPortion of at least 2.9, and not slowed before.
			slowed = true;
			Time.timeScale = 0.3f;
			CoroutineControl.instance.StartCoroutine(CoroutineControl.TimeScale(0.6f, 1f));
		}

		// Reuses the pooled text at the shared counter and resets its scale, colour, material and
		// visibility left over from an earlier hit.
		Transform damageT = enemyDamageText[enemyDamageTextCounter].myT;
		damageT.localScale = Vector3.one;
		enemyDamageText[enemyDamageTextCounter].fixedColor = element;
		enemyDamageText[enemyDamageTextCounter].myR.enabled = true;
		enemyDamageText[enemyDamageTextCounter].myR.sharedMaterial = MaterialLib.gamePlayMatWithColor;
		enemyDamageText[enemyDamageTextCounter].text = ((int)oDamage).ToString();

		// Placed 0.1 in front of this enemy's ready text, at the enemy button's x and y.
		float z = rd_JText.myT.position.z - 0.1F;
		damageT.position = new Vector3(Labyrinth.enemyButtonT[mData.monsterIndex].position.x, Labyrinth.enemyButtonT[mData.monsterIndex].position.y, z);

		float fixYPos;
		bool goLeft;
		// Odd values send the text out on the left and even values on the right; 1 and 2 use y
		// offsets from -0.2 to 0, 3 and 4 from 0.05 to 0.25, and 5 and 6 from 0.3 to 0.5.
		switch (randomHurtPosArray[randomHurtPosArrayCounter % 30])
		{
			case 1:
				goLeft = true;
				fixYPos = UnityEngine.Random.Range(-0.2f, 0);
				break;
			case 2:
				goLeft = false;
				fixYPos = UnityEngine.Random.Range(-0.2f, 0);
				break;
			case 3:
				goLeft = true;
				fixYPos = UnityEngine.Random.Range(0.05f, 0.25f);
				break;
			case 4:
				goLeft = false;
				fixYPos = UnityEngine.Random.Range(0.05f, 0.25f);
				break;
			case 5:
				goLeft = true;
				fixYPos = UnityEngine.Random.Range(0.3f, 0.5f);
				break;
			case 6:
			default:
				goLeft = false;
				fixYPos = UnityEngine.Random.Range(0.3f, 0.5f);
				break;
		}
		// Post-increment compares the old value, so the counter resets to 0 after it has been
		// raised from 31 to 32.
		if (randomHurtPosArrayCounter++ > randomHurtPosArray.Length)
			randomHurtPosArrayCounter = 0;

		// A left text starts 0.1 to 0.3 left of the button and then accelerates right and up;
		// DamageTextVer6_2 carries on the bounce, and the right case is the mirror image.
		if (goLeft)
		{
			damageT.position -= new Vector3(UnityEngine.Random.Range(0.1f, 0.3f) * 1f, 0f, 0f);
			AniLib.PositionOnce_Accelerate(damageT, new Vector3(damageT.position.x + 0.4f * UnityEngine.Random.Range(damageTextXRandDis1, damageTextXRandDis2), damageT.position.y + fixYPos, damageT.position.z), 0.55f, new Vector3(0.4f, 4.2f, 0f)).CreateEnd(0.55f, AniEndAction.doNothing, DamageTextVer6_2);
		}
		else
		{
			damageT.position += new Vector3(UnityEngine.Random.Range(0.1f, 0.3f) * 1f, 0f, 0f);
			AniLib.PositionOnce_Accelerate(damageT, new Vector3(damageT.position.x - 0.4f * UnityEngine.Random.Range(damageTextXRandDis1, damageTextXRandDis2), damageT.position.y + fixYPos, damageT.position.z), 0.55f, new Vector3(-0.4f, 4.2f, 0f)).CreateEnd(0.55f, AniEndAction.doNothing, DamageTextVer6_2L);
		}
		// When the shown base damage differs from the real damage, the scale animation gets both
		// values.
		if (oDamage != aimDamage)
		{
			enemyDamageTextScaleAni[enemyDamageTextCounter].ReInit(aimDamage, oDamage);
		}

		// Hit effects on wide enemies land at random within a quarter of the width each side; the
		// first hit after a reset on an enemy with widthPortion of at least 3 is centred instead.
		float rX = mData.width / 4;
		if (_firstHit && mData.widthPortion >= 3)
		{
			rX = 0f;
			_firstHit = false;
		}
		// A given effect prefab wins over the default element effects; for enemies at least 3 wide
		// it is spawned twice, 0.1 either side of centre.
		if (useEffect)
		{
			GUI3DLib.changeDepth(4.5f);
			if (effect != null)
			{
				if (mData.widthPortion >= 3)
				{
					GUI3DLib.addGO(centerX + 0.1f, centerY, ((GameObject)Instantiate(effect)).transform);
					GUI3DLib.addGO(centerX - 0.1f, centerY, ((GameObject)Instantiate(effect)).transform);
				}
				else
				{
					GUI3DLib.addGO(centerX, centerY, ((GameObject)Instantiate(effect)).transform);
				}
			}
			else
			{
				//Since player attack enemy by pressing big button and the small attack effect will lag the frame//
				if (attacker == null || attacker.GetMonsterEffectProperty().GetAttackEffectType() == AttackEffectType.None)	
				{
					// Above a combo count of 5 the effect index moves up by 6, into the second set
					// of element effects.
					int effectType = 0;
					if (Puzzle.protectedData.comboTextCounter > 5)
						effectType = 6;

					// Enemies at least 7 wide get no default effect at all; small ones get a small
					// effect and middle ones a middle effect at a random x.
					if (Time.time - createEffectTime[element] > 0.18f)
					{
						float yPos = centerY;
						if (mData.widthPortion < 3)
						{
							// Effects flagged as ground effects are placed at y + normalisedHeight
							// instead of the centre.
							if (BriviriaParticleBank.instance.InitInGroundSmallEffect[element + effectType])
								yPos = y + normalisedHeight;
							GUI3DLib.addGO(centerX, yPos, ((GameObject)Instantiate(mLab.GetSmallEffect(element + effectType, true, false))).transform);
						}
						else if (mData.widthPortion < 7)
						{
							if (BriviriaParticleBank.instance.InitInGroundMiddleEffect[element + effectType])
								yPos = y + normalisedHeight;
							GUI3DLib.addGO(centerX + UnityEngine.Random.Range(-rX, rX), yPos, ((GameObject)Instantiate(mLab.GetMiddleEffect(element + effectType, false))).transform);
						}
					}
					else if (element < Sound1.instance.middleAttackEffect.Length)
					{
						// Within the 0.18-second cooldown only the element's sound plays; because
						// the time is stored on every hit, a stream of hits closer than that keeps
						// giving sounds instead of effects.
						AudioController.sfx.Play(Sound1.instance.middleAttackEffect[element]);
					}

					createEffectTime[element] = Time.time;	//delete the cd creating effect for better front//
				}
			}
		}

		// Moves to the next pooled text slot, wrapping at the pool size.
		enemyDamageTextCounter++;
		if (enemyDamageTextCounter >= enemyDamageText.Length)
			enemyDamageTextCounter = 0;
		// Only HP the enemy still had counts as damage taken this wave: HP 50 and a hit of 80 add
		// 50, and HP already at -5 adds 0.
		RestoreGameplay.enemyDamageTakenPerWave[RestoreGameplay.protectedData.currentWaveIndex1] += aimDamage < mData.mCurrentHP
			? aimDamage
			: mData.mCurrentHP > 0
				? mData.mCurrentHP
				: 0;
		// HP may go negative here; nothing clamps it.
		mData.mCurrentHP -= aimDamage;
		
		//To prevent skill attack before dying.
		if (mData.mCurrentHP <= 0.1f)
		{
			// At 0.1 HP or less the enemy is counted as dying and stops being a target, but Die()
			// only runs later through the Die or CheckDie coroutines or another caller.
			Labyrinth.dieMonsterCount++;
			waitingToDie = true;
			Labyrinth.UnlockTarget(this);
		} 

		// The vibration restarts only after the previous one has finished and turned itself off.
		if (!vibrateHandler.enabled)
		{
			vibrateHandler.reInit();
		}

		// A killed enemy's bar goes to 0, unless it is a fake last-wave enemy or must stay after
		// death; otherwise the ratio has a floor of 0.02, so HP 1 of 100 still shows a thin bar.
		float changePer;
		if (mData.mCurrentHP <= 0.1f && !Labyrinth.usingFakeEnemyLastWave && !willNotDisappearAfterDead)
			changePer = 0;
		else
		{
			changePer = mData.mCurrentHP / mData.mMaxHP;
			if (changePer < 0.02f)
				changePer = 0.02f;
		}
		enemyHPBar.ChangeTo(changePer, 0.4f);

	}

	/// <summary>
	/// Plays the same default hit effect as Hurt2 without dealing damage; Index picks the effect
	/// set in steps of 6, so Index 1 with element 2 uses effect 8.
	/// </summary>
	public void EffectTesting(int element,int Index)
	{
		float rX = mData.width / 4;
		if (_firstHit && mData.widthPortion >= 3)
		{
			rX = 0f;
			_firstHit = false;
		}

		if (Time.time - createEffectTime[element] > 0.18f)
		{
			int effectType = Index*6;
			float yPos = centerY;
			if (mData.widthPortion < 3)
			{
				if (BriviriaParticleBank.instance.InitInGroundSmallEffect[element + effectType])
					yPos = y + normalisedHeight;
				GUI3DLib.addGO(centerX, yPos, ((GameObject)Instantiate(mLab.GetSmallEffect(element + effectType,true,false))).transform);
			}
			else if (mData.widthPortion < 7)
			{
				if ( BriviriaParticleBank.instance.InitInGroundMiddleEffect[element + effectType])
					yPos = y + normalisedHeight;
				GUI3DLib.addGO(centerX + UnityEngine.Random.Range(-rX, rX), yPos, ((GameObject)Instantiate(mLab.GetMiddleEffect(element + effectType,false))).transform);
			}
		}
		createEffectTime[element] = Time.time;	//delete the cd creating effect for better front//

	}

	public void Attack()
	{
		mLab.EnemyAttack(this);
	}
	
	public void EndAttack()
	{
		UpdateRoundDisplay();
	}
	
	public void Flash()
	{
		// Plays the two flashBackColorList colours with timings of 0.05 and 0.2 seconds; the
		// handler turns itself off afterwards, as set up in ReInit.
		mFlashHander.reInit(50f/1000f, 200f/1000f, AniEndAction.disableScript, null);
	}

	/// <summary>
	/// Delayed death that happens only if nothing has cleared waitingToDie in the meantime, for
	/// example a revive.
	/// </summary>
	public IEnumerator Die(float time)
	{
		yield return new WaitForSeconds(time);
		if (waitingToDie)
			Die();
	}
	
	/// <summary>
	/// Each call is expected to have raised Labyrinth.blockEndWholeRoundCounter during a puzzle
	/// round, because both branches lower it once; after a death the lowering waits 1.3 seconds,
	/// the length of the death fade.
	/// </summary>
	public IEnumerator CheckDie(float time)
	{
		yield return new WaitForSeconds(time);
		yield return new WaitForSeconds(0);	//because Die() may be call in IEvolve/Trap class, so this cal may overwrite the Die success cal. and set isDead to true//
		if (waitingToDie)
		{
			Die();
			yield return new WaitForSeconds(1.3f);
			if (Puzzle.duringPuzzleRound)
			{
				Labyrinth.blockEndWholeRoundCounter--;
			}
		}
		else if (Puzzle.duringPuzzleRound)
		{
			Labyrinth.blockEndWholeRoundCounter--;
		}
	}

	public void Die()
	{
		// Guard so that a second call for the same death does nothing.
		if (isDead)
		{
			return;
		}
		// Listeners run once, before the statuses are deactivated, and are then cleared.
		if (dieEvent != null)
		{
			dieEvent(this);
			dieEvent = null;
		}

		// Only one die sound plays in any 0.3-second window across all enemies, since the flag is
		// static.
		if (!blockPlayMonsterDieSound)
		{
			AudioController.sfx.Play(Sound1.instance.monsterDie);
			blockPlayMonsterDieSound = true;
			CoroutineControl.instance.StartCoroutine(_UnBlockMonsterDieSound());
		}

		// Sets isDead before the checks below; on the multi-bar path OneHPBarKOedLogic clears it
		// again.
		DeActivateAllStatus();
		isDead = true;
		if (additionalHPBar != null && additionalHPBar.Length > 0)	//check after dieEvent and DeActivateAllStatus, so they can have additionalHPBar information//
		{
			DestroyIcon(false);
			OneHPBarKOed();
			return;
		}
		// The die shader is set before the branch, so the evolution and temporary-death fades also
		// use it.
		myR.material.shader = ShaderLib.monsterDieShader;
		waitingToDie = false;
		// Evolution replaces death; during a puzzle round only the flag is set here and
		// EvolveDuringPuzzleEnd must be called later from elsewhere.
		if (mData.haveEvolution)
		{
			if (!haveEvolveThisUpdate)
			{
				haveEvolveThisUpdate = true;
				if (!Puzzle.duringPuzzleRound)
					EvolveDuringPuzzleEnd();	//normal evolve logic//
			}
		}
		else if (cannotDie)
		{
			// An enemy that cannot die only fades to tmpDieAlpha and can come back through
			// RebirthFromTmpDie.
			TmpDie();
		}
		else
		{
			// Money counts toward the total even on the fake-enemy path that returns early below.
			Labyrinth.totalGotMoney += mData.mMoney;
			//Force drop item when finish B19
			//Because B19 uses the fake enemy , which is same as the last enemy. as a result , the monster always drop the item
			//even when everything is died except the last enemy
			if (Labyrinth.usingFakeEnemyLastWave || willNotDisappearAfterDead)
			{
				// Fake or persistent enemies skip money, loot and fade, and only report the death
				// after 1.3 seconds.
				CoroutineControl.instance.StartCoroutine(EndDie(1.3f));
				return;
			}
			// getMoney stops the money effect from spawning twice for one enemy.
			if (!getMoney)
				CoroutineControl.instance.StartCoroutine(DropMoney());
			// With one player monster in the final zone, only monster ids 506 to 510 get a forced
			// drop with lootType 14; any other enemy then drops nothing, not even its normal loot.
			if (Labyrinth.LevelPlayerMonster.Count == 1 && Labyrinth.protectedData.currentBattleZoneIndex == Labyrinth.protectedData.totalBattleZone)
			{
				bool couldForceDropColor = true;
				switch (mData.mData.monsterId)
				{
					case 506:
					case 507:
					case 508:
					case 509:
					case 510:
						break;
					default:
						couldForceDropColor = false;
						break;
				}
				if (couldForceDropColor)
				{
					mData.lootType = 14;
					StartCoroutine(Labyrinth.instance.DropItem(this));
				}
			}
			else if (canDropItem && mData.mData.lootItem != null && mData.mData.lootItem.type != Loot.Type.NONE)
				StartCoroutine(Labyrinth.instance.DropItem(this));

			// The ready text, face, round text and shadow fade from their colour to 0 over 1.3
			// seconds; the end callback EndDie(Transform) then reports the death to Labyrinth.
			rd_JText.myR.material.shader = ShaderLib.normalShader;

			Ani tmpAni =  AniLib.ColorOnce_ConstVelocity(new Transform[] { rd_JText.myT, monsterFaceT, roundLeft_JText.myT, shadowGO.transform }, 0, 1.3f);
			tmpAni.CreateEnd(1.3f, AniEndAction.doNothing, EndDie);
			// The bar is emptied at once and then faded, so no drain animation is seen.
			enemyHPBar.ChangeToInstantly(0f);
			FadeOutHPBar(1.3f);
			DestroyIcon();
		}
	}
	/// <summary>
	/// Timed version for the fake-enemy path; it reports the death to Labyrinth just as the fade
	/// callback does.
	/// </summary>
	IEnumerator EndDie(float time)
	{
		yield return new WaitForSeconds(time);
		mLab.EnemyDie(this, true);
	}
	void EndDie(Transform t)
	{
		mLab.EnemyDie(this, true);
	}

	/// <summary>
	/// Plays the power-up effect on a copy of the face mesh and texture, fades the enemy out with
	/// _AniDie, which sets isDead and waitingToDie, and then lets CheckEvolve bring it back as the
	/// evolved form after one second.
	/// </summary>
	public void EvolveDuringPuzzleEnd()
	{
		evolved = 1;
		GameObject effect = Instantiate(Resources.Load("BossPowerUp"), monsterFaceT.position - new Vector3(0,0,0.1f), Quaternion.Euler(monsterFaceT.localEulerAngles)) as GameObject;
		effect.animation.Play("MonsterPowerUpBefore");
		effect.renderer.material.SetTexture("_Mask", myR.material.mainTexture);
		effect.GetComponent<MeshFilter>().mesh = monsterFaceT.GetComponent<MeshFilter>().mesh;
		Destroy(effect, 3);
		_AniDie();
		DestroyIcon();
		CoroutineControl.instance.StartCoroutine(CheckEvolve());
	}

	/// <summary>
	/// Spawns the money particles 0.4 seconds after death at the face position.
	/// </summary>
	IEnumerator DropMoney()
	{
		yield return new WaitForSeconds(0.4f);
		AudioController.sfx.Play(Sound1.instance.dropMoney);
		Instantiate(BriviriaParticleBank.instance.Money_PS, new Vector3(monsterFaceT.position.x, monsterFaceT.position.y, monsterFaceT.position.z), Quaternion.identity);
		getMoney = true;
	}
	private IEnumerator _UnBlockMonsterDieSound()
	{
		yield return new WaitForSeconds(0.3f);
		blockPlayMonsterDieSound = false;
	}
	/// <summary>
	/// Evolves only if haveEvolveThisUpdate is still set after one second; ResetData clearing it in
	/// the meantime cancels the evolution.
	/// </summary>
	public IEnumerator CheckEvolve()
	{
		yield return new WaitForSeconds(1.0f);
		if (haveEvolveThisUpdate)
			Evolve();
	}
	/// <summary>
	/// Refills HP and hides the face while Labyrinth.Evolve swaps the data, then ShowMonster shows
	/// it again after fadeOutTime.
	/// </summary>
	public void Evolve()
	{
		mData.haveEvolution = false;
		mData.mCurrentHP = mData.mMaxHP;
		Labyrinth.instance.Evolve(this);
		myR.enabled = false;
		CoroutineControl.instance.StartCoroutine(ShowMonster());
	}
	/// <summary>
	/// A ready round above 3 turns the number red but keeps its current alpha, so a fade in
	/// progress is not undone.
	/// </summary>
	public void UpdateRoundDisplay()
	{
		//Assign round text
		roundLeft_JText.text = string.Empty + mData.mReadyRound; //string.Empty prevents the case that player want to show 0 as the roundLeft_JText.
		//When round > 3, the font will turned red.
		if (mData.mReadyRound > 3)
		{
			float alpha = roundLeft_JText.myR.material.color.a;
			Color red = Color.red;
			red.a = alpha;
			roundLeft_JText.myR.material.color = red;
		}
		// At round 1 the number pops with a spring scale; at any other round the scale goes back
		// to 1, tracked by the scale field to avoid setting it again.
		if (mData.mReadyRound == 1)
		{
			new AnimateScaleOnce_Spring().Init(roundLeft_JText.myT, 10, 10, 1, 0.5f, AniEndAction.doNothing, AniLib.OneScale);
		}
		if (mData.mReadyRound != 1)
		{
			if (scale != 1)
			{
				scale = 1;
				roundLeft_JText.myT.localScale = new Vector3(scale, scale, scale);
			}
		}
	}
	/// <summary>
	/// Starts a new round: hit effects are centred again and AddRoundNonRepeat may raise the round
	/// once more.
	/// </summary>
	public void UpdateRound()
	{
		_firstHit = true;
		notUpdatedRoundThisRound = true;
		mData.UpdateRound();
	}
	/// <summary>
	/// A negative Labyrinth.shadowAlpha makes the shadow fade in to full alpha along with the rest;
	/// otherwise it fades only to that alpha.
	/// </summary>
	public void AppearFromTransparent(float time)
	{
		if (Labyrinth.shadowAlpha < 0)
		{
			AniLib.ColorOnce_ConstVelocity(new Transform[] { rd_JText.myT, monsterFaceT, roundLeft_JText.myT, shadowGO.transform }, 1f, 1f).CreateEnd(1f, AniEndAction.doNothing, null);
		}
		else
		{
			AniLib.ColorOnce_ConstVelocity(new Transform[] { rd_JText.myT, monsterFaceT, roundLeft_JText.myT }, 1f, 1f).CreateEnd(1f, AniEndAction.doNothing, null);
			AniLib.ColorOnce_ConstVelocity(shadowGO.transform, Labyrinth.shadowAlpha, 1f).CreateEnd(1f, AniEndAction.doNothing, null);
		}
		FadeInHPBar(1f);
		Labyrinth.CalculateDisplayKiller(this);
	}
	/// <summary>
	/// Turns on the normal flash shader and materials, to be called once the appear fade has
	/// finished.
	/// </summary>
	public void EndAppear()
	{
		myR.material.shader = ShaderLib.monsterFlashShader;
		rd_JText.myR.sharedMaterial = MaterialLib.gamePlayMat;
		shadowGO.renderer.sharedMaterial = MaterialLib.shadowMatWithColor;
		ChangeHPBarAlpha(1);
	}

	public void EnterNewRound()
	{
		_firstHit = true;
	}
	
	/// <summary>
	/// One-off power-up effect using a given mesh and texture; it is destroyed after 3 seconds.
	/// </summary>
	public void MonsterPowerUp(Mesh mesh, Texture tex, Vector3 position)
	{
		GameObject effect = Instantiate(Resources.Load("BossPowerUp"), position - new Vector3(0, 0, 0.1f), Quaternion.Euler(monsterFaceT.localEulerAngles)) as GameObject;
		effect.animation.Play("MonsterPowerUp");
		effect.renderer.material.SetTexture("_Mask", tex);
		effect.GetComponent<MeshFilter>().mesh = mesh;
		Destroy(effect, 3);
	}
	
	/// <summary>
	/// Shows the face 1.7 seconds after Evolve hid it, then after another 0.5 seconds the HP bar
	/// and texts, and turns GUI buttons and the puzzle back on.
	/// </summary>
	public IEnumerator ShowMonster()
	{
		yield return new WaitForSeconds(fadeOutTime);
		myR.enabled = true;
		myR.material.color = new Color(1, 1, 1, 1);
		yield return new WaitForSeconds(0.5f);
		ChangeHPBarAlpha(1);
		enemyHPBar.Enable();
		roundLeft_JText.myR.material.color = new Color(roundLeft_JText.myR.material.color.r,
													roundLeft_JText.myR.material.color.g,
													roundLeft_JText.myR.material.color.b,
													1);
		rd_JText.myR.enabled = true;
		rd_JText.myR.sharedMaterial = MaterialLib.gamePlayMat;
		GUILibObject.EnableGUIButton();
		InactivatePuzzle.StartLighten();

	}
	
	public Transform GetFace()
	{
		return monsterFaceT;
	}
	public int GetElement()
	{
		return mData.mElement;
	}
	public int GetRound()
	{
		return mData.mReadyRound;
	}

	public EnemyAttackEffect GetEnemyAttackEffect()
	{
		return enemyAttackEffect;
	}

	/// <summary>
	/// FirstInit must have run, because the texts, HP bar and status icons it creates are used
	/// here; ReInit binds the data, sets the look and then calls ResetData.
	/// </summary>
	public void ReInit(EnemyData theEnemy, Transform theFaceT, float currentEnemyStartPos)
	{
		// Random.Range with ints excludes the top, so the start is 0, 6, 12, 18 or 24, the first
		// slot of one of the five rows; for example a roll of 3 starts at 18, the row 1, 6, 2, 3,
		// 5, 4.
		randomHurtPosArrayCounter = 0 + UnityEngine.Random.Range(0, 5) * 6;
		mData = theEnemy;
		// Wider enemies spread their damage numbers further: width 1 or less uses 0.5 to 0.7,
		// below 1.5 uses 0.6 to 0.9, and anything wider 0.8 to 1.2.
		if (mData.widthPortion <= 1)
		{
			damageTextXRandDis1 = 0.5f;
			damageTextXRandDis2 = 0.7f;
		}
		else if (mData.widthPortion < 1.5f)
		{
			damageTextXRandDis1 = 0.6f;
			damageTextXRandDis2 = 0.9f;
		}
		else
		{
			damageTextXRandDis1 = 0.8f;
			damageTextXRandDis2 = 1.2f;
		}
		
		// The ready text sits higher for enemies taller than 2 unless a ProgressBarController
		// instance exists, in which case the lower 0.11 height always applies.
		float adY = (theEnemy.heightPortion > 2) ? 0.06f * -GUILibObject.height : 0.11f * -GUILibObject.height;
		if(ProgressBarController.instance != null)
		{
			adY = 0.11f * -GUILibObject.height;
		}
		_readyTextT.position = new Vector3(currentEnemyStartPos * GUILibObject.width, adY, _readyTextT.position.z);

		rd_JText.myR.enabled = true;
		roundLeft_JText.myR.enabled = true;
		GUILibObject.currentGUIShader = ShaderLib.normalShader;
		mColor = Element.ELEMENTCOLOR[mData.mElement];
		monsterFaceT = theFaceT;

		// shadowType counts from 1, so it must be at least 1 to index the shadow tables.
		int shadowIndex = mData.mData.shadowType - 1;
		GUI3DLib.addPic(
				centerX - MaterialLib.shadowWidthGamePlay[shadowIndex] / 2 + mData.mData.shadowOffsetX / 640 * 75 / 85,
				y + normalisedHeight - (MaterialLib.shadowHeightGamePlay[shadowIndex] / 2 - mData.mData.shadowOffsetY / 960 * 75 / 85) / 0.44444f,
				MaterialLib.shadowWidthGamePlay[shadowIndex],
				MaterialLib.shadowHeightGamePlay[shadowIndex] / 0.44444f,
				MaterialLib.shadowMatWithColor, MaterialLib.shadowUV[shadowIndex].x
			);
		// The shadow is taken from JO.tmpT and JO.tmpGO right after addPic, so no other GUI object
		// may be created in between.
		JO.tmpT.parent = monsterFaceT;
		shadowGO = JO.tmpGO;

		// Moves the mesh pivot back by 1 and the object forward by 1, so the shadow stays where it
		// was with its pivot moved in depth.
		ModifyMesh.ChangePivotPoint(CreateRect.tmpMesh, new Vector3(0,0,-1));
		JO.tmpT.Translate(0,0,1);
	
		myR = monsterFaceT.renderer;
		// c, a reddish tint, and shield, the element colour, both start at alpha 0 so that the
		// appear fade can raise them.
		Color c = new Color(1f, 63f/255, 52f/255);
		c.a = 0;
		Color shield = mColor;
		shield.a = 0;
		myR.material.shader = ShaderLib.monsterDieShader;
		// The flash handler is created but turned off; Flash() starts it again for each hit.
		mFlashHander = monsterFaceT.gameObject.AddComponent<Animate_Color>().init(flashBackColorList, 1, CurveMode.linear, -1, AniEndAction.disableScript, null, 0);
		mFlashHander.enabled = false;

		//Assign color text 
		rd_JText.fixedColor = 2;

		//Assign round text		
		roundLeft_JText.text = string.Empty + mData.mReadyRound;

		GUILib.startGUILayer(-12);
		enemyHPBar.Enable();
		// The bar is laid out in a 640-unit space: the fill is inset 16 units each side and the
		// frame is normalisedWidth × 640 wide.
		enemyHPBar.Setup(
			new Rect(16, 6, normalisedWidth * 640 - 32, 8),
			new Vector2(normalisedWidth * 640, 21));

		enemyHPBar.ChangeToInstantly(1.0f);

		enemyHPBar.hp_9Sprtie.color = shield;
		enemyHPBar.myT.position = new Vector3(
			x * GUILibObject.width, -GUILibObject.height * HPBarY + 0.04f,
			GUILib.getLayerZPos(GUIDepthLayer.monsterFace)
		);

		// A new enemy starts invisible, ready for AppearFromTransparent; when restoring a saved
		// game the materials stay visible and only the ready text material is set.
		if (!RestoreGameplay.isRestoring)
		{
			//Assign round text			
			roundLeft_JText.myR.material.color = c;
			rd_JText.myR.material.color = new Color(rd_JText.myR.material.color.r, rd_JText.myR.material.color.g, rd_JText.myR.material.color.b, 0);
			myR.material.color = new Color(1, 1, 1, 0);
			shadowGO.renderer.material.color = ColorLib.transparent;
		}
		else
		{
			rd_JText.myR.sharedMaterial = MaterialLib.gamePlayMat;
		}

		//extraHPBar//
		if (RestoreGameplay.useNewEnemy && mData.additionalEnemy != null)
		{
			CreateExtraHPBar(mData.additionalEnemy.Count);
		}

		if (!RestoreGameplay.isRestoring)
			ChangeHPBarAlpha(0);
		else
			ChangeHPBarAlpha(1);

		GUILib.endGUILayer();

		//vibrate//
		if (Labyrinth.usingFakeEnemy && Labyrinth.protectedData.currentBattleZoneIndex == Labyrinth.protectedData.totalBattleZone)
		{
			// The fake enemy in the final zone vibrates with 0.5 instead of 0.1 in the first init
			// value.
			vibrateHandler = monsterFaceT.gameObject.AddComponent<Animate_Vibrate>().init(0.5f, 3, 0.35f, 0.5f, AniEndAction.disableScript, null);
		}
		else
		{
			vibrateHandler = monsterFaceT.gameObject.AddComponent<Animate_Vibrate>().init(0.1f, 3, 0.35f, 0.5f, AniEndAction.disableScript, null);
		}
		vibrateHandler.enabled = false;
		vibrateHandler.StopAllCoroutines();

		monsterFaceT.parent = myT;	//myT can be called in destory during battle, so set this at last//

		// Status icons are children of the ready text, which was moved above, so their rest
		// positions must be stored again for the slide animations.
		for (int i = 0; i < 4; i++)
		{
			myStatusIconOriPos[i] = myStatusIconT[i].position;
		}

		// Looked up by monster id; GetEnemyAttackEffect returns it as stored.
		enemyAttackEffect = EnemyAttackEffectManager.GetInstance().GetEnemyAttackEffect(mData.mData.monsterId);

		ResetData();
	}

	/// <summary>
	/// Clears only what a change of HP bar must reset; HPBarKOedDataOnly uses it between bars.
	/// </summary>
	private void PartialResetData()
	{
		isInstantKill = false;
	}

	/// <summary>
	/// Resets per-enemy flags and also the static damage text counter, evolve flag and slow flag,
	/// which affects every enemy.
	/// </summary>
	private void ResetData()
	{
		PartialResetData();
		hided = false;
		evolved = 0;
		enemyDamageTextCounter = 0;
		canDropItem = true;
		haveEvolveThisUpdate = false;

		randomEffect = 0;
		getMoney = false;
		cannotDie = false;
		tmpDieAlpha = 0;

		slowed = false;
		_firstHit = true;
		isDead = false;
		waitingToDie = false;
		notUpdatedRoundThisRound = true;
		haveChangeElementStatus = false;
		haveFreezeStatus = false;

		trait = null;

		overrideDamage = -1;
		willNotDisappearAfterDead = false;

		blockStatusCounter = 0;

		enableDisplayBossIconAnimation = false;
	}
	
	//once init **myT is init here//
	public void FirstInit()
	{
		// Must run once before ReInit; everything built here is parented under myT, which is
		// placed under the per-game root.
		myT = this.transform;
		myT.parent = RestoreGameplay.gameObjectDestoryEachGameT;

		float pX = 0;
		float pY = 0;

		GUILibObject.currentGUILayer = -9;
		// The round text is created on layer -9 and the ready text on layer -1, and the round text
		// is then parented to the ready text so that both move together.
		_turnLeftTextT = GUILib.addJText(
			pX + 0.055f, pY, 
			1, 
			"11",
			0.022f);
		roundLeft_JText = GUILibObject.tmpJText;

		GUILibObject.currentGUILayer = -1;
		
		_readyTextT = GUILib.addJText(
			pX, pY + 0.004f,
			1,
			"CD",
			0.018f);
		rd_JText = GUILibObject.tmpJText;

		_readyTextT.parent = myT;
		_turnLeftTextT.parent = _readyTextT;

		rd_JText.myR.enabled = false;
		roundLeft_JText.myR.enabled = false;
		
		// The HP bar prefab is scaled to 0.00625, one unit per 160 prefab units, and hidden until
		// ReInit turns it on.
		enemyHPBar = ((GameObject) Instantiate(AssetBank.enemyHPBarGO)).GetComponent<GamePlayBar>();
		enemyHPBar.myT.localScale = new Vector3(0.00625f, 0.00625f, 0.00625f);
		enemyHPBar.myT.parent = myT;
		enemyHPBar.Disable();

		GUILibObject.currentGUIShader = ShaderLib.instance.tex_A_Shader;

		float offsetY = 0.03f;

		// Creates four hidden status icons, each with a turn-count text as a child, all children
		// of the ready text; AddStatus shows them in order.
		myStatusTurnLeftText = new JText[myStatus.Length];
		for (int i = 0; i < myStatus.Length; i++)
		{
			myStatusIconKIcon[i] = Icon.Create(null, IconIndex.NONE, IconAnchor.MiddleCenter).SetPresetScale(IconPresetScaleType.GAMEPLAY_ENEMY_STATUS);
			myStatusIconT[i] = myStatusIconKIcon[i].transform;
			myStatusIconGO[i] = myStatusIconKIcon[i].gameObject;
			myStatusIconOriPos[i] = myStatusIconT[i].position;
			myStatusIconT[i].parent = _readyTextT;
			GUILib.addJText(
				pX + 0.055f,
				offsetY + 0.05f*i*GUILibObject.widthToHeight + 0.0075f,
				0.04f,
				"0",
				0.022f, TextAnchor.MiddleLeft
			);
			myStatusTurnLeftText[i] = GUILibObject.tmpJText;
			myStatusIconKIcon[i].SetPosition(63, -179 - i * 128, GUILib.getLayerZPos(GUIDepthLayer.textLayer) - 1);
			myStatusTurnLeftText[i].myT.parent = myStatusIconT[i];
			myStatusIconGO[i].SetActive(false);
		}

		GUILibObject.currentGUIShader = ShaderLib.normalShader;
	}
	
	/// <summary>
	/// Tints the main bar and any extra bars with the given element's colour.
	/// </summary>
	public void ChangeElementAppearance(int element)
	{
		enemyHPBar.hp_9Sprtie.color = Element.ELEMENTCOLOR[element];
		if (additionalHPBar == null)
			return;
		for (int i = 0; i < additionalHPBar.Length; i++)
			additionalHPBar[i].hp_9Sprtie.color = Element.ELEMENTCOLOR[element];
	}

	public void FadeOutHPBar(float time)
	{
		enemyHPBar.FadeOut(time);
		if (additionalHPBar == null)
			return;
		for (int i = 0; i < additionalHPBar.Length; i++)
			additionalHPBar[i].FadeOut(time);
	}
	public void FadeInHPBar(float time)
	{
		enemyHPBar.FadeIn(time);
		if (additionalHPBar == null)
			return;
		for (int i = 0; i < additionalHPBar.Length; i++)
			additionalHPBar[i].FadeIn(time);
	}
	public void ChangeHPBarAlpha(float val)
	{
		enemyHPBar.AlphaChange(val);
		if (additionalHPBar == null)
			return;
		for (int i = 0; i < additionalHPBar.Length; i++)
			additionalHPBar[i].AlphaChange(val);
	}
	
	//multiple HPBar related//
	public void RestoreAdditionalHPBar(int num)
	{
		// num is the number of extra bars still left; with no extra enemies there is nothing to
		// restore.
		if (mData.additionalEnemy == null || mData.additionalEnemy.Count == 0)
			return;

		// With no bars left, the last extra enemy's data becomes current and the list is dropped.
		if (num <= 0)
		{
			HPBarKOedDataOnly(mData.additionalEnemy[mData.additionalEnemy.Count - 1], false);
			mData.additionalEnemy = null;	//not use new enemy, as update will not update round//
			return;
		}

		// Trims the list to num entries after making the current one active: Count 5 and num 2
		// remove 2, make the next one current and remove it, leaving 2.
		CreateExtraHPBar(num);
		if (mData.additionalEnemy.Count != num)
		{
			mData.additionalEnemy.RemoveRange(0, mData.additionalEnemy.Count - num - 1);
			HPBarKOedDataOnly(mData.additionalEnemy[0], false);
			mData.additionalEnemy.RemoveAt(0);
		}
		else	//activate the head init enemy job of old enemy//
		{
			// With nothing trimmed, the current enemy's own attribute and boss icon are set up
			// again.
			mData.enemyAttribute = EnemyAttribute.initEnemyAttribute[(int)mData.mData.characteristic]();
			if (mData.mData.iconId > 0 && mData.mData.iconId < 210)	//two boss ava//
				DisplayBossIcon((IconIndex)(mData.mData.iconId));
			if (mData.enemyAttribute != null)
				mData.enemyAttribute.Activate(this);
		}
	}
	/// <summary>
	/// Extra bars stack 0.12 apart upward from the main bar, which then moves above them all; with
	/// num 2 the extras sit at +0 and +0.12 and the main bar at +0.24.
	/// </summary>
	private void CreateExtraHPBar(int num)
	{
		if (mData.additionalEnemy != null)
		{
			additionalHPBar = new GamePlayBar[num];
			for (int i = 0; i < additionalHPBar.Length; i++)
			{
				additionalHPBar[i] = ((GameObject)Instantiate(AssetBank.enemyHPBarGO, enemyHPBar.myT.position + new Vector3(0, 0.12f * i, 0), Quaternion.identity)).GetComponent<GamePlayBar>();
				additionalHPBar[i].myT.localScale = new Vector3(0.00625f, 0.00625f, 0.00625f);
				additionalHPBar[i].myT.parent = myT;
				additionalHPBar[i].Setup(
					new Rect(16, 6, normalisedWidth * 640 - 32, 8),
					new Vector2(normalisedWidth * 640, 21));
				additionalHPBar[i].ChangeToInstantly(1.0f);
				additionalHPBar[i].hp_9Sprtie.color = mColor;
			}
			enemyHPBar.myT.position += new Vector3(0, 0.12f * additionalHPBar.Length, 0);
		}
	}

	/// <summary>
	/// During a puzzle round the bar change waits for the end of the whole round, and the logic
	/// removes itself from that event.
	/// </summary>
	private void OneHPBarKOed()
	{
		if (Puzzle.duringPuzzleRound)
		{
			SkillInstance.endWholeRoundEvent += OneHPBarKOedLogic;
		}
		else
		{
			OneHPBarKOedLogic();
		}
	}
	/// <summary>
	/// A knocked-out bar is not a death: the flags are cleared, input is blocked for fadeOutTime,
	/// the old bar fades and floats away, and the highest extra bar becomes the main bar.
	/// </summary>
	private void OneHPBarKOedLogic()
	{
		if (bossIconT != null)
		{
			Destroy(Instantiate(Resources.Load("BossResources/IconEffect"), bossIconT.position + new Vector3(0, 0, -0.1f), Quaternion.identity), 1.4f);
		}
		isDead = false;	//this first hp destroy is not real die, is fake die//
		waitingToDie = false;
		SkillInstance.endWholeRoundEvent -= OneHPBarKOedLogic;
		//hide HPBar, old HP bar animation//
		Destroy(SkillInstance.AddBlock(), fadeOutTime);
		enemyHPBar.FadeOut(fadeOutTime);
		// MoveHPBar moves this bar until it is destroyed after 1.85 seconds.
		deletingHPBarT = enemyHPBar.myT;
		//the same as HPBar self destruct//
		Destroy(enemyHPBar.gameObject, 1.85f);

		//vibrate when die //

		if (!vibrateHandler.enabled)
		{
			vibrateHandler.reInit();
		}
		//below is the new Enemy in//

		UpdateControl.myEvent += MoveHPBar;
		timePassed = 0;
		currentVelocity = Vector3.zero;
		acceleration = oriAcceleration;
		// The last extra bar was created highest, at 0.12 × (n - 1), so it is the one next to the
		// old main bar.
		enemyHPBar = additionalHPBar[additionalHPBar.Length - 1];
		additionalHPBar = ArrayLib.RemoveAt(additionalHPBar, additionalHPBar.Length - 1);
		UnDisplayBossIcon();
		// Makes the next DisplayBossIcon hide the new icon for 0.5 seconds.
		fadeInBossIcon = true;
		HPBarKOedDataOnly(mData.additionalEnemy[0], true);
		mData.additionalEnemy.RemoveAt(0);
	}
	/// <summary>
	/// Moves the old bar by acceleration × deltaTime each frame; after 1.133 seconds the
	/// acceleration flips and shrinks to 0.7, which makes x positive and stops the movement.
	/// </summary>
	private void MoveHPBar()
	{
		timePassed += Time.deltaTime;
		if (deletingHPBarT != null)
		{
			if (timePassed > 1.1333333f)
			{
				acceleration = oriAcceleration * -0.7f;
			}
			Vector3 oriVelocity = currentVelocity;
			Vector3 temp = oriVelocity + acceleration * Time.deltaTime;
			if (temp.x > 0 || temp.y < 0)
				return;
			deletingHPBarT.position += temp;
		}
		else
		{
			// A destroyed Transform compares equal to null, so the handler removes itself once the
			// old bar has been destroyed.
			UpdateControl.myEvent -= MoveHPBar;
		}
	}
	
	/// <summary>
	/// Loads the given enemy's data into this instance and activates its attribute; when
	/// isUseNewEnemy is true, RestoreGameplay.useNewEnemy is forced on and the battle-phase flag
	/// off during activation and then set back.
	/// </summary>
	private void HPBarKOedDataOnly(Enemy enemy, bool isUseNewEnemy = false)
	{
		// Drops the list once it is empty, so callers see null instead of an empty list.
		if (mData.additionalEnemy.Count == 0)
			mData.additionalEnemy = null;

		PartialResetData();
		mData.InitNonDisplayData(enemy);
		mData.enemyAttribute = EnemyAttribute.initEnemyAttribute[(int)mData.mData.characteristic]();
		
		// Icon ids from 1 to 209 are boss icons shown here.
		if (mData.mData.iconId > 0 && mData.mData.iconId < 210)	//two boss ava//
			DisplayBossIcon((IconIndex)(mData.mData.iconId));
		//>= 210 id is the kiler number//

		bool useNewEnemyBackUp = RestoreGameplay.useNewEnemy;
		bool isDuringBattlePhaseBackUp = Labyrinth.isDuringBattlePhase;
		if (isUseNewEnemy)
		{
			RestoreGameplay.useNewEnemy = true;
			Labyrinth.isDuringBattlePhase = false;
		}
		if (mData.enemyAttribute != null)
		{
			mData.enemyAttribute.Activate(this);
		}
		if (isUseNewEnemy)
		{
			RestoreGameplay.useNewEnemy = useNewEnemyBackUp;
			Labyrinth.isDuringBattlePhase = isDuringBattlePhaseBackUp;
		}

		//change HP//
		SkillInstance.EnemyChangedHPBarEvent();
		// Listeners and the killer display are updated after the new data is active.
		Labyrinth.CalculateDisplayKiller();
	}

	private void RemoveTopHPBar()
	{

	}
	
	//DamageText//
	IEnumerator PhaseOut(Transform t)
	{
		yield return new WaitForSeconds(0.55f);
		AniLib.ColorOnce_ConstVelocity(t, -2f / 1.1f).CreateEnd(0.55f, AniEndAction.disableR, null);
	}
	
	/// <summary>
	/// Second, smaller bounce with 0.14 of the spread; it turns back if it would come within 0.15
	/// of the right edge, and the next stage follows the direction it actually takes.
	/// </summary>
	private void DamageTextVer6_2(Transform t)
	{
		float rX = 0.14f * UnityEngine.Random.Range(damageTextXRandDis1, damageTextXRandDis2);
		if (t.position.x + rX > GUILibObject.right - 0.15f)
		{
			AniLib.PositionOnce_Accelerate(t, new Vector3(t.position.x - rX, t.position.y, t.position.z), 0.55f, new Vector3(-0.14f, 1.225f, 0f)).CreateEnd(0.55f, AniEndAction.doNothing, DamageTextVer6_3L);
		}
		else
		{
			AniLib.PositionOnce_Accelerate(t, new Vector3(t.position.x + rX, t.position.y, t.position.z), 0.55f, new Vector3(0.14f, 1.225f, 0f)).CreateEnd(0.55f, AniEndAction.doNothing, DamageTextVer6_3);
		}
	}
	
	/// <summary>
	/// Last, smallest bounce with 0.04 of the spread while PhaseOut fades the text.
	/// </summary>
	private void DamageTextVer6_3(Transform t)
	{
		CoroutineControl.instance.StartCoroutine(PhaseOut(t));

        float rX = 0.04f * UnityEngine.Random.Range(damageTextXRandDis1, damageTextXRandDis2);
		if (t.position.x + rX > GUILibObject.right - 0.15f)
		{
			AniLib.PositionOnce_Accelerate(t, new Vector3(t.position.x - rX, t.position.y, t.position.z), 0.55f, new Vector3(-0.04f, 0.35f, 0f)).CreateEnd(0.55f, AniEndAction.doNothing, null);
		}
		else
		{
			AniLib.PositionOnce_Accelerate(t, new Vector3(t.position.x + rX, t.position.y, t.position.z), 0.55f, new Vector3(0.04f, 0.35f, 0f)).CreateEnd(0.55f, AniEndAction.doNothing, null);
		}
	}

	/// <summary>
	/// Mirror of DamageTextVer6_2 for text moving left, checked against the left edge.
	/// </summary>
	private void DamageTextVer6_2L(Transform t)
	{
		float rX = 0.14f * UnityEngine.Random.Range(damageTextXRandDis1, damageTextXRandDis2);
		if (t.position.x - rX < GUILibObject.left + 0.15f)
		{
			AniLib.PositionOnce_Accelerate(t, new Vector3(t.position.x + rX, t.position.y, t.position.z), 0.55f, new Vector3(0.14f, 1.225f, 0f)).CreateEnd(0.55f, AniEndAction.doNothing, DamageTextVer6_3);
		}
		else
		{
			AniLib.PositionOnce_Accelerate(t, new Vector3(t.position.x - rX, t.position.y, t.position.z), 0.55f, new Vector3(-0.14f, 1.225f, 0f)).CreateEnd(0.55f, AniEndAction.doNothing, DamageTextVer6_3L);
		}
	}

	/// <summary>
	/// Mirror of DamageTextVer6_3 for leftward movement.
	/// </summary>
	private void DamageTextVer6_3L(Transform t)
	{
		CoroutineControl.instance.StartCoroutine(PhaseOut(t));
		
		float rX = 0.04f * UnityEngine.Random.Range(damageTextXRandDis1, damageTextXRandDis2);
		if (t.position.x - rX < GUILibObject.left + 0.15f)
		{
			AniLib.PositionOnce_Accelerate(t, new Vector3(t.position.x + rX, t.position.y, t.position.z), 0.55f, new Vector3(0.04f, 0.35f, 0f)).CreateEnd(0.55f, AniEndAction.doNothing, null);
		}
		else
		{
			AniLib.PositionOnce_Accelerate(t, new Vector3(t.position.x - rX, t.position.y, t.position.z), 0.55f, new Vector3(-0.04f, 0.35f, 0f)).CreateEnd(0.55f, AniEndAction.doNothing, null);
		}
	}
	//end DamageText End//

	public void DisplayKiller()
	{
		if (PlayerData.mCurrentHP > 0 && killerIconT == null)
		{
			killerIconT = Icon.Create(RestoreGameplay.gameObjectDestoryEachGameT, IconIndex.ICON015, IconAnchor.MiddleCenter)
							.SetPresetScale(IconPresetScaleType.GAMEPLAY_ENEMY_SKILL)
							.transform;

			if (bossIconT == null)
			{
				killerIconT.position = new Vector3((x + normalisedWidth - 0.025f) * GUILibObject.width, myStatusIconT[0].position.y, GUILib.getLayerZPos(GUIDepthLayer.textLayer) - 1);
			}
			else
			{
				killerIconT.position = new Vector3((x + normalisedWidth - 0.025f) * GUILibObject.width, myStatusIconT[1].position.y - 0.01f, GUILib.getLayerZPos(GUIDepthLayer.textLayer) - 1);
			}

			killerAni = new AnimateScaleOnce_Spring().Init(killerIconT, 10, 10, 1, 0.5f, AniEndAction.doNothing, AniLib.OneScale);
		}
	}
	/// <summary>
	/// Only one boss icon at a time and none for fake enemies; a killer icon already shown moves
	/// down to the second row.
	/// </summary>
	public void DisplayBossIcon(IconIndex iconIndex)
	{
		if (fakeEnemyIndex != -1)
		{
			return;
		}
		if (bossIconT != null)
		{
			return;
		}
		lastBossIconUsed = iconIndex;
		bossIconT = Icon.Create(RestoreGameplay.gameObjectDestoryEachGameT, iconIndex, IconAnchor.MiddleCenter)
							.SetPresetScale(IconPresetScaleType.GAMEPLAY_ENEMY_SKILL)
							.transform;
		bossIconT.position = new Vector3((x + normalisedWidth - 0.025f) * GUILibObject.width, myStatusIconT[0].position.y, GUILib.getLayerZPos(GUIDepthLayer.textLayer) - 1);

		if (killerIconT)
		{
			killerIconT.position = new Vector3((x + normalisedWidth - 0.025f) * GUILibObject.width, myStatusIconT[1].position.y - 0.01f, GUILib.getLayerZPos(GUIDepthLayer.textLayer) - 1);
		}
		// Removes the icon on death; DestroyBossIcon keeps it while extra HP bars remain.
		dieEvent += DestroyBossIcon;
		if (fadeInBossIcon)
		{
			bossIconR = bossIconT.GetComponentInChildren<Renderer>();
			CoroutineControl.instance.StartCoroutine(FadeInIcon());
		}
	}
	/// <summary>
	/// Hides the new boss icon for 0.5 seconds after a bar change.
	/// </summary>
	IEnumerator FadeInIcon()
	{
		bossIconR.enabled = false;
		yield return new WaitForSeconds(0.5f);
		bossIconR.enabled = true;
	}
	private void FadingInIcon()
	{
		if (bossIconR == null || fadeOutValue < -1)
		{
			UpdateControl.myEvent -= FadingInIcon;
			return;
		}
		fadeOutValue -= 1 * Time.deltaTime;
		bossIconR.material.SetFloat("_Value", fadeOutValue);
	}
	/// <summary>
	/// With NONE any icon is removed, otherwise only when it matches the last one shown; the killer
	/// icon then moves back up to the top row.
	/// </summary>
	public void UnDisplayBossIcon(IconIndex iconIndex = IconIndex.NONE)
	{
		if (iconIndex != lastBossIconUsed && iconIndex != IconIndex.NONE)
			return;
		if (bossIconT)
		{
			Destroy(bossIconT.gameObject);
			bossIconT = null;
		}
		if (killerIconT)
		{
			killerIconT.position = new Vector3(killerIconT.position.x,
									myStatusIconT[0].position.y, 
									killerIconT.position.z);
		}
	}
	private void DestroyBossIcon(EnemyInstance enemyInstance = null)
	{
		if (additionalHPBar != null && additionalHPBar.Length > 0)
			return;

		if (bossIconT)
		{
			Destroy(bossIconT.gameObject);
			bossIconT = null;
		}
	}
	private void ChangeBossIconAnimation(Transform oldIconT, Transform newIconT)
	{
		newIconT.eulerAngles = new Vector3(0, 180, 0);
		oldIconT.parent = newIconT;
		CoroutineControl.instance.StartCoroutine(ChangeBossIconAnimation2());
	}
	IEnumerator ChangeBossIconAnimation2()
	{
		yield return new WaitForSeconds(1700f/1000f * 0.8f);
		UpdateControl.myEvent += UpdateChangeBossIconAni;
	}
	private void UpdateChangeBossIconAni()
	{
		float s = 1 + Mathf.Sin(Mathf.Deg2Rad * bossIconT.eulerAngles.y / 270 * 180);
		bossIconT.localScale = new Vector3(s, s, s);
		Vector3 endRotation = bossIconT.eulerAngles - new Vector3(0, 270, 0) * Time.deltaTime;
		if (endRotation.y <= 0 || endRotation.y >= 360)
		{
			bossIconT.eulerAngles = Vector3.zero;
			bossIconT.localScale = Vector3.one;
			Destroy(oldBossIconForAni.gameObject);
			UpdateControl.myEvent -= UpdateChangeBossIconAni;
			Time.timeScale = 1;
		}
		else
		{
			bossIconT.eulerAngles = endRotation;
		}
	}
	
	/// <summary>
	/// A fake death: the enemy fades to tmpDieAlpha, loses its statuses and killer icon, and its
	/// collider is turned off so it cannot be hit; RebirthFromTmpDie undoes it.
	/// </summary>
	public void TmpDie()
	{
		//should deActive heal effect too, and show die//
		isInstantKill = false;
		hided = true;
		if (killerIconT)
		{
			killerAni.End();
			Destroy(killerIconT.gameObject);
		}
		_AniDie();
		_RemoveAllStatus();
		monsterFaceT.GetComponentInChildren<Collider>().enabled = false;
	}
	/// <summary>
	/// Same as TmpDie but without animation, and it leaves isDead and waitingToDie unchanged.
	/// </summary>
	public void InstantTmpDie()
	{
		hided = true;
		if (killerIconT)
		{
			killerAni.End();
			Destroy(killerIconT.gameObject);
		}
		_InstantAniDie();
		_RemoveAllStatus();
		monsterFaceT.GetComponentInChildren<Collider>().enabled = false;
	}
	/// <summary>
	/// Brings a fake-dead enemy back with full HP and a full ready countdown; the flags are only
	/// cleared after the 1.3-second fade in _AniReAppear.
	/// </summary>
	public void RebirthFromTmpDie(bool reduceEndRoundBlock = false)
	{
		hided = false;
		monsterFaceT.GetComponentInChildren<Collider>().enabled = true;
		enemyHPBar.ChangeToInstantly(1f);
		
		CoroutineControl.instance.StartCoroutine(_AniReAppear(reduceEndRoundBlock));
		mData.mCurrentHP = mData.mMaxHP;
		mData.mReadyRound = mData.mTotalReadyRound;
		UpdateRoundDisplay();
		predictHP = mData.mMaxHP + 1;
	}
	
	//Icon//
	public void DestroyIcon(bool removeKillerIcon = true)
	{
		if (killerIconT != null && removeKillerIcon)
		{
			killerAni.End();
			Destroy(killerIconT.gameObject);
		}
		for (int i = 0; i < myStatusIconGO.Length; i++)
		{
			myStatusIconGO[i].SetActive(false);
			if (additionalIconEffectT[i] != null)
			{
				Destroy(additionalIconEffectT[i].gameObject);
			}
		}
	}
	private void _RemoveAllStatus()
	{
		for (int i = 0; i < myStatusIconGO.Length; i++)
		{
			myStatusIconGO[i].SetActive(false);
			if (additionalIconEffectT[i] != null)
			{
				Destroy(additionalIconEffectT[i].gameObject);	//debuff show icon destroy, what about attack one//
			}
		}
	}
	/// <summary>
	/// Fades every visible part to tmpDieAlpha over 1.3 seconds and marks the enemy dead and
	/// waiting to die.
	/// </summary>
	private void _AniDie()
	{
		myR.material.shader = ShaderLib.monsterDieShader;
		myR.gameObject.AddComponent<AnimateOnce_Alpha>().init(tmpDieAlpha, 1.3f, AniEndAction.destroyScript, null);
		rd_JText.myR.material.shader = ShaderLib.normalShader;
		rd_JText.gameObject.AddComponent<AnimateOnce_Alpha>().init(tmpDieAlpha, 1.3f, AniEndAction.destroyScript, null);
		roundLeft_JText.gameObject.AddComponent<AnimateOnce_Alpha>().init(tmpDieAlpha, 1.3f, AniEndAction.destroyScript, null);

		enemyHPBar.ChangeToInstantly(0f);
		FadeOutHPBar(1.3f);

		shadowGO.AddComponent<AnimateOnce_Alpha>().init(tmpDieAlpha, 1.3f, AniEndAction.destroyScript, null);
		waitingToDie = true;
		isDead = true;
	}
	private void _InstantAniDie()
	{
		myR.material.color = new Color(1, 1, 1, tmpDieAlpha);
		rd_JText.myR.material.shader = ShaderLib.normalShader;
		rd_JText.myR.material.color = new Color(1, 1, 1, tmpDieAlpha);
		roundLeft_JText.myR.material.color = new Color(roundLeft_JText.myR.material.color.r,
														roundLeft_JText.myR.material.color.g, 
														roundLeft_JText.myR.material.color.b, 
														tmpDieAlpha);
		ChangeHPBarAlpha(tmpDieAlpha);
		shadowGO.renderer.material.color = new Color(1, 1, 1, tmpDieAlpha);
	}
	/// <summary>
	/// reduceEndRoundBlock lowers the round-end block counter once, after the fade ends.
	/// </summary>
	private IEnumerator _AniReAppear(bool reduceEndRoundBlock = false)
	{
		myR.gameObject.AddComponent<AnimateOnce_Alpha>().init(1, 1.3f, AniEndAction.destroyScript, null);
		rd_JText.gameObject.AddComponent<AnimateOnce_Alpha>().init(1, 1.3f, AniEndAction.destroyScript, null);
		roundLeft_JText.gameObject.AddComponent<AnimateOnce_Alpha>().init(1, 1.3f, AniEndAction.destroyScript, null);

		FadeInHPBar(1.3f);

		shadowGO.AddComponent<AnimateOnce_Alpha>().init(1, 1.3f, AniEndAction.destroyScript, null);
		yield return new WaitForSeconds(1.3f);
		myR.material.shader = ShaderLib.monsterFlashShader;
		waitingToDie = false;
		isDead = false;
		Labyrinth.CalculateDisplayKiller(this);
		if (reduceEndRoundBlock)
		{
			Labyrinth.blockEndWholeRoundCounter--;
		}
	}
	
	

	/// <summary>
	/// Shows a bobbing hint when the given element is better or worse against this enemy, and
	/// nothing for a neutral match; the two cases use the same two points in opposite order.
	/// </summary>
	public void DisplayAttackHint(int element)
	{
		if (Element.IsBetterThan(element, mData.mElement))
		{
			attackHintT = Icon.Create(null, IconIndex.ICON010, IconAnchor.MiddleCenter)
							.SetPresetScale(IconPresetScaleType.GAMEPLAY_ATTACK_HINT)
							.transform;
			tmpV3 = GUILib.cameraPosToGUICameraPos(monsterFaceT.position);
			attackHintT.position = new Vector3
			(
				 tmpV3.x,
				 (-GUILibObject.height * HPBarY) + 0.4f,
				 GUILib.getLayerZPos(GUIDepthLayer.monsterFace) - 1
			);
			attackHintT.parent = monsterFaceT;
			attackHintGO = attackHintT.gameObject;
			attackHintGO.AddComponent<Animate_Transform>().Init(
				new Vector3[] 
				{
					new Vector3(attackHintT.position.x, (-GUILibObject.height * HPBarY) + 0.1f, attackHintT.position.z),
					attackHintT.position
				}
				, 0.7f, CurveMode.pulse, -1, AniEndAction.disableGO, null
			);

		}
		else if (Element.IsWorseThan(element, mData.mElement))
		{
			attackHintT = Icon.Create(null, IconIndex.ICON011, IconAnchor.MiddleCenter)
							.SetPresetScale(IconPresetScaleType.GAMEPLAY_ATTACK_HINT)
							.transform;
			tmpV3 = GUILib.cameraPosToGUICameraPos(monsterFaceT.position);
			attackHintT.position = new Vector3
			(
				 tmpV3.x,
				 (-GUILibObject.height * HPBarY) + 0.4f,
				 GUILib.getLayerZPos(GUIDepthLayer.monsterFace) - 1
			);
			attackHintT.parent = monsterFaceT;
			attackHintGO = attackHintT.gameObject;
			attackHintGO.AddComponent<Animate_Transform>().Init(
				new Vector3[] 
				{
					attackHintT.position,
					new Vector3(attackHintT.position.x, (-GUILibObject.height * HPBarY) + 0.1f, attackHintT.position.z)
				}
				, 0.7f, CurveMode.pulse, -1, AniEndAction.disableGO, null
			);

		}
	}
	public void UnDisplayAttackHint()
	{
		Destroy(attackHintGO);
	}
	
	/// <summary>
	/// Index in Labyrinth.BattleZoneEnemy, or -1 when the enemy is not in the list.
	/// </summary>
	public int GetID()
	{
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
			if (Labyrinth.BattleZoneEnemy[i] == this)
				return i;
		return -1;
	}

	/// <summary>
	/// Removes every slot holding the status, packs the slots to the front and slides the moved
	/// icons from their old spots; statuses are not deactivated here.
	/// </summary>
	public void RemoveStatusIcon(Status status)
	{
		if (!isDead)
		{
			// val[i] holds the slot index that the icon now in slot i came from; entries equal to
			// their own index did not move.
			int[] val = new int[] { 0, 1, 2, 3 };
			for (int i = 0; i < myStatusCounter; i++)
			{
				if (myStatus[i] == status)
				{
					for (int j = i; j < myStatusCounter - 1; j++)
					{
						myStatus[j] = myStatus[j + 1];
						myStatusIconKIcon[j].SetIcon(myStatusIconKIcon[j + 1].iconIndex);
						val[j] = val[j + 1];
						if (myStatusTurnLeftText != null)
							myStatusTurnLeftText[j].text = myStatusTurnLeftText[j + 1].text;

						if (additionalIconEffectT[j + 1] != null)
						{
							additionalEffectOffset[j] = additionalEffectOffset[j + 1];
							additionalIconEffectT[j] = additionalIconEffectT[j + 1];
							additionalIconEffectT[j + 1] = null;
							additionalIconEffectT[j].position = myStatusIconT[j].position + additionalEffectOffset[j];
							additionalIconEffectT[j].parent = myStatusIconT[j];
						}
					}
					myStatusIconGO[myStatusCounter - 1].SetActive(false);

					if (additionalIconEffectT[myStatusCounter - 1] != null)
					{
						Destroy(additionalIconEffectT[myStatusCounter - 1].gameObject);
					}
					myStatusCounter--;

					// Checks the same index again, because a new status was shifted into it.
					i--;
				}
				else
				{
					if (myStatusTurnLeftText != null)
						myStatusTurnLeftText[i].text = myStatus[i].turnLeftDisplay;
				}
			}
			// Example: three statuses with slot 1 removed give val 0, 2, 2, 3 and a count of 2, so
			// slot 1 starts at slot 2's old position and slides to its own.
			for (int i = 0; i < myStatusCounter; i++)
			{
				if (val[i] != i)
				{
					myStatusIconT[i].position = myStatusIconOriPos[val[i]];
					myStatusIconGO[i].AddComponent<Animate_TransformTarget>().Init(new Vector3(0, 10, 0), myStatusIconOriPos[i], -1, AniEndAction.disableGO, null);
				}
			}
		}
	}
	//end round update icons 1 round ended 1 round left//
	public void UpdateStatusDuringEndRound()
	{
		if (!isDead)
		{
			int[] val = new int[] { 0, 1, 2, 3 };
			for (int i = 0; i < myStatusCounter; i++)
			{
				if (myStatus[i].FunctionCalledEachEndRound(this))
				{
					for (int j = i; j < myStatusCounter - 1; j++)
					{
						myStatus[j] = myStatus[j + 1];
						myStatusIconKIcon[j].SetIcon(myStatusIconKIcon[j + 1].iconIndex);
						val[j] = val[j + 1];
						if (myStatusTurnLeftText != null)
							myStatusTurnLeftText[j].text = myStatusTurnLeftText[j + 1].text;

						if (additionalIconEffectT[j + 1] != null)
						{
							additionalEffectOffset[j] = additionalEffectOffset[j + 1];
							additionalIconEffectT[j] = additionalIconEffectT[j + 1];
							additionalIconEffectT[j + 1] = null;
							additionalIconEffectT[j].parent = myStatusIconT[j];
							additionalIconEffectT[j].position = myStatusIconT[j].position + additionalEffectOffset[j];
						}
					}
					myStatusIconGO[myStatusCounter - 1].SetActive(false);
					if (additionalIconEffectT[myStatusCounter - 1] != null)
					{
						Destroy(additionalIconEffectT[myStatusCounter - 1].gameObject);
					}
					myStatusCounter--;

					i--;
				}
				else
				{
					if (myStatusTurnLeftText != null)
						myStatusTurnLeftText[i].text = myStatus[i].turnLeftDisplay;
				}
			}
			for (int i = 0; i < myStatusCounter; i++)
			{
				if (val[i] != i)
				{
					myStatusIconT[i].position = myStatusIconOriPos[val[i]];
					myStatusIconGO[i].AddComponent<Animate_TransformTarget>().Init(new Vector3(0, 10, 0), myStatusIconOriPos[i], -1, AniEndAction.disableGO, null);
				}
			}
		}
	}

	/// <summary>
	/// Attaches an effect next to a status icon; the first effect on a slot becomes its anchor,
	/// later ones are parented to that anchor, and if the status is not shown yet the attempt is
	/// repeated one frame later.
	/// </summary>
	public void AddAdditionalEffectToStatusIcon(EnemyStatus enemyStatus, Transform t, Vector3 offSet)
	{
		int index = GetStatusIconIndex(enemyStatus);
		if (index != -1)
		{
			t.position = myStatusIconT[index].position + offSet;
			if (additionalIconEffectT[index] == null)
			{
				additionalIconEffectT[index] = t;
				additionalEffectOffset[index] = offSet;
				additionalIconEffectT[index].parent = RestoreGameplay.gameObjectDestoryEachGameT;
			}
			else
			{
				t.parent = additionalIconEffectT[index];
			}
		}
		else
		{
			CoroutineControl.instance.StartCoroutine(_AddAdditionalEffectToStatusIcon(enemyStatus, t, offSet));
		}
	}
	
	/// <summary>
	/// Destroys the effect when the status still has no icon a frame later.
	/// </summary>
	private IEnumerator _AddAdditionalEffectToStatusIcon(EnemyStatus enemyStatus, Transform t, Vector3 offSet)
	{
		yield return new WaitForSeconds(0f);	//do one frame later to make called effect do before status icon display//
		int index = GetStatusIconIndex(enemyStatus);
		if (index == -1)
		{
			Destroy(t.gameObject);
			yield break;
		}
		t.position = myStatusIconT[index].position + offSet;
		if (additionalIconEffectT[index] == null)
		{
			additionalIconEffectT[index] = t;
			additionalEffectOffset[index] = offSet;
			additionalIconEffectT[index].parent = RestoreGameplay.gameObjectDestoryEachGameT;
		}
		else
		{
			t.parent = additionalIconEffectT[index];
		}
	}

	/// <summary>
	/// Linear scan of the used slots; -1 when the status is not shown.
	/// </summary>
	public int GetStatusIconIndex(EnemyStatus enemyStatus)
	{
		for (int i = 0; i < myStatusCounter; i++)
		{
			if (myStatus[i] == enemyStatus)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Does nothing while blockStatusCounter is above 0.
	/// </summary>
	public void AddStatus(EnemyStatus status)
	{
		if (blockStatusCounter > 0)
		{
			return;
		}

		// A combinable status with the same grouping and level merges into the existing one up to
		// maxCanCombineNum; either way the new status is not added.
		if (status.maxCanCombineNum >= 0)	//it's combinizable//
		{
			for (int i = 0; i < myStatusCounter; i++)
			{
				if (myStatus[i].grouping == status.grouping && myStatus[i].lv == status.lv)
				{
					if (myStatus[i].alreadyCombinedNum < status.maxCanCombineNum)
					{
						myStatus[i].Combine(status);
					}
					return;
				}
			}
		}
		// Activates first and then deactivates and removes every existing status that cannot
		// coexist with it.
		status.Activate(this);
		for (int i = 0; i < myStatusCounter; i++)
		{
			if (!Status.CheckCanCoexist(myStatus[i], status))
			{
				myStatus[i].DeActivate();
				for (int j = i; j < myStatusCounter - 1; j++)
				{

					myStatusIconKIcon[j].SetIcon(myStatusIconKIcon[j + 1].iconIndex);
					myStatus[j] = myStatus[j + 1];
					if (myStatusTurnLeftText != null)
						myStatusTurnLeftText[j].text = myStatus[j + 1].turnLeftDisplay;

				}
				myStatusCounter--;
				i--;
			}
		}
		// With a free slot the status is appended; with all four full, the oldest in slot 0 is
		// deactivated, the others shift down and the new one takes slot 3.
		if (myStatusCounter < myStatus.Length)
		{
			myStatus[myStatusCounter] = status;
			myStatusIconGO[myStatusCounter].SetActive(true);
			if (myStatusTurnLeftText != null)
				myStatusTurnLeftText[myStatusCounter].text = status.turnLeftDisplay;
			myStatusIconKIcon[myStatusCounter].SetIcon(status.iconIndex);
			new AnimateScaleOnce_Spring().Init(myStatusIconT[myStatusCounter], 10, 10, 1, 0.5f, AniEndAction.doNothing, AniLib.OneScale);
			myStatusCounter++;
		}
		else
		{
			myStatus[0].DeActivate();
			for (int i = 0; i < myStatus.Length - 1; i++)
			{
				myStatusIconKIcon[i].SetIcon(myStatusIconKIcon[i + 1].iconIndex);
				if (myStatusTurnLeftText != null)
					myStatusTurnLeftText[i].text = myStatusTurnLeftText[i + 1].text;
				if (additionalIconEffectT[i + 1] != null)
				{
					additionalEffectOffset[i] = additionalEffectOffset[i + 1];
					additionalIconEffectT[i] = additionalIconEffectT[i + 1];
					additionalIconEffectT[i + 1] = null;
					additionalIconEffectT[i].parent = myStatusIconT[i];
					additionalIconEffectT[i].position = myStatusIconT[i].position + additionalEffectOffset[i];

				}
				else
				{
					if (additionalIconEffectT[i] != null)
					{
						Destroy(additionalIconEffectT[i].gameObject);
					}
				}
				myStatus[i] = myStatus[i + 1];
			}
			myStatusIconKIcon[myStatus.Length - 1].SetIcon(status.iconIndex);
			myStatus[myStatus.Length - 1] = status;
			if (myStatusTurnLeftText != null)
				myStatusTurnLeftText[myStatus.Length - 1].text = status.turnLeftDisplay;
			new AnimateScaleOnce_Spring().Init(myStatusIconT[3], 10, 10, 1, 0.5f, AniEndAction.doNothing, AniLib.OneScale);
		}
		// Second activation step, run once the status has its slot.
		status.Activate2(this);	//may be destroy self if no boss//
	}
	/// <summary>
	/// Adds the status after 0.2 seconds.
	/// </summary>
	public IEnumerator DelayAddStatus(EnemyStatus status)
	{
		yield return new WaitForSeconds(0.2f);
		AddStatus(status);
	}
	
	/// <summary>
	/// Deactivates all statuses but leaves their icons; Die() relies on DestroyIcon or OneHPBarKOed
	/// for the icons.
	/// </summary>
	public void DeActivateAllStatus()
	{
		for (int i = 0; i < myStatusCounter; i++)
		{
			myStatus[i].DeActivate();
		}
		myStatusCounter = 0;
	}

	public void DeActivateAllStatusWithIcon()
	{
		for (int i = 0; i < myStatusCounter; i++)
		{
			myStatusIconGO[i].SetActive(false);
			if (additionalIconEffectT[i] != null)
			{
				Destroy(additionalIconEffectT[i].gameObject);
			}
			myStatus[i].DeActivate();
		}
		myStatusCounter = 0;
	}

	/// <summary>
	/// True if any used slot holds a status with this id.
	/// </summary>
	public bool HaveStatus(int id)
	{
		for (int i = 0; i < myStatusCounter; i++)
		{
			if (myStatus[i].id == id)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the first status with this id, or null.
	/// </summary>
	public EnemyStatus GetStatus(int id)
	{
		for (int i = 0; i < myStatusCounter; i++)
		{
			if (myStatus[i].id == id)
				return myStatus[i];
		}
		return null;
	}


	public EnemyStatus GetStatus(Type type)
	{
		for (int i = 0; i < myStatusCounter; i++)
		{
			if (myStatus[i].GetType() == type)
				return myStatus[i];
		}
		return null;
	}

	public EnemyStatus GetStatusByGrouping(int grouping)
	{
		for (int i = 0; i < myStatusCounter; i++)
		{
			if (myStatus[i].grouping == grouping)
				return myStatus[i];
		}
		return null;
	}

	/// <summary>
	/// Raises the ready round at most once per round, until UpdateRound allows it again.
	/// </summary>
	public void AddRoundNonRepeat(bool updateDisplay)
	{
		if (notUpdatedRoundThisRound)
		{
			notUpdatedRoundThisRound = false;
			mData.mReadyRound++;
			if (updateDisplay)
				UpdateRoundDisplay();
		}
	}

	/// <summary>
	/// Refreshes the turn text of each slot holding this id; myStatusTurnLeftText is set up in
	/// FirstInit.
	/// </summary>
	public void ResetStatusRoundNum(int id)
	{
		for (int i = 0; i < myStatusCounter; i++)
		{
			if (myStatus[i].id == id)
				myStatusTurnLeftText[i].text = myStatus[i].turnLeftDisplay;
		}
	}
}
