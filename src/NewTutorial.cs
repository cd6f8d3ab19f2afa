using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The in-battle tutorial's machinery; a subclass scripts the steps in showTutorial(), step counting
/// them, and NextStep goes on (at once, after a wait, or when a skill is used). The tutorial shows
/// dialogs (helpStrings in turn, with the owl; OK goes on), masks and arrows over the board, a finger
/// playing a drag for the player to watch (while fakingInput, the gems it passes trade places as in a
/// real drag), and asks for a move: setTargetGem names the gem to take and the cell to take it to,
/// along a straight line or over the cells of canOnlyMoveThisGem. The other gems stay put, a touch
/// elsewhere is ignored, the move ends on the target and the tutorial goes on. _ShowTutorialNextBattle
/// goes on when the team enters the tutorNum-th battle zone (0 the first).
/// </summary>
public abstract class NewTutorial : Tutorial
{
	const string FINGER = "Tutorial/Finger";

	public int step, tutorNum;
	public string[] helpStrings;
	/// <summary>Where a demonstration drag stops, in cells from the board's left or foot; also the pause before a hint.</summary>
	public float hintAppearTime = 1.5f;
	/// <summary>Where the second leg of a demonstration drag stops (world x).</summary>
	public float rightPos;
	/// <summary>The cells a demonstration drag has passed.</summary>
	public int numGemMoved;
	public bool fakingInput;
	public int[] canOnlyMoveThisGem;
	/// <summary>The board as it was before a demonstration drag, to put back after it.</summary>
	public int[] puzzleAniSaveElement = new int[30];
	public Transform arrowT, fakeFingerT;
	public VoidDelegate _ShowTutorialNextBattle;

	int dialogCounter, targetFrom = -1, targetTo = -1, fakeCell;
	readonly List<GameObject> masks = new List<GameObject>();
	readonly List<Animate_Color> flashes = new List<Animate_Color>();

	public abstract void showTutorial();

	public override IEnumerator showTutorial(int unused)
	{
		showTutorial();
		yield break;
	}

	public void MyAwake()
	{
		instance = this;
		_ShowTutorialNextBattle = ShowTutorialNextBattle;
		SkillInstance.fingerDownEvent += TargetFingerDown;
		SkillInstance.movingGemEvent += TargetMoving;
		SkillInstance.fingerUpEvent += TargetMoved;
	}

	void ShowTutorialNextBattle()
	{
		if (Labyrinth.protectedData.currentBattleZoneIndex != tutorNum + 1)
			return;
		SkillInstance.enterBattleZoneEvent -= _ShowTutorialNextBattle;
		NextStep();
	}

	public void NextStep()
	{
		step++;
		showTutorial();
	}

	public IEnumerator NextStep(float wait)
	{
		yield return new WaitForSeconds(wait);
		if (this != null)
			NextStep();
	}

	public void NextStep(ActiveSkill usedSkill)
	{
		NextStep();
	}

	public void ShowDialog()
	{
		Owl.Create();
		DialogBuilder db = new DialogBuilder();
		db.SetTitle(Locale.t(helpStrings[dialogCounter++]));
		db.AddButton(Locale.t("LABEL_OK"), NextStep);
		db.Show(true);
	}

	/// <summary>Takes away the owl, the arrow, the finger and the masks.</summary>
	public void DestroyObjects()
	{
		if (Owl.instance != null)
			Owl.instance.Kill();
		if (arrowT != null)
			Destroy(arrowT.gameObject);
		if (fakeFingerT != null)
			Destroy(fakeFingerT.gameObject);
		if (maskGO != null)
			Destroy(maskGO);
		foreach (GameObject mask in masks)
			Destroy(mask);
		masks.Clear();
	}

	/// <summary>An arrow over length cells centred on the gem, pointing dir.</summary>
	public void CreateArrow(int gem, Arrow.direction dir, int length)
	{
		Vector3 at = PuzzleGem.positions[gem];
		Arrow arrow = Arrow.Create(new Vector3(at.x, at.y, GUILib.getLayerZPos(GUIDepthLayer.fakePuzzleGem) - 1), dir, 0, false);
		arrow.transform.localScale = new Vector3(Puzzle.puzzleWorldWidth, length * Puzzle.puzzleWorldWidth, 1) / 320f;
		arrow.PlaySmallAnimation();
		arrowT = arrow.transform;
	}

	/// <summary>
	/// A dark cover over w x h cells of the board from cell (x, y); corners names the art's rounded
	/// corners, which this plain cover does without.
	/// </summary>
	public void DrawNewPuzzleMaskConvex(int x, int y, int w, int h, int corners)
	{
		float cellWidth = 1 / 6f, cellHeight = cellWidth * GUILibObject.widthToHeight, top = 1 - 5 * cellHeight;
		GUILib.startGUILayer((int)GUIDepthLayer.puzzleGemMask);
		GUILib.addPic(x * cellWidth, top + y * cellHeight, w * cellWidth, h * cellHeight, new Material(Shader.Find("GUI/PureColor")) { color = new Color(0, 0, 0, 0.5f) });
		GUILib.endGUILayer();
		masks.Add(GUILibObject.tmpGO);
	}

	/// <summary>The finger goes down on the gem to play a drag; Update lets the gems it passes trade places.</summary>
	public void AddAnimationFinger(int gem)
	{
		updateAniSaveElement();
		fakeFingerT = ((GameObject)Instantiate(Resources.Load(FINGER))).transform;
		fakeFingerT.position = PuzzleGem.positions[gem] + new Vector3(0, 0, GUILib.getLayerZPos(GUIDepthLayer.fakePuzzleGem) - PuzzleGem.positions[gem].z - 2);
		fakeCell = gem;
		numGemMoved = 0;
		PuzzleGem held = Puzzle.instance.puzzleGems[gem];
		Puzzle.fakeCurrentGem.element = held.element;
		Puzzle.fakeCurrentGem.gemLv = held.gemLv;
		Puzzle.fakeCurrentGem.UpdateAppearance(0);
		fakingInput = true;
		enabled = true;
	}

	void Update()
	{
		if (!fakingInput || fakeFingerT == null)
			return;
		Vector3 p = fakeFingerT.position;
		int x = Mathf.FloorToInt((p.x - GUILibObject.left) / Puzzle.puzzleWorldWidth), y = Puzzle.vertLineCount - 1 - Mathf.FloorToInt((p.y - GUILibObject.bottom) / Puzzle.puzzleWorldWidth);
		if (x < 0 || x > 5 || y < 0 || y >= Puzzle.vertLineCount || y * 6 + x == fakeCell)
			return;
		PuzzleGem[] gems = Puzzle.instance.puzzleGems;
		int passed = gems[y * 6 + x].element;
		gems[y * 6 + x].changeElement(gems[fakeCell].element);
		gems[fakeCell].changeElement(passed);
		fakeCell = y * 6 + x;
		numGemMoved++;
	}

	/// <summary>Flashes the renderers once, or until UnFlash3 when looping, a flash a period.</summary>
	public void Flash3(Renderer[] renderers, bool loop, float period)
	{
		foreach (Renderer r in renderers)
		{
			Animate_Color flash = r.gameObject.AddComponent<Animate_Color>().init(new[] { Color.white, new Color(2, 2, 2, 1) }, period / 2, CurveMode.linear, loop ? -1 : period, AniEndAction.destroyScript);
			if (loop)
				flashes.Add(flash);
		}
	}

	public void UnFlash3()
	{
		foreach (Animate_Color flash in flashes)
		{
			flash.renderer.material.color = Color.white;
			Destroy(flash);
		}
		flashes.Clear();
	}

	public void updateAniSaveElement()
	{
		for (int i = 0; i < 30; i++)
			puzzleAniSaveElement[i] = Puzzle.instance.puzzleGems[i].element;
	}

	public void UpdatePuzzleAppearance()
	{
		foreach (PuzzleGem gem in Puzzle.instance.puzzleGems)
			gem.UpdateAppearance(0);
	}

	/// <summary>The player is to take gem from to cell to; only the gems on the way may move.</summary>
	public void setTargetGem(int from, int to)
	{
		targetFrom = from;
		targetTo = to;
		int[] way = canOnlyMoveThisGem ?? (from / 6 == to / 6 ? Enumerable.Range(Mathf.Min(from, to), Mathf.Abs(to - from) + 1)
			: Enumerable.Range(0, Mathf.Abs(to - from) / 6 + 1).Select(i => Mathf.Min(from, to) + 6 * i)).ToArray();
		for (int i = 0; i < 30; i++)
		{
			if (way.Contains(i))
				Puzzle.instance.puzzleGems[i].RemoveBlock();
			else
				Puzzle.instance.puzzleGems[i].AddBlock();
		}
	}

	void ClearTarget()
	{
		targetFrom = targetTo = -1;
		foreach (PuzzleGem gem in Puzzle.instance.puzzleGems)
			gem.RemoveBlock();
	}

	void TargetFingerDown(int x, int y)
	{
		if (targetFrom >= 0 && y * 6 + x != targetFrom)
		{
			Puzzle.duringMoveGem = false;
			Puzzle.fakeCurrentGem.myR.enabled = false;
		}
	}

	void TargetMoving(int x, int y, ref bool instantStop)
	{
		if (targetTo >= 0 && y * 6 + x == targetTo)
			instantStop = true;
	}

	void TargetMoved()
	{
		if (targetFrom < 0)
			return;
		ClearTarget();
		NextStep();
	}

	/// <summary>The player plays freely; the board still drops as the tutorial set it.</summary>
	public void passControlToPuzzleAndStillInTutorialMode()
	{
		ClearTarget();
		Puzzle.isTempDisableCanNextStep = false;
		GUILibObject.blockControlMaskC.enabled = false;
	}

	/// <summary>The tutorial's part is over: the player plays freely and the board drops by chance again.</summary>
	public void passControlToPuzzle()
	{
		passControlToPuzzleAndStillInTutorialMode();
		Puzzle.instance.useFixedDrop = false;
	}
}
