using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The 6x5 board at the bottom of the screen. Gem i sits in column i % 6 and row i / 6, row 0 at
/// the top. A finger drags one gem along a path, swapping it with each gem it passes, until the
/// finger lifts or the time bar runs out; then runs of the same element are eaten as combos, the
/// gems above fall and new ones drop in, again until nothing matches, and the round goes to
/// Labyrinth.
/// </summary>
public class Puzzle : MonoBehaviour
{
	public static Puzzle instance, protectedInstance;
	public static DummyData protectedData { get { return ACManager.GetInstance().GetACData(); } }

	public static int numOfPuzzleGem = 30, vertLineCount = 5;
	public static float puzzleWorldWidth;
	public static PuzzleGem[] allPuzzleGems;
	public static PuzzleGem fakeCurrentGem, gemAnimationFake1;
	public static TimeBar timeBar;
	public static bool duringMoveGem, duringPuzzleRound, isFirstFrameAfterMoveGem, isTempDisableCanNextStep, haveNonIntPointMove;
	public static int numOfNonCheatingMove, timeChangedPosThisMoveGem, timeGemMovedThisMoveGem, blockExtraRound, blockGameOverAniCounter;
	public static bool[] haveErasedEachRound = new bool[7], haveActualErasedEachRound = new bool[7], haveErasedLv2EachRound = new bool[7], haveActualErasedLv2EachRound = new bool[7];
	/// <summary>
	/// Holds the skills that change which elements drop, in the order they apply.
	/// </summary>
	public static ChangeDropChanceObject changeDropChanceObject = new ChangeDropChanceObject();

	static readonly List<KeyValuePair<int, Action>> changeTimeFuncs = new List<KeyValuePair<int, Action>>();
	static readonly List<int>[] fullAttackAmounts = Enumerable.Range(0, 7).Select(i => new List<int>()).ToArray();
	static int fixedDropCounter;
	static Animate_Vibrate vibrate;

	public PuzzleGem gemPrefab;
	public Transform boardT;
	public PuzzleGem[] puzzleGems;
	public int additionalCombo;
	public bool blockHaveMoved, useFixedDrop;
	public KeyedFlag lockComboDamageMultiplier = new KeyedFlag(false);

	bool canMove;
	int currentGem = -1;

	void Awake()
	{
		instance = protectedInstance = this;
		timeBar = GetComponentInChildren<TimeBar>();
	}

	/// <summary>
	/// The first game only: builds the gems and deals a board.
	/// </summary>
	public void MyStart()
	{
		puzzleWorldWidth = GUILibObject.width / 6f;
		for (int i = 0; i < numOfPuzzleGem; i++)
			PuzzleGem.positions[i] = new Vector3(GUILibObject.left + (i % 6 + 0.5f) * puzzleWorldWidth, GUILibObject.bottom + (vertLineCount - i / 6 - 0.5f) * puzzleWorldWidth, GUILib.getLayerZPos(GUIDepthLayer.puzzleGem));
		allPuzzleGems = new PuzzleGem[48];
		for (int i = 0; i < allPuzzleGems.Length; i++)
		{
			allPuzzleGems[i] = (PuzzleGem)Instantiate(gemPrefab);
			allPuzzleGems[i].transform.parent = boardT;
			allPuzzleGems[i].transform.localScale = Vector3.one * puzzleWorldWidth;
		}
		puzzleGems = allPuzzleGems.Take(numOfPuzzleGem).ToArray();
		fakeCurrentGem = allPuzzleGems[numOfPuzzleGem];
		gemAnimationFake1 = allPuzzleGems[numOfPuzzleGem + 1];
		for (int i = numOfPuzzleGem; i < allPuzzleGems.Length; i++)
			allPuzzleGems[i].myR.enabled = false;
		RandomiseAllElements();
		enable();
	}

	/// <summary>
	/// Deals a new board of level-1 gems with no runs on it.
	/// </summary>
	public void RandomiseAllElements()
	{
		for (int i = 0; i < numOfPuzzleGem; i++)
		{
			PuzzleGem gem = puzzleGems[i];
			gem.Place(i);
			gem.gemLv = 1;
			do
				gem.element = RandLib.Range(1, 7, 5);
			while (i % 6 >= 2 && gem.element == puzzleGems[i - 1].element && gem.element == puzzleGems[i - 2].element
				|| i / 6 >= 2 && gem.element == puzzleGems[i - 6].element && gem.element == puzzleGems[i - 12].element);
			gem.UpdateAppearance(0);
		}
	}

	/// <summary>
	/// Clears the board's rules for a new game or a rebuilt team; the gems stay.
	/// </summary>
	public static void Reset()
	{
		changeDropChanceObject.Clear();
		changeTimeFuncs.Clear();
		foreach (List<int> l in fullAttackAmounts)
			l.Clear();
		DummyData d = protectedData;
		for (int i = 0; i < Element.NUM_ELEMENT; i++)
		{
			d.elementMap[i] = i;
			d.matchCountForEachElement[i] = 3;
			d.mustDropNumOfLv1[i] = d.mustDropNumOfLv2[i] = d.mustDropNum1stPriority[i] = 0;
		}
		d.canOnlyHaveThisElement.Set(new int[7]);
		d.oriTimeBarCountDownTime = d.timeBarCountDownTime = 5f;
		d.comboDamageMultiplier = d.comboHeartMultiplier = 0.25f;
		d.lv2GemComboFactor = 0.15f;
		d.forceAttackAllEnemy = 0;
		d.isFreeToMoveWithinTime = false;
		d.haveMoved = false;
		fixedDropCounter = 0;
		isTempDisableCanNextStep = false;
		blockExtraRound = blockGameOverAniCounter = 0;
		if (instance != null)
		{
			instance.useFixedDrop = false;
			instance.lockComboDamageMultiplier.Reset();
		}
	}

	#region Showing the board

	public static void enable()
	{
		instance.boardT.gameObject.SetActive(true);
	}

	public static void disable()
	{
		ResetPuzzleImmediate();
		instance.boardT.gameObject.SetActive(false);
	}

	/// <summary>
	/// The board comes up at the start of a battle.
	/// </summary>
	public static IEnumerator AniAppear(bool isRestoring = false)
	{
		enable();
		for (int i = 0; i < numOfPuzzleGem; i++)
			instance.puzzleGems[i].UpdateAppearance(0);
		yield return new WaitForSeconds(isRestoring ? 0.1f : 0.5f);
		// The battle's GUI buttons (the menu) take taps from here on.
		GUILibObject.EnableGUIButton();
		SkillInstance.PuzzleAppearedEvent();
	}

	/// <summary>
	/// Stops any drag at once and puts every gem back in its cell.
	/// </summary>
	public static void ResetPuzzleImmediate()
	{
		duringMoveGem = duringPuzzleRound = false;
		instance.canMove = false;
		instance.currentGem = -1;
		timeBar.end();
		EndNewTimeBar();
		for (int i = 0; i < numOfPuzzleGem; i++)
			instance.puzzleGems[i].Place(i);
		fakeCurrentGem.myR.enabled = gemAnimationFake1.myR.enabled = false;
	}

	public static void EndNewTimeBar()
	{
		timeBar.gameObject.SetActive(false);
	}

	public static void SetBsoardVibrate()
	{
		if (vibrate == null)
			vibrate = instance.boardT.gameObject.AddComponent<Animate_Vibrate>().init(0.1f, 3, 0.35f, 0.5f, AniEndAction.disableScript, null);
		vibrate.enabled = false;
	}

	public static void boardVibrate()
	{
		SetBsoardVibrate();
		vibrate.reInit();
	}

	#endregion

	#region Moving gems

	/// <summary>
	/// The team may move gems again (a zone entered or a round ended).
	/// </summary>
	public void StartRound()
	{
		InactivatePuzzle.StartLighten();
		canMove = true;
		protectedData.haveMoved = false;
	}

	void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch t = Input.GetTouch(0);
			Finger(t.phase, t.position);
		}
	}

	/// <summary>
	/// The board fills the screen's width at its bottom, one cell a sixth of the width square.
	/// </summary>
	static int CellAt(Vector2 screenPos)
	{
		float cell = Screen.width / 6f;
		int x = (int)(screenPos.x / cell), y = vertLineCount - 1 - (int)(screenPos.y / cell);
		return screenPos.x < 0 || screenPos.y < 0 || x > 5 || y < 0 ? -1 : y * 6 + x;
	}

	void Finger(TouchPhase phase, Vector2 screenPos)
	{
		int cell = CellAt(screenPos);
		if (phase == TouchPhase.Began)
		{
			if (canMove && !duringPuzzleRound && !isTempDisableCanNextStep && cell >= 0 && TakesInput())
				FingerDown(cell);
		}
		else if (!duringMoveGem)
			return;
		else if (phase == TouchPhase.Moved || phase == TouchPhase.Stationary)
		{
			if (cell >= 0)
				MoveTo(cell);
		}
		else
			FingerUp();
	}

	/// <summary>
	/// Not while the menus have the input, the battle's input is blocked or a mask covers it.
	/// </summary>
	static bool TakesInput()
	{
		return !InputListener.instance.enabled && GUILibObject.guiCamera.enabled && !GUILibObject.blockControlMaskC.enabled;
	}

	void FingerDown(int cell)
	{
		duringMoveGem = true;
		isFirstFrameAfterMoveGem = true;
		currentGem = cell;
		fakeCurrentGem.element = puzzleGems[cell].element;
		fakeCurrentGem.gemLv = puzzleGems[cell].gemLv;
		fakeCurrentGem.UpdateAppearance(0);
		fakeCurrentGem.myT.position = PuzzleGem.positions[cell] - new Vector3(0, 0, 1);
		fakeCurrentGem.myR.enabled = true;
		SkillInstance.FingerDownEvent(cell % 6, cell / 6);
	}

	/// <summary>
	/// The held gem goes cell by cell (diagonals included) toward where the finger is, swapping
	/// with each gem it passes; a blocked gem stops it.
	/// </summary>
	void MoveTo(int cell)
	{
		while (duringMoveGem && currentGem != cell)
		{
			int x = currentGem % 6 + Math.Sign(cell % 6 - currentGem % 6), y = currentGem / 6 + Math.Sign(cell / 6 - currentGem / 6);
			int next = y * 6 + x;
			if (puzzleGems[next].blocked)
				return;
			// A move while blockHaveMoved is set does not count as the round's move.
			if (!protectedData.haveMoved && !blockHaveMoved)
			{
				protectedData.haveMoved = true;
				StartTimeBar();
				SkillInstance.StartMoveGemEvent();
			}
			PuzzleGem held = puzzleGems[currentGem];
			puzzleGems[currentGem] = puzzleGems[next];
			puzzleGems[next] = held;
			puzzleGems[currentGem].Place(currentGem);
			held.Place(next);
			currentGem = next;
			isFirstFrameAfterMoveGem = false;
			fakeCurrentGem.myT.position = PuzzleGem.positions[next] - new Vector3(0, 0, 1);
			timeGemMovedThisMoveGem++;
			timeChangedPosThisMoveGem++;
			numOfNonCheatingMove++;
			bool instantStop = false;
			SkillInstance.MovingGemEvent(x, y, ref instantStop);
			if (instantStop)
				endPlayerRoundFromTimeBar(null);
		}
	}

	/// <summary>
	/// The move time is the original time changed by the time skills, lowest priority first.
	/// </summary>
	static void StartTimeBar()
	{
		protectedData.timeBarCountDownTime = protectedData.oriTimeBarCountDownTime;
		foreach (KeyValuePair<int, Action> f in changeTimeFuncs.OrderBy(f => f.Key).ToList())
			f.Value();
		protectedData.timeBarStarted = true;
		timeBar.gameObject.SetActive(true);
		timeBar.Begin(protectedData.timeBarCountDownTime);
	}

	void FingerUp()
	{
		duringMoveGem = false;
		SkillInstance.ActualFingerUpEvent();
		// In free-move time a lifted finger may take the gem up again until the time runs out.
		if (protectedData.haveMoved && !(protectedData.isFreeToMoveWithinTime && timeBar.running))
			EndMove();
		else if (!protectedData.haveMoved)
			fakeCurrentGem.myR.enabled = false;
	}

	/// <summary>
	/// Ends the move now (the time ran out, or a skill ended it).
	/// </summary>
	public void endPlayerRoundFromTimeBar(object unused)
	{
		duringMoveGem = false;
		if (protectedData.haveMoved && !duringPuzzleRound)
			EndMove();
	}

	void EndMove()
	{
		canMove = false;
		duringPuzzleRound = true;
		InactivatePuzzle.StartDarken();
		timeBar.end();
		EndNewTimeBar();
		protectedData.timeBarStarted = false;
		fakeCurrentGem.myR.enabled = false;
		RestoreGameplay.moveGemRound++;
		if (protectedData.currentWaveIndex1 >= 0)
			RestoreGameplay.sumMoveGemRoundPerWave[protectedData.currentWaveIndex1]++;
		SkillInstance.FingerUpEvent();
		StartCoroutine(EatRound());
	}

	/// <summary>
	/// The tutorial's demonstration drag: the held gem and the time bar show, nothing moves.
	/// </summary>
	public void FakeButtonDownFunctionFromTutorial()
	{
		fakeCurrentGem.myR.enabled = gemAnimationFake1.myR.enabled = true;
		timeBar.gameObject.SetActive(true);
		timeBar.Begin(protectedData.oriTimeBarCountDownTime);
	}

	#endregion

	#region Combos and drops

	IEnumerator EatRound()
	{
		protectedData.comboTextCounter = protectedData.comboTextDisplayNum = 0;
		protectedData.numGemAteCounter = 0;
		additionalCombo = 0;
		for (int i = 0; i < 7; i++)
			haveErasedEachRound[i] = haveActualErasedEachRound[i] = haveErasedLv2EachRound[i] = haveActualErasedLv2EachRound[i] = false;
		SkillInstance.StartProcessPlayerRoundEvent();
		bool first = true;
		for (List<List<int>> combos = FindCombos(); combos.Count > 0; combos = FindCombos())
		{
			foreach (List<int> combo in combos)
			{
				EatCombo(combo);
				yield return new WaitForSeconds(0.25f);
			}
			if (first)
				SkillInstance.FinishFirstDetectionEvent();
			first = false;
			SkillInstance.StartDropGemEvent();
			SkillInstance.EventCalledBeforeNewGemMoveDown();
			Drop();
			yield return new WaitForSeconds(0.3f);
		}
		yield return Labyrinth.instance.StartCoroutine(Labyrinth.instance.PlayerRound());
	}

	int Map(int i)
	{
		return protectedData.elementMap[puzzleGems[i].element];
	}

	bool Erasable(int i)
	{
		PuzzleGem g = puzzleGems[i];
		return g.element > 0 && !g.isHided && g.cannotBeErased.isFalse;
	}

	/// <summary>
	/// A run is at least the element's match count of gems (counted as their mapped element) in a
	/// row or a column; touching runs of one element make one combo.
	/// </summary>
	List<List<int>> FindCombos()
	{
		bool[] inRun = new bool[numOfPuzzleGem];
		for (int i = 0; i < numOfPuzzleGem; i++)
			foreach (int step in new[] { 1, 6 })
			{
				int n = 0;
				for (int j = i; j < numOfPuzzleGem && Erasable(j) && Map(j) == Map(i) && (step == 6 || j / 6 == i / 6); j += step)
					n++;
				if (Erasable(i) && n >= protectedData.matchCountForEachElement[Map(i)])
					for (int k = 0; k < n; k++)
						inRun[i + k * step] = true;
			}
		List<List<int>> combos = new List<List<int>>();
		bool[] taken = new bool[numOfPuzzleGem];
		for (int i = 0; i < numOfPuzzleGem; i++)
		{
			if (!inRun[i] || taken[i])
				continue;
			List<int> combo = new List<int> { i };
			taken[i] = true;
			for (int c = 0; c < combo.Count; c++)
				foreach (int j in new[] { combo[c] - 6, combo[c] + 6, combo[c] % 6 > 0 ? combo[c] - 1 : -1, combo[c] % 6 < 5 ? combo[c] + 1 : -1 })
					if (j >= 0 && j < numOfPuzzleGem && inRun[j] && !taken[j] && Map(j) == Map(i))
					{
						taken[j] = true;
						combo.Add(j);
					}
			combos.Add(combo);
		}
		return combos;
	}

	void EatCombo(List<int> combo)
	{
		PuzzleGem[] gems = combo.Select(i => puzzleGems[i]).ToArray();
		int element = Map(combo[0]), numLv2 = gems.Count(g => g.gemLv == 2);
		Vector3 pos = gems.Aggregate(Vector3.zero, (p, g) => p + g.myT.position) / gems.Length;
		protectedData.comboTextCounter++;
		protectedData.comboTextDisplayNum++;
		protectedData.numGemAteCounter += gems.Length;
		float percent = 1, additional = 0;
		SkillInstance.EatComboEvent(gems.Length, numLv2, element, pos, gems, ref percent, ref additional);
		haveErasedEachRound[element] = haveActualErasedEachRound[element] = true;
		if (numLv2 > 0)
			haveErasedLv2EachRound[element] = haveActualErasedLv2EachRound[element] = true;
		if (percent > 0 || additional > 0)
			Labyrinth.instance.EatGem(gems.Length, numLv2, element, pos, gems.Length >= FullAttackGemAmount(element), percent, additional, true);
		BattleText.instance.ShowCombo(protectedData.comboTextDisplayNum, pos);
		foreach (PuzzleGem g in gems)
			g.Erase();
	}

	/// <summary>
	/// Gems fall into the erased cells of their column and new gems fill it from the top.
	/// </summary>
	void Drop()
	{
		for (int x = 0; x < 6; x++)
		{
			List<PuzzleGem> column = Enumerable.Range(0, vertLineCount).Select(y => puzzleGems[y * 6 + x]).ToList();
			List<PuzzleGem> fallen = column.Where(g => g.element == 0).ToList();
			column.RemoveAll(g => g.element == 0);
			foreach (PuzzleGem g in fallen)
			{
				g.gemLv = 1;
				g.element = NextDropElement(x, ref g.gemLv);
				g.DestroyAllAppendIcon();
				g.isHided = false;
			}
			column.InsertRange(0, fallen);
			for (int y = 0; y < vertLineCount; y++)
			{
				puzzleGems[y * 6 + x] = column[y];
				column[y].Place(y * 6 + x);
				column[y].UpdateAppearance(0);
			}
		}
	}

	/// <summary>
	/// The next gem for a column: a fixed drop list when set, then the gems skills say must drop,
	/// else a random pick from the drop table, which each drop-chance skill changes in its order.
	/// </summary>
	static int NextDropElement(int column, ref int gemLv)
	{
		DummyData d = protectedData;
		int[] fixedDrop = d.fixedDropArray.GetArray().Where(e => e > 0).ToArray();
		if (instance.useFixedDrop && fixedDrop.Length > 0)
			return fixedDrop[fixedDropCounter++ % fixedDrop.Length];
		for (int e = 1; e < Element.NUM_ELEMENT; e++)
		{
			if (d.mustDropNum1stPriority[e] > 0)
			{
				d.mustDropNum1stPriority[e]--;
				return e;
			}
			if (d.mustDropNumOfLv2[e] > 0)
			{
				d.mustDropNumOfLv2[e]--;
				gemLv = 2;
				return e;
			}
			if (d.mustDropNumOfLv1[e] > 0)
			{
				d.mustDropNumOfLv1[e]--;
				return e;
			}
		}
		int[] table = d.canOnlyHaveThisElement.GetArray().Where(e => e > 0).ToArray();
		if (table.Length == 0)
			table = new[] { 1, 2, 3, 4, 5, 6 };
		return changeDropChanceObject.Pick(table, column);
	}

	public static int FullAttackGemAmount(int element)
	{
		return fullAttackAmounts[element].Count > 0 ? fullAttackAmounts[element].Min() : 5;
	}

	public static void AddNewFullAttackGemAmount(int element, int amount)
	{
		fullAttackAmounts[element].Add(amount);
	}

	public static void RemoveFullAttackGemAmount(int element, int amount)
	{
		fullAttackAmounts[element].Remove(amount);
	}

	/// <summary>
	/// Gems of the from elements match as toElement from now on.
	/// </summary>
	public static void AddElementMapping(int toElement, int[] fromElements)
	{
		foreach (int e in fromElements)
			protectedData.elementMap[e] = toElement;
	}

	public static void AddChangePuzzleTimeFunc(Action func, int priority)
	{
		changeTimeFuncs.Add(new KeyValuePair<int, Action>(priority, func));
	}

	public static void RemoveChangePuzzleTimeFunc(Action func)
	{
		changeTimeFuncs.RemoveAll(f => f.Value == func);
	}

	public static ChangeDropChanceObject ActivateChangeDropChanceSkill(VoidDelegateRefIntArrayInt activate, VoidDelegateRefIntArrayInt deActivate, int priority)
	{
		return changeDropChanceObject.Add(activate, deActivate, priority);
	}

	public static void DeActivateChangeDropChanceSkill(ChangeDropChanceObject skill)
	{
		changeDropChanceObject.Remove(skill);
	}

	#endregion

	#region Skills on the board

	/// <summary>
	/// Turns up to num of the gems to element (a new drop when element is -1; level 2 with toLv2).
	/// effectType tells the skills listening what changed them.
	/// </summary>
	public static void SkillChangeElement(int[] gemIndex, int element, bool toLv2, int num, int effectType = 4)
	{
		SkillInstance.ChangeGemElementActiveSkillEvent(ref gemIndex, effectType);
		for (int i = 0; i < Mathf.Min(num, gemIndex.Length); i++)
		{
			PuzzleGem gem = instance.puzzleGems[gemIndex[i]];
			if (gem.cannotBeChangedBySkill.isTrue)
				continue;
			int lv = 1;
			gem.element = element < 0 ? NextDropElement(gemIndex[i] % 6, ref lv) : element;
			gem.gemLv = toLv2 ? 2 : element < 0 ? lv : gem.gemLv;
			gem.UpdateAppearance(0);
			Destroy(Instantiate(AssetBank.changeElementParticleGO, gem.myT.position - new Vector3(0, 0, 1), Quaternion.identity), 1);
			SkillInstance.ChangePuzzleGemEvent(gem, effectType);
		}
	}

	/// <summary>
	/// Makes num of the gems level 2; a skill listening may change their element as it happens.
	/// </summary>
	public static void SkillChangeLV(int[] gemIndex, int num, int effectType)
	{
		for (int i = 0; i < Mathf.Min(num, gemIndex.Length); i++)
		{
			PuzzleGem gem = instance.puzzleGems[gemIndex[i]];
			int element = gem.element;
			SkillInstance.ChangePuzzleLvEvent(gem, ref element);
			gem.element = element;
			gem.gemLv = 2;
			gem.UpdateAppearance(0);
			SkillInstance.ChangePuzzleGemEvent(gem, effectType);
		}
	}

	/// <summary>
	/// The board's own state beside the gems (which RestoreGameplay writes): hidden gems and the
	/// place in the fixed drop list.
	/// </summary>
	public static void Save(int[] saveArray, ref int saveArrayCounter)
	{
		int hidden = 0;
		for (int i = 0; i < numOfPuzzleGem; i++)
			if (instance.puzzleGems[i].isHided)
				hidden |= 1 << i;
		saveArray[saveArrayCounter++] = hidden;
		saveArray[saveArrayCounter++] = fixedDropCounter;
	}

	public static void Load(int[] saveArray, ref int saveArrayCounter)
	{
		int hidden = saveArray[saveArrayCounter++];
		for (int i = 0; i < numOfPuzzleGem; i++)
		{
			instance.puzzleGems[i].isHided = (hidden & 1 << i) != 0;
			instance.puzzleGems[i].UpdateAppearance(0);
		}
		fixedDropCounter = saveArray[saveArrayCounter++];
	}

	#endregion

	/// <summary>
	/// The move time left, shown over the board while a drag lasts; at 0 the move ends.
	/// </summary>
	public class TimeBar : MonoBehaviour
	{
		public float timeLeft;
		public bool running;
		float total;

		public void Begin(float time)
		{
			total = timeLeft = time;
			running = enabled = true;
		}

		public void end()
		{
			running = false;
		}

		void Update()
		{
			if (!running)
				return;
			timeLeft -= Time.deltaTime;
			transform.localScale = new Vector3(Mathf.Max(timeLeft, 0) / total, 1, 1);
			if (timeLeft <= 0)
			{
				running = false;
				instance.endPlayerRoundFromTimeBar(null);
			}
		}
	}
}
