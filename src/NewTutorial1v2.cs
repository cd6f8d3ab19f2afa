/*
 * Runs a scripted puzzle-battle tutorial as a numbered step machine: Awake starts `step` at 2, and
 * showTutorial runs the setup for the current step from one switch. A step moves on through
 * NextStep, called directly or as a delayed coroutine, through subscribed events
 * (UpdateControl.myEvent per-frame handlers and SkillInstance battle-zone and skill events), or by
 * bossRespawnEvent raising `step` and calling showTutorial itself. The per-frame handlers slide a
 * fake finger and gem, then put the 30 board gems back, unsubscribe and advance. SetMonsterData
 * rewrites the enemy waves and skill counters that the later steps play against.
 */
using UnityEngine;
using System.Collections;

public class NewTutorial1v2 : NewTutorial
{
	/// <summary>
	/// Prefab that AddDemoWord clones above an anchor gem; the clone is kept in demoWordInstanceGO
	/// so that steps 8, 15 and 22 can destroy it.
	/// </summary>
	public GameObject demoWordGO;
	public GameObject demoWordInstanceGO;
	public GameObject demoWordBackgroundGO;
	public GameObject demoWordBackgroundInstanceGO;
	/// <summary>
	/// Speed of the fake finger along one axis, in world units per second, scaled by Time.deltaTime
	/// each frame. At 50 fps (deltaTime 0.02) it moves 0.1 units per frame.
	/// </summary>
	private const float demoArrowMoveSpeed = 5;
	/// <summary>
	/// Toggled by _ChangeHPBar to choose which sprite pair is shown next.
	/// </summary>
	private bool _isHPBar;
	/// <summary>
	/// Time gathered by _ChangeHPBar since its last sprite swap.
	/// </summary>
	private float _timePassed;
	/// <summary>
	/// True while SecondUpdate is still in its downward leg. Once cleared, the rightward leg runs.
	/// </summary>
	private bool firstPart = true;
	/// <summary>
	/// Leg index for FirstUpdate3: 0 right, 1 up, 2 right, 3 clean up and advance.
	/// </summary>
	private int firstUpdate3State = 0;

	void Awake()
	{
		// `step` is assigned after MyAwake, so 2 replaces any value MyAwake set, and the first
		// showTutorial call runs case 2.
		MyAwake();

		step = 2;

		// Seven keys. ShowDialog is called in seven cases (4, 11, 18, 29, 33, 36, 39), and the
		// keys are listed in this order, with 24 ahead of 23.
		helpStrings = new string[] { "TUTORIAL_TC_20", "TUTORIAL_TC_21", "TUTORIAL_TC_22" , "TUTORIAL_TC_24", "TUTORIAL_TC_23", "TUTORIAL_TC_25", "TUTORIAL_TC_26" };
	}

	public override void showTutorial()
	{
		// Each case sets up one tutorial step. Cases that end in NextStep or a NextStep coroutine
		// chain on by themselves. The others wait for player input or a subscribed event to move
		// the step on.
		switch (step)
		{
			case 2:
			{		
				// Enemy waves and skill rounds must be rewritten before the first battle starts,
				// so this runs first.
				SetMonsterData();

				// The board is limited to these element values, and fixed drops are switched on
				// with a set sequence, so the refills after the scripted move can be predicted.
				Puzzle.protectedData.canOnlyHaveThisElement.Set(new int[]{1,3,4,5,2,6});

				Puzzle.instance.useFixedDrop = true;
				Puzzle.protectedData.fixedDropArray.Set(new int[]{2,1,6});

				// Lays out all 30 gems by index. The mask maths later in the file treats them as 6
				// columns by 5 rows, so index = row*6 + column.
				Puzzle.instance.puzzleGems[0].element = 3; 	Puzzle.instance.puzzleGems[1].element = 2; Puzzle.instance.puzzleGems[2].element = 4; Puzzle.instance.puzzleGems[3].element = 1; Puzzle.instance.puzzleGems[4].element = 3; Puzzle.instance.puzzleGems[5].element = 3;
				Puzzle.instance.puzzleGems[6].element = 3; Puzzle.instance.puzzleGems[7].element = 1; 	Puzzle.instance.puzzleGems[8].element = 5; Puzzle.instance.puzzleGems[9].element = 2; Puzzle.instance.puzzleGems[10].element = 1; Puzzle.instance.puzzleGems[11].element = 3;
				Puzzle.instance.puzzleGems[12].element = 5; Puzzle.instance.puzzleGems[13].element = 2; Puzzle.instance.puzzleGems[14].element = 6; Puzzle.instance.puzzleGems[15].element = 1; Puzzle.instance.puzzleGems[16].element = 6; Puzzle.instance.puzzleGems[17].element = 1;
				Puzzle.instance.puzzleGems[18].element = 3; Puzzle.instance.puzzleGems[19].element = 1; Puzzle.instance.puzzleGems[20].element = 3; Puzzle.instance.puzzleGems[21].element = 4; Puzzle.instance.puzzleGems[22].element = 1; Puzzle.instance.puzzleGems[23].element = 6;
				Puzzle.instance.puzzleGems[24].element = 3; Puzzle.instance.puzzleGems[25].element = 2; Puzzle.instance.puzzleGems[26].element = 3; Puzzle.instance.puzzleGems[27].element = 3; Puzzle.instance.puzzleGems[28].element = 1; Puzzle.instance.puzzleGems[29].element = 3;
				// Applies the element values written above to what is drawn, since the lines above
				// only set fields.
				UpdatePuzzleAppearance();

				tutorNum = 0;
				// tutorNum picks which handling _ShowTutorialNextBattle gives on the next
				// battle-zone entry. Cases 28 and 31 subscribe again with 1 and 2.
				SkillInstance.enterBattleZoneEvent += _ShowTutorialNextBattle;

				// Player input stays blocked until a step clears this mask to let the player make
				// the move it asks for.
				GUILibObject.blockControlMaskC.enabled = true;

				break;
			}

			case 3:
			{
				CoroutineControl.instance.StartCoroutine(NextStep(0.1f));

				break;
			}
			case 4:
			{
				ShowDialog();

				break;
			}
			case 5:
			{
				DestroyObjects();
				
				AddDemoWord(Puzzle.instance.puzzleGems[20]);
				
				// Highlights a row strip. The board band starts at 0.44444 with height 0.55556,
				// split into 5 rows of 0.11111, so the y value is 0.44444 + row/5*0.55556 and the
				// mask is one row tall and half the width.
				Tutorial.maskGO = GUILib.DrawMask(PuzzleGem.findXPos(13)/6, 0.44444f+PuzzleGem.findYPos(13)/5*0.55556f, 0.5f, 0.55556f/5, 0.1f).gameObject;
				CreateArrow(14, Arrow.direction.LEFT, 3);
				
				CoroutineControl.instance.StartCoroutine(NextStep(0.5f));
				
				break;
			}
			case 6:
			{
				AddAnimationFinger(15);
				
				CoroutineControl.instance.StartCoroutine(NextStep(0.3f));
				
				break;
			}
			case 7:
			{
				// Starts a fake drag. Until FirstUpdate ends it, the hidden fake gem follows the
				// finger, offset +1 in z.
				Puzzle.instance.FakeButtonDownFunctionFromTutorial();
				Puzzle.fakeCurrentGem.enabled = false;
				Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0,0,1);
				
				// FirstUpdate runs every frame from here. It removes itself and calls NextStep
				// when the finger reaches its stopping x.
				UpdateControl.myEvent += FirstUpdate;
				
				break;
			}
			case 8:
			{
				DestroyObjects();
            	
				Destroy(demoWordInstanceGO);
				
				// Covers the whole board band. The 0.1/height offset shifts it up by 0.1 in the
				// units GUILibObject.height divides.
				Tutorial.maskGO = GUILib.DrawMask(0, 0.44444f+0.1f/GUILibObject.height, 1, 0.55556f, 0.1f).gameObject;
				
				// Flashes gems 7, 13 and 19, which are column 1 of rows 1 to 3.
				Flash3(new Renderer[]{Puzzle.instance.puzzleGems[7].myR, Puzzle.instance.puzzleGems[13].myR, Puzzle.instance.puzzleGems[19].myR}, true, 0.5f);
            	
				CoroutineControl.instance.StartCoroutine(NextStep(0.9f));
				
				break;
			}
			case 9:
			{
				// Ends the flash from case 8, then resets each of the 30 gems to the shared puzzle
				// material and its saved element, so the board matches the state before the demo.
				UnFlash3();
				fakingInput = false;

				for (int i = 0; i < 30; i++)
				{
					Puzzle.instance.puzzleGems[i].myR.sharedMaterial = MaterialLib.puzzleMat;
					Puzzle.instance.puzzleGems[i].changeElement(puzzleAniSaveElement[i]);
				}
				// Sets the move the player must make (15 to 13) and unblocks input. Nothing in
				// this case advances, so the step waits for that move.
				setTargetGem(15, 13);
				CreateArrow(14, Arrow.direction.LEFT, 3);
				GUILibObject.blockControlMaskC.enabled = false;
				
				break;
			}
			case 10:
			{
				DestroyObjects();
				
				// Input is blocked again while the board settles, for the 2 s before the next
				// dialog.
				GUILibObject.blockControlMaskC.enabled = true;
				
				CoroutineControl.instance.StartCoroutine(NextStep(2));
				
				break;
			}
			case 11:
			{
				ShowDialog();
				
				break;
			}
			case 12:
			{
				DestroyObjects();
				
				Tutorial.maskGO = GUILib.DrawMask(PuzzleGem.findXPos(14)/6, 0.44444f+PuzzleGem.findYPos(14)/5*0.55556f, 0.5f, 0.55556f/5, 0.1f).gameObject;
				CreateArrow(15, Arrow.direction.RIGHT, 3);
				
				CoroutineControl.instance.StartCoroutine(NextStep(0.5f));
				
				break;
			}
			case 13:
			{
				// Saves the current elements into puzzleAniSaveElement, which case 16 restores
				// after the demo.
				updateAniSaveElement();
				NextStep();
				break;
			}
			case 14:
			{
				NextStep();
				break;
			}
			case 15:
			{
				DestroyObjects();
				
				Destroy(demoWordInstanceGO);
				
				Tutorial.maskGO = GUILib.DrawMask(0, 0.44444f+0.1f/GUILibObject.height, 1, 0.55556f, 0.1f).gameObject;
				
				NextStep();
				break;
			}
			case 16:
			{			
				fakingInput = false;

				for (int i = 0; i < 30; i++)
				{
					Puzzle.instance.puzzleGems[i].myR.sharedMaterial = MaterialLib.puzzleMat;
					Puzzle.instance.puzzleGems[i].changeElement(puzzleAniSaveElement[i]);
				}
				setTargetGem(14, 16);

				// New fixed drops so the refill after the player's move from 14 to 16 is set in
				// advance.
				Puzzle.protectedData.fixedDropArray.Set(new int[]{2,6,2});

				CreateArrow(15, Arrow.direction.RIGHT, 3);
				GUILibObject.blockControlMaskC.enabled = false;
				
				break;
			}
			case 17:
			{
				DestroyObjects();
				
				GUILibObject.blockControlMaskC.enabled = true;

                // The pause before the next dialog uses the shared hintAppearTime, not a literal.
                CoroutineControl.instance.StartCoroutine(NextStep(hintAppearTime));
				
				break;
			}
			case 18:
			{
				ShowDialog();

				break;
			}
			case 19:
			{
				DestroyObjects();
				
				// Five convex masks with the same arguments as case 27. They mark out the path
				// that arrow 11 then traces.
				DrawNewPuzzleMaskConvex(0,0,3,1,1);
				DrawNewPuzzleMaskConvex(0,1,3,4,0);
				DrawNewPuzzleMaskConvex(3,1,2,2,8);
				DrawNewPuzzleMaskConvex(3,3,2,2,0);
				DrawNewPuzzleMaskConvex(5,3,1,2,4);

				CreateArrow(11, Arrow.direction.DOWN, 7);
				// Moves the arrow one puzzleWorldWidth left and 0.04124 up from where CreateArrow
				// put it.
				arrowT.position += new Vector3(-Puzzle.puzzleWorldWidth, 0.04124f, 0);
				
				CoroutineControl.instance.StartCoroutine(NextStep(0.5f));
				
				break;
			}
			case 20:
			{
				updateAniSaveElement();
				NextStep();
				break;
			}
			case 21:
			{
				NextStep();
				break;
			}
			case 22:
			{
				DestroyObjects();
				
				Destroy(demoWordInstanceGO);
				
				NextStep();
				break;
			}
			case 23:
			{
				NextStep();
				break;
			}
			case 24:
			{
				NextStep();
				break;
			}
			case 25:
			{
				NextStep();
				break;
			}
			case 26:
			{
				NextStep();
				break;
			}
			case 27:
			{
				fakingInput = false;
				
				for (int i = 0; i < 30; i++)
				{
					Puzzle.instance.puzzleGems[i].myR.sharedMaterial = MaterialLib.puzzleMat;
					Puzzle.instance.puzzleGems[i].changeElement(puzzleAniSaveElement[i]);
				}

				// Only these gems can move: 3, 4, 5 (row 0, columns 3 to 5), then 11 and 17
				// (column 5, rows 1 and 2). This fits target 3 to 17 on an L-shaped path. Case 30
				// clears the limit.
				canOnlyMoveThisGem = new int[]{3, 4, 5, 11, 17};

				setTargetGem(3, 17);

				DestroyObjects();
				
				DrawNewPuzzleMaskConvex(0,0,3,1,1);
				DrawNewPuzzleMaskConvex(0,1,3,4,0);
				DrawNewPuzzleMaskConvex(3,1,2,2,8);
				DrawNewPuzzleMaskConvex(3,3,2,2,0);
				DrawNewPuzzleMaskConvex(5,3,1,2,4);

				// Nine fixed drops for the cells that clear after the L-shaped move.
				Puzzle.protectedData.fixedDropArray.Set(new int[]{4,1,1,5,2,2,5,5,1});
				
				CreateArrow(11, Arrow.direction.DOWN, 7);
				arrowT.position += new Vector3(-Puzzle.puzzleWorldWidth, 0.04124f, 0);
				GUILibObject.blockControlMaskC.enabled = false;

				break;
			}
			case 28:
			{
				DestroyObjects();
				GUILibObject.blockControlMaskC.enabled = true;
				// Next battle-zone entry is handled with tutorNum 1.
				tutorNum = 1;
				SkillInstance.enterBattleZoneEvent += _ShowTutorialNextBattle;

				break;
			}
			case 29:
			{
				// A 24-value drop sequence set before the dialog, so refills after this step come
				// from it.
				Puzzle.protectedData.fixedDropArray.Set(new int[]{2,3,6,1,3,2,1,6,5,3,1,4,4,5,1,5,3,3,1,6,3,5,1,6});

				ShowDialog();
				
				DrawNewPuzzleMaskConvex(0,0,4,5,4);
				DrawNewPuzzleMaskConvex(5,0,1,2,4);
				DrawNewPuzzleMaskConvex(5,4,1,2,4);
				
				Flash3(new Renderer[]{Puzzle.instance.puzzleGems[4].myR, Puzzle.instance.puzzleGems[10].myR,
					Puzzle.instance.puzzleGems[17].myR, Puzzle.instance.puzzleGems[22].myR, Puzzle.instance.puzzleGems[28].myR}, true, 0.5f);
				
				// The arrow sits 0.15 below player monster 0, pointing up, one z unit in front of
				// the fakePuzzleGem layer.
				Arrow arrow = Arrow.Create(new Vector3(Labyrinth.LevelPlayerMonster[0].myT.position.x,
					Labyrinth.LevelPlayerMonster[0].myT.position.y-0.15f, GUILib.getLayerZPos(GUIDepthLayer.fakePuzzleGem)-1), Arrow.direction.UP, 0, false);
				arrowT = arrow.transform;
				arrow.PlaySmallAnimation();
				// 48/15360 = 0.003125 on every axis.
				arrowT.localScale = new Vector3(48/15360.0f, 48/15360.0f, 48/15360.0f);

				break;
			}
			case 30:
			{
				// Lifts the gem limit from case 27 so the move from 16 to 17 is allowed.
				canOnlyMoveThisGem = null;
				UnFlash3();
				DestroyObjects();
				
				setTargetGem(16, 17);
				CreateArrow(16, Arrow.direction.LEFT, 2);

				GUILibObject.blockControlMaskC.enabled = false;

                // Each skill use calls NextStep until case 37 removes this handler, so it stays
                // attached through cases 31 to 36.
                SkillInstance.useSkillEvent += NextStep;
				
				break;
			}
			case 31:
			{
				DestroyObjects();
				GUILibObject.blockControlMaskC.enabled = true;
				tutorNum = 2;
				SkillInstance.enterBattleZoneEvent += _ShowTutorialNextBattle;
				
				break;
			}
			case 32:
			{
				canOnlyMoveThisGem = null;
				
				CoroutineControl.instance.StartCoroutine(NextStep(1));

				break;
			}
			case 33:
			{
				ShowDialog();
				// Set along with the dialog. The shown code does not reset it.
				Puzzle.isTempDisableCanNextStep = true;

				// A square over the first of six columns: width 1/6, and height 1/6 times
				// widthToHeight, so it matches in screen space.
				Tutorial.maskGO = GUILib.DrawMask(0, 0.294f, 1/6.0f, 1/6.0f*GUILibObject.widthToHeight, 0.1f).gameObject;
				
				Arrow arrow = Arrow.Create(new Vector3(Labyrinth.LevelPlayerMonster[0].myT.position.x,
				                                  Labyrinth.LevelPlayerMonster[0].myT.position.y-0.15f, GUILib.getLayerZPos(GUIDepthLayer.fakePuzzleGem)-1), Arrow.direction.UP, 0, false);
				arrowT = arrow.transform;
				arrow.PlaySmallAnimation();
				arrowT.localScale = new Vector3(48/15360.0f, 48/15360.0f, 48/15360.0f);
				
				break;
			}

			case 34:
			{
				// Closes the dialog character and unblocks input. Nothing here advances, so case
				// 35 depends on some other trigger, such as the skill event from case 30.
				Owl.instance.Kill();
				GUILibObject.blockControlMaskC.enabled = false;
				
				break;
			}
			case 35:
			{
				DestroyObjects();
				
				Destroy(Tutorial.maskGO);
                // Removes the highlight and waits 2.5 s before the next dialog.
                CoroutineControl.instance.StartCoroutine(NextStep(2.5f));
				
				break;
			}
			case 36:
			{
				ShowDialog();
				
				break;
			}
			case 37:
			{
                SkillInstance.useSkillEvent -= NextStep;
				DestroyObjects();
				
				Destroy(Tutorial.maskGO);
				
				// Hands play back to the puzzle but stays in tutorial mode, and polls each frame
				// for the boss to evolve.
				passControlToPuzzleAndStillInTutorialMode();
				UpdateControl.myEvent += bossRespawnEvent;

				break;
			}
			case 38:
			{
                // 2.5 s pause after the boss trigger, before the next dialog.
                CoroutineControl.instance.StartCoroutine(NextStep(2.5f));
				break;
			}
			case 39:
			{
				ShowDialog();
				break;
			}
			case 40:
			{
				Owl.instance.Kill();
				
				DestroyObjects();
				Destroy(Tutorial.maskGO);
				// Full hand-off to normal play. Case 41 does nothing, so the steps end here.
				passControlToPuzzle();
				break;
			}
			case 41:
			{
				break;
			}
		}
	}

	/// <summary>
	/// Swaps the HP bar between two sprite pairs about every 0.5 s. Time adds up each frame and
	/// resets to 0 once past 0.5. At 60 fps the 31st frame (about 0.517 s) swaps, and the 0.017 s
	/// overshoot is dropped.
	/// </summary>
	void _ChangeHPBar()
	{
		_timePassed += Time.deltaTime;
		
		if (_timePassed > 0.5f)
		{
			_timePassed = 0;
			
			if (_isHPBar)
			{
				Labyrinth.newHPBar.ChangeDecorSprite("HpBar-Decor-HourGlass");
				Labyrinth.newHPBar.ChangeHpSprite("HpBar-Counter-Full");
			}
			else
			{
				Labyrinth.newHPBar.ChangeDecorSprite("HpBar-Decor-Heart");
				Labyrinth.newHPBar.ChangeHpSprite("HpBar-SelfHp-Full");
			}
			
			_isHPBar = !_isHPBar;
		}
	}

	/// <summary>
	/// Per-frame handler from case 7. The finger moves left until its x is at or below
	/// GUILibObject.left + puzzleWorldWidth*hintAppearTime. It then hides the fake finger, fake gem
	/// and gem animation, puts all 30 gems back at their stored positions and shows them, ends both
	/// time bars and the attack hint, unsubscribes and calls NextStep.
	/// </summary>
	void FirstUpdate()
	{
		if (fakeFingerT.position.x > GUILibObject.left+Puzzle.puzzleWorldWidth*hintAppearTime)
		{
			//subtract demoArrowMoveSpeed
			fakeFingerT.position += new Vector3(-demoArrowMoveSpeed*Time.deltaTime,0,0);
			Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0,0,1);
		}
		else
		{
			// Unsubscribing comes before NextStep. Otherwise this would keep running, and firing
			// NextStep, on later frames.
			Puzzle.fakeCurrentGem.myR.enabled = false;
			fakeFingerT.renderer.enabled = false;
			Puzzle.gemAnimationFake1.myR.enabled = false;
		
			enabled = false;

			for (int i = 0; i < 30; i++)
			{
				Puzzle.instance.puzzleGems[i].myT.position = PuzzleGem.positions[i];				
				Puzzle.instance.puzzleGems[i].myR.enabled = true;
			}

			Puzzle.timeBar.end();
			Puzzle.EndNewTimeBar();
			Labyrinth.instance.UnDisplayAttackHint();

			UpdateControl.myEvent -= FirstUpdate;
			NextStep();
		}
	}

	/// <summary>
	/// Same as FirstUpdate, but the finger stops at half a puzzleWorldWidth from the left edge, and
	/// this method removes itself from UpdateControl.myEvent.
	/// </summary>
	void FirstUpdate2()
	{
		if (fakeFingerT.position.x > GUILibObject.left+Puzzle.puzzleWorldWidth*0.5f)
		{
			//subtract demoArrowMoveSpeed
			fakeFingerT.position += new Vector3(-demoArrowMoveSpeed*Time.deltaTime,0,0);
			Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0,0,1);
		}
		else
		{
			Puzzle.fakeCurrentGem.myR.enabled = false;
			fakeFingerT.renderer.enabled = false;
			Puzzle.gemAnimationFake1.myR.enabled = false;
		
			enabled = false;

			for (int i = 0; i < 30; i++)
			{
				Puzzle.instance.puzzleGems[i].myT.position = PuzzleGem.positions[i];				
				Puzzle.instance.puzzleGems[i].myR.enabled = true;
			}

			Puzzle.timeBar.end();
			Puzzle.EndNewTimeBar();
			Labyrinth.instance.UnDisplayAttackHint();

			UpdateControl.myEvent -= FirstUpdate2;
			NextStep();
		}
	}

	/// <summary>
	/// Moves the finger in three clamped legs: right to 3.5 widths from the left edge, up to 4.5
	/// widths above the bottom, then right to 5.5 widths. Clamping puts the finger exactly on each
	/// corner, so overshoot from one frame never carries into the next leg.
	/// </summary>
	void FirstUpdate3()
	{
		switch (firstUpdate3State)
		{
			case 0:
			{
				fakeFingerT.position += new Vector3(demoArrowMoveSpeed*Time.deltaTime,0,0);
				Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0,0,1);
				if (fakeFingerT.position.x > GUILibObject.left+Puzzle.puzzleWorldWidth*3.5f)
				{
					fakeFingerT.position = new Vector3(GUILibObject.left+Puzzle.puzzleWorldWidth*3.5f,fakeFingerT.position.y,fakeFingerT.position.z);
					Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0,0,1);
					firstUpdate3State++;
				}
				break;
			}
			case 1:
			{
				fakeFingerT.position += new Vector3(0,demoArrowMoveSpeed*Time.deltaTime,0);
				Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0,0,1);
				if (fakeFingerT.position.y > GUILibObject.bottom+Puzzle.puzzleWorldWidth*4.5f)
				{
					fakeFingerT.position = new Vector3(fakeFingerT.position.x,GUILibObject.bottom+Puzzle.puzzleWorldWidth*4.5f,fakeFingerT.position.z);
					Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0,0,1);
					firstUpdate3State++;
				}
				break;
			}
			case 2:
			{
				fakeFingerT.position += new Vector3(demoArrowMoveSpeed*Time.deltaTime,0,0);
				Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0,0,1);
				if (fakeFingerT.position.x > GUILibObject.left+Puzzle.puzzleWorldWidth*5.5f)
				{
					fakeFingerT.position = new Vector3(GUILibObject.left+Puzzle.puzzleWorldWidth*5.5f,fakeFingerT.position.y,fakeFingerT.position.z);
					Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0,0,1);
					firstUpdate3State++;
				}
				break;
			}
			case 3:
			{
				// State 3 is reached one frame after the last leg is clamped, and does the same
				// cleanup as FirstUpdate.
				Puzzle.fakeCurrentGem.myR.enabled = false;
				fakeFingerT.renderer.enabled = false;
				Puzzle.gemAnimationFake1.myR.enabled = false;
				
				enabled = false;
				
				for (int i = 0; i < 30; i++)
				{
					Puzzle.instance.puzzleGems[i].myT.position = PuzzleGem.positions[i];				
					Puzzle.instance.puzzleGems[i].myR.enabled = true;
				}
				
				Puzzle.timeBar.end();
				Puzzle.EndNewTimeBar();
				Labyrinth.instance.UnDisplayAttackHint();
				
				UpdateControl.myEvent -= FirstUpdate3;
				NextStep();
				break;
			}
		}
	}

	/// <summary>
	/// Two-phase drag at 2 units/s. It goes down to bottom + puzzleWorldWidth*hintAppearTime, snaps
	/// to that y and resets numGemMoved, then goes right until x reaches rightPos, cleans up as
	/// FirstUpdate does, and advances.
	/// </summary>
	void SecondUpdate()
	{
		if (firstPart)
		{
			if (fakeFingerT.position.y > GUILibObject.bottom+Puzzle.puzzleWorldWidth*hintAppearTime)
			{
				fakeFingerT.position += new Vector3(0,-2*Time.deltaTime,0);
				Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0,0,1);
			}
			else
			{
				firstPart = false;
				
				fakeFingerT.position = new Vector3(fakeFingerT.position.x, GUILibObject.bottom+Puzzle.puzzleWorldWidth*hintAppearTime, fakeFingerT.position.z);
				Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0,0,1);
				
				numGemMoved = 0;
			}
		}
		else
		{
			if (fakeFingerT.position.x < rightPos)
			{
				fakeFingerT.position += new Vector3(2*Time.deltaTime,0,0);
				Puzzle.fakeCurrentGem.myT.position = fakeFingerT.position + new Vector3(0,0,1);
			}
			else
			{
				Puzzle.fakeCurrentGem.myR.enabled = false;
				fakeFingerT.renderer.enabled = false;
				Puzzle.gemAnimationFake1.myR.enabled = false;
				
				enabled = false;

				for (int i = 0; i < 30; i++)
				{
					Puzzle.instance.puzzleGems[i].myT.position = PuzzleGem.positions[i];				
					Puzzle.instance.puzzleGems[i].myR.enabled = true;
				}
				
				Puzzle.EndNewTimeBar();
				Labyrinth.instance.UnDisplayAttackHint();
				Puzzle.timeBar.end();

				UpdateControl.myEvent -= SecondUpdate;

				NextStep();
			}
		}
	}

	/// <summary>
	/// Replaces the incoming damage with 80% of PlayerData.mMaxHP, whatever the magicBall. Max HP
	/// 1000 gives damage 800.
	/// </summary>
	void ReduceTo20Percent(ref float damage, MagicBall magicBall)
	{
		damage = PlayerData.mMaxHP * 0.8f;
	}

	/// <summary>
	/// Loops forever, flashing board rows 0 to 4 in turn 0.15 s apart, then pausing 1.2 s. It only
	/// stops when its coroutine is stopped.
	/// </summary>
	IEnumerator FlashPuzzle()
	{
		while (true)
		{
			Flash3(new Renderer[]{Puzzle.instance.puzzleGems[0].myR, Puzzle.instance.puzzleGems[1].myR, Puzzle.instance.puzzleGems[2].myR, 
				Puzzle.instance.puzzleGems[3].myR, Puzzle.instance.puzzleGems[4].myR, Puzzle.instance.puzzleGems[5].myR}, false, 0.35f);
			yield return new WaitForSeconds(0.15f);

			Flash3(new Renderer[]{Puzzle.instance.puzzleGems[6].myR, Puzzle.instance.puzzleGems[7].myR, Puzzle.instance.puzzleGems[8].myR, 
				Puzzle.instance.puzzleGems[9].myR, Puzzle.instance.puzzleGems[10].myR, Puzzle.instance.puzzleGems[11].myR}, false, 0.35f);
			yield return new WaitForSeconds(0.15f);

			Flash3(new Renderer[]{Puzzle.instance.puzzleGems[12].myR, Puzzle.instance.puzzleGems[13].myR, Puzzle.instance.puzzleGems[14].myR, 
				Puzzle.instance.puzzleGems[15].myR, Puzzle.instance.puzzleGems[16].myR, Puzzle.instance.puzzleGems[17].myR}, false, 0.35f);
			yield return new WaitForSeconds(0.15f);

			Flash3(new Renderer[]{Puzzle.instance.puzzleGems[18].myR, Puzzle.instance.puzzleGems[19].myR, Puzzle.instance.puzzleGems[20].myR, 
				Puzzle.instance.puzzleGems[21].myR, Puzzle.instance.puzzleGems[22].myR, Puzzle.instance.puzzleGems[23].myR}, false, 0.35f);
			yield return new WaitForSeconds(0.15f);
			
			Flash3(new Renderer[]{Puzzle.instance.puzzleGems[24].myR, Puzzle.instance.puzzleGems[25].myR, Puzzle.instance.puzzleGems[26].myR, 
				Puzzle.instance.puzzleGems[27].myR, Puzzle.instance.puzzleGems[28].myR, Puzzle.instance.puzzleGems[29].myR}, false, 0.35f);
			yield return new WaitForSeconds(1.2f);
		}
	}

	void bossRespawnEvent()
	{
		// The nested checks guard against a null list and an empty list before element 0 is read.
		if (Labyrinth.BattleZoneEnemy != null)
			if (Labyrinth.BattleZoneEnemy.Count > 0)
				if (Labyrinth.BattleZoneEnemy[0].evolved == 1) // first boss trigger
				{
					// Unsubscribes first so this per-frame check fires once, then raises `step`
					// directly, which leads to case 38.
					UpdateControl.myEvent -= bossRespawnEvent;
					step++;
					showTutorial();
				}
    }

	void AddDemoWord(PuzzleGem anchorPuzzleGem = null)
	{
		// The clone is placed at the anchor gem's x and y, at the z of the additionalHelperIcon
		// layer, so it draws at that GUI depth.
		demoWordInstanceGO = ((GameObject)Instantiate(demoWordGO, new Vector3(anchorPuzzleGem.myT.position.x, anchorPuzzleGem.myT.position.y, GUILib.getLayerZPos(GUIDepthLayer.additionalHelperIcon)), Quaternion.identity));
		// Unity's renderer.material gives this clone its own material, so the shader change below
		// does not touch the prefab's shared material.
		Material m = demoWordInstanceGO.renderer.material;
		// The alpha texture is read before the shader is swapped and then assigned again under the
		// new shader's "_Alpha" property.
		Texture alphaTexture = m.GetTexture("_AlphaTex");
		m.shader = Shader.Find("Mitarix/alphaChannel");
		m.SetTexture("_Alpha", alphaTexture);
		
		// Animates between opaque white and 30% alpha, with disableGO as the end action.
		demoWordInstanceGO.AddComponent<Animate_Color>().init(new Color[2]{new Color(1,1,1,1), new Color(1,1,1,0.3f)}, 1, CurveMode.linear, -1, AniEndAction.disableGO);
	}

    protected void _AfterBoss(ref bool skipEndBattleZone)
    {
		// Through the ref flag, this tells the caller to skip its normal battle-zone ending, then
		// runs the next step.
		skipEndBattleZone = true;
        step++;
        showTutorial();
    }

	//Data for 1v2 tutorial
	void SetMonsterData()
	{
		// Replaces the current wave with two enemies, each with a fixed attack duration made
		// steady.
		Game.runtimeData.currentWave.enemies.Clear();

		//monster0
		Game.runtimeData.currentWave.enemies.Add(new Enemy(288, 1));
		((Monster)Game.runtimeData.currentWave.enemies[0]).attackDuration = 3;
		Game.runtimeData.currentWave.enemies[0].steadyAttackDuration = true;

		//monster1
		Game.runtimeData.currentWave.enemies.Add(new Enemy(289, 1));
		((Monster)Game.runtimeData.currentWave.enemies[1]).attackDuration = 1;
		Game.runtimeData.currentWave.enemies[1].steadyAttackDuration = true;

		Debug.Log(Game.runtimeData.currentWave.enemies[0].HP);
		Debug.Log(Game.runtimeData.currentWave.enemies[1].HP);

		//second fight
		Game.runtimeData.currentFloor.waves[1].enemies.Clear();
		
		//monster0
		Game.runtimeData.currentFloor.waves[1].enemies.Add(new Enemy(77, 1));
		((Monster)Game.runtimeData.currentFloor.waves[1].enemies[0]).attackDuration = 3;
		Game.runtimeData.currentFloor.waves[1].enemies[0].width = 2.2f;
		Game.runtimeData.currentFloor.waves[1].enemies[0].height = 2.2f;
		
		//monster1
		Game.runtimeData.currentFloor.waves[1].enemies.Add(new Enemy(79, 1));
		((Monster)Game.runtimeData.currentFloor.waves[1].enemies[1]).attackDuration = 4;
		Game.runtimeData.currentFloor.waves[1].enemies[1].width = 2.2f;
		Game.runtimeData.currentFloor.waves[1].enemies[1].height = 2.2f;
		
		//monster2
		Game.runtimeData.currentFloor.waves[1].enemies.Add(new Enemy(81, 1));
		((Monster)Game.runtimeData.currentFloor.waves[1].enemies[2]).attackDuration = 3;
		Game.runtimeData.currentFloor.waves[1].enemies[2].width = 2.4f;
		Game.runtimeData.currentFloor.waves[1].enemies[2].height = 2.4f;

		Game.runtimeData.currentFloor.waves[1].enemies[0].steadyAttackDuration = true;
		Game.runtimeData.currentFloor.waves[1].enemies[0].steadyAttackDuration = true;
		Game.runtimeData.currentFloor.waves[1].enemies[1].steadyAttackDuration = true;
		Game.runtimeData.currentFloor.waves[1].enemies[2].steadyAttackDuration = true;

		// This enemy is never added to a wave directly. It only becomes the child of wave 2's
		// first enemy below.
		Enemy whiteFlame = new Enemy(287, 1);
		whiteFlame.minEnemyAttack = 25000;
		whiteFlame.minEnemyDefense = 0;
		whiteFlame.minEnemyHP = 430000;
		whiteFlame.incEnemyHP = 430000;
		whiteFlame.minCardHP = 430000;
		whiteFlame.characteristic = Enemy.Characteristic.Noob | Enemy.Characteristic.MdashVali | Enemy.Characteristic.PuzzleManiac | Enemy.Characteristic.Crowned;
		whiteFlame.leaderSkill = new LeaderSkill(221);
		((Monster)whiteFlame).attackDuration = 1;
		whiteFlame.normalSkill = new NormalSkill(221);
		
		//third fight
		Game.runtimeData.currentFloor.waves[2].enemies.Clear();

		//monster0
		Game.runtimeData.currentFloor.waves[2].enemies.Add(new Enemy(287, 1));
		((Monster)Game.runtimeData.currentFloor.waves[2].enemies[0]).attackDuration = 2;
		Game.runtimeData.currentFloor.waves[2].enemies[0].steadyAttackDuration = true;
		// With canEvolve set, this child pairs with bossRespawnEvent, which waits for evolved == 1
		// on the first battle-zone enemy.
		Game.runtimeData.currentFloor.waves[2].enemies[0].child = whiteFlame;
		Game.runtimeData.currentFloor.waves[2].enemies[0].canEvolve = true;

		#region set starting active skill
		// Sets the starting skill round for each of the six player monsters, indices 0 to 5.
		// Monster 0 (4 rounds) is the one the arrows in cases 29 and 33 point at.
		Labyrinth.LevelPlayerMonster[0].mData.currentActiveSkillRound = 4;
		Labyrinth.LevelPlayerMonster[1].mData.currentActiveSkillRound = 5;
		Labyrinth.LevelPlayerMonster[2].mData.currentActiveSkillRound = 5;
		Labyrinth.LevelPlayerMonster[3].mData.currentActiveSkillRound = 15;
		Labyrinth.LevelPlayerMonster[4].mData.currentActiveSkillRound = 10;
		Labyrinth.LevelPlayerMonster[5].mData.currentActiveSkillRound = 4;
		#endregion
	}
}
