using UnityEngine;
using System.Collections;
using System.Linq;

/// <summary>
/// A team member in the row under the enemies: its data, its active skill with the cooldown, the
/// power it gathers in a round, and the flags skills set on it by key. Tapping it casts the skill
/// once the cooldown has run down.
/// </summary>
public class PlayerMonsterInstance : MonoBehaviour
{
	public PlayerMonsterData mData;
	public ActiveSkill activeSkill;
	public NormalSkill[] overrideNormalSkills;
	public ActiveSkill[] overrideActiveSkills;
	public int[] overrideActiveSkillCD;
	/// <summary>
	/// Place in Labyrinth.LevelPlayerMonster; _team is the team slot (the helper is 5).
	/// </summary>
	public int arrayIndex, _team;
	public Transform myT, onOffActiveSkillT;
	public Renderer playerMonsterR;
	public GameObject borderEffectGO, overrideSkillEffectGO;
	public JText powerText, cdText;
	public KeyedFlag considerEnemyDefence = new KeyedFlag(true), playerCanUseSkill = new KeyedFlag(true), freezeCDCountDown = new KeyedFlag(false);

	EffectProperty effectProperty = new EffectProperty();

	/// <summary>
	/// How the member's attacks look; the default shows the element's own hit effect.
	/// </summary>
	public class EffectProperty
	{
		public AttackEffectType attackEffectType;

		public AttackEffectType GetAttackEffectType()
		{
			return attackEffectType;
		}
	}

	public void Init(PlayerMonsterData data, int arrayIndex, int team)
	{
		mData = data;
		data.playerMonsterInstance = this;
		this.arrayIndex = arrayIndex;
		_team = team;
		myT = transform;
		name = "Member" + arrayIndex;
		myT.position = new Vector3(GUILibObject.left + (arrayIndex + 0.5f) * GUILibObject.width / 6, -0.4f * GUILibObject.height, GUILib.getLayerZPos(GUIDepthLayer.playerFace));
		playerMonsterR.material.mainTexture = Resources.Load("MonsterIcon/" + data.id) as Texture2D;
		activeSkill = MakeSkill(data.mActiveSkill.skillId);
		OverrideMonsterData.Entry entry;
		if (OverrideMonsterData.entries.TryGetValue(data.id, out entry) && entry.normalSkills != null && entry.normalSkills.Length > 0)
		{
			overrideNormalSkills = entry.normalSkills;
			overrideActiveSkills = entry.normalSkills.Select(s => MakeSkill(s.skillId)).ToArray();
			overrideActiveSkillCD = entry.activeSkillCD ?? entry.normalSkills.Select(s => s.cooldown).ToArray();
			activeSkill = overrideActiveSkills[0];
			data.totalActiveSkillRound = data.currentActiveSkillRound = overrideActiveSkillCD[0];
		}
		DisableOverrideSkillEffect();
		// An on/off skill marks the member while it is on.
		if (activeSkill.activeSkillType == 1)
			((OnOffActiveSkill)activeSkill).CreateIcon(this);
	}

	static ActiveSkill MakeSkill(int skillId)
	{
		if (skillId < 0 || skillId >= ActiveSkill.initActiveSkill.Length)
		{
			RestoreGameplay.protectedData.errorCode |= RestoreGameplay.ACTIVESKILL_OUTOFRANGE_EERROR;
			skillId = 0;
		}
		return ActiveSkill.initActiveSkill[skillId]();
	}

	/// <summary>
	/// The tap: casts the skill (the combined skill when the team allows it) if the cooldown has
	/// run down and nothing blocks it.
	/// </summary>
	void OnTap()
	{
		if (mData.currentActiveSkillRound > 0)
		{
			ActiveSkillInfoBox.Display(this);
			return;
		}
		if (Puzzle.duringMoveGem || Puzzle.duringPuzzleRound || !Labyrinth.isDuringBattlePhase
			|| playerCanUseSkill.isFalse || PlayerData.mCurrentHP <= 0 || Labyrinth.IsAllEnemyDead())
			return;
		ActiveSkill skill = activeSkill;
		PlayerMonsterInstance[] casters = { this };
		if (mData.HaveSecondNormalSkillAndSetTheSkill())
		{
			skill = mData.secondActiveSkill;
			casters = mData.currentSkillPlayers;
		}
		if (!skill.CheckCanUse())
			return;
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		RestoreGameplay.SkillUsedTime[_team]++;
		if (Labyrinth.protectedData.currentWaveIndex1 >= 0)
			RestoreGameplay.skillUsedPerWave[Labyrinth.protectedData.currentWaveIndex1][_team]++;
		SkillInstance.UseSkillEvent(skill);
		skill.Activate(this);
		// An on/off skill stays ready, so that the next tap switches it off.
		if (skill.activeSkillType != 1)
			foreach (PlayerMonsterInstance pm in casters)
				pm.StartCooldown();
		Puzzle.isTempDisableCanNextStep = false;
		StartCoroutine(EndUseSkill(skill));
	}

	IEnumerator EndUseSkill(ActiveSkill skill)
	{
		yield return new WaitForSeconds(1f);
		SkillInstance.EndUseSkillEvent(skill, this);
		Labyrinth.CalculateDisplayKiller();
		// A skill that leaves no enemy standing ends the zone as a round would.
		if (Labyrinth.isDuringBattlePhase && !Puzzle.duringPuzzleRound && Labyrinth.IsAllEnemyDead())
		{
			Puzzle.ResetPuzzleImmediate();
			Labyrinth.instance.StartCoroutine(Labyrinth.instance.EndBattleZone());
		}
	}

	void StartCooldown()
	{
		mData.currentActiveSkillRound = mData.totalActiveSkillRound;
		mData.skillState = false;
		borderEffectGO.SetActive(false);
	}

	/// <summary>
	/// One round passed: the cooldown runs down unless a skill holds it.
	/// </summary>
	public void UpdateRound()
	{
		if (mData.currentActiveSkillRound <= 0 || freezeCDCountDown.isTrue)
			return;
		mData.currentActiveSkillRound--;
		if (mData.currentActiveSkillRound == 0)
			ReadyTheSkill();
	}

	// Skills and the tutorial set the cooldown directly: the number shown follows it every frame.
	void Update()
	{
		cdText.text = mData.currentActiveSkillRound > 0 ? mData.currentActiveSkillRound.ToString() : string.Empty;
	}

	public void ReadyTheSkill()
	{
		mData.skillState = true;
		borderEffectGO.SetActive(true);
	}

	public void MakeCDZeroWithEffect()
	{
		mData.currentActiveSkillRound = 0;
		ReadyTheSkill();
		new AnimateScaleOnce_Spring().Init(myT, 10, 10, 1, 0.5f, AniEndAction.doNothing, AniLib.OneScale);
	}

	/// <summary>
	/// A charge ball arrived: the shown power counts up toward the round's power.
	/// </summary>
	public void GainPower(float power)
	{
		mData.mCurrentPower += power;
		powerText.text = ((int)mData.mCurrentPower).ToString();
	}

	/// <summary>
	/// The round's power changed (combo or skills): the number jumps to it.
	/// </summary>
	public void JumpDigital()
	{
		mData.mCurrentPower = mData.mAimPower;
		powerText.text = ((int)mData.mAimPower).ToString();
		new AnimateScaleOnce_Spring().Init(powerText.myT, 10, 10, 1, 0.5f, AniEndAction.doNothing, AniLib.OneScale);
	}

	public void ResetPower()
	{
		mData.mCurrentPower = 0;
		powerText.text = string.Empty;
	}

	/// <summary>
	/// The leader's or helper's passive acted: the face bounces.
	/// </summary>
	public void UsePassiveSkill()
	{
		new AnimateScaleOnce_Spring().Init(myT, 10, 10, 1, 0.5f, AniEndAction.doNothing, AniLib.OneScale);
	}

	public EffectProperty GetMonsterEffectProperty()
	{
		return effectProperty;
	}

	public void EnableOverrideSkillEffect()
	{
		overrideSkillEffectGO.SetActive(overrideActiveSkills != null);
	}

	public void DisableOverrideSkillEffect()
	{
		overrideSkillEffectGO.SetActive(false);
	}

	public void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = mData.currentActiveSkillRound;
		saveArray[saveArrayCounter++] = mData.totalActiveSkillRound;
	}

	public void Load(int[] saveArray, ref int saveArrayCounter)
	{
		mData.currentActiveSkillRound = saveArray[saveArrayCounter++];
		mData.totalActiveSkillRound = saveArray[saveArrayCounter++];
		if (mData.currentActiveSkillRound == 0)
			ReadyTheSkill();
		else
		{
			mData.skillState = false;
			borderEffectGO.SetActive(false);
		}
	}

	public void Destroy()
	{
		Destroy(gameObject);
	}
}
