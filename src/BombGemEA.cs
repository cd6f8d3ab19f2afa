/*
 * Runs a boss skill that hides a bomb under a random puzzle gem once the player starts dragging,
 * and fires a skill outcome if the dragged gem then reaches that cell. Activate subscribes the
 * handlers to the static SkillInstance events, and DeActivate removes them. The first moving-gem
 * event of a round places the bomb and clears notMovingGem. Later moves are checked against the
 * bomb cell. EndWholeRoundFunc sets the flag again, so each round gets a new bomb position.
 */
using System;
using UnityEngine;

public class BombGemEA: BombGemParent
{
	private GameObject bombGO;
	private Renderer bombR;
	private Transform bombT;
	private int bombXIndex;
	private int bombYIndex;
	/// <summary>
	/// True until the first drag step of a round, and it decides whether a move places the bomb or
	/// tests for a hit.
	/// </summary>
	private bool notMovingGem;
	/// <summary>
	/// Stays null until the first placement. FingerUpFunc checks it before restoring the gem.
	/// </summary>
	private PuzzleGem bombGem;
	/// <summary>
	/// These keep the cell where the finger went down, so the bomb is not placed under it. Both
	/// start at -1, which matches no cell.
	/// </summary>
	private int fingerDownXIndex = -1;
	private int fingerDownYIndex = -1;
	
	public BombGemEA (SkillOutcome skillOutcomeWhenBombTouched)
	{
		_skillOutcomeWhenBombTouched = skillOutcomeWhenBombTouched;
	}
	
	public override void Activate(EnemyInstance enemyInstance)
	{
		enemyInstance.DisplayBossIcon(IconIndex.ICON151);
		_enemyInstance = enemyInstance;

		_enemyInstance.dieEvent += DeActivate;

		SkillInstance.exitGameplayEvent += DeActivate;
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
		SkillInstance.endWholeRoundForExtraMoveGemEvent += EndWholeRoundFunc;
		SkillInstance.movingGemEvent += MovingGemFunc;
		SkillInstance.fingerUpEvent += FingerUpFunc;
		
		CreateBomb();
		
		notMovingGem = true;
		bombEffect = Resources.Load ("BossResources/Death02_BombGemBossEffect") as GameObject;

		SkillInstance.gameOverEvent += GameOverFunc;
		SkillInstance.fingerDownEvent += FingerDownFunc;
	}
	
	public void DeActivate()
	{
		DeActivate(null);
	}
	
	public void DeActivate(EnemyInstance enemyInstance = null)
	{
		// Dont deactivate if has evolution items.
		if (_enemyInstance.mData.haveEvolution) return;
		
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
		SkillInstance.endWholeRoundForExtraMoveGemEvent -= EndWholeRoundFunc;
		SkillInstance.movingGemEvent -= MovingGemFunc;
		SkillInstance.fingerUpEvent -= FingerUpFunc;
		SkillInstance.gameOverEvent -= GameOverFunc;
		SkillInstance.fingerDownEvent -= FingerDownFunc;
		GameObject.Destroy (bombGO);
	}

	private void FingerDownFunc(int xIndex, int yIndex)
	{
		fingerDownXIndex = xIndex;
		fingerDownYIndex = yIndex;
	}
	
	private void MovingGemFunc(int xIndex, int yIndex, ref bool instantStop)
	{
		if (notMovingGem)
		{
			// The flag is cleared before placing, so later move events in the same round only test
			// for a hit.
			notMovingGem = false;
			DisplayBomb(xIndex, yIndex);
		}
		else if (xIndex == bombXIndex && yIndex == bombYIndex)
			BombTouched();
	}
	
	private void GameOverFunc()
	{
		if (!Puzzle.duringPuzzleRound) return;
		
		// Raising the counter during a round puts off the game-over animation. The handler added
		// next lowers it again at the end of the round and then unsubscribes itself.
		Puzzle.blockGameOverAniCounter++;
		SkillInstance.endWholeRoundEvent += RemoveBlockGameOverCounter;
	}
	
	private void RemoveBlockGameOverCounter()
	{
		Puzzle.blockGameOverAniCounter--;
		SkillInstance.endWholeRoundEvent -= RemoveBlockGameOverCounter;
	}
	
	private void FingerUpFunc()
	{
		if (bombGem == null) return;
		
		bombR.enabled = false;
		bombGem.myR.enabled = true;
		bombGem.RemoveBlock();
	}
	
	private void EndWholeRoundFunc()
	{
		if (_skillOutcomeWhenBombTouched != null) _skillOutcomeWhenBombTouched.DeActivate();
		notMovingGem = true;
	}
	
	private void BombTouched()
	{
		if (_skillOutcomeWhenBombTouched != null) _skillOutcomeWhenBombTouched.Activate(null, _enemyInstance);
		// Setting the time left to -1 ends the player's moving time at once.
		Puzzle.timeBar.timeLeft = -1;
		GameObject.Instantiate(bombEffect, bombT.position + new Vector3(0f, 0f, -1f), Quaternion.identity);
	}
	
	private void CreateBomb()
	{
		if (bombGO == null)
		{	
			bombT = GUILib.addPicRelateToWidth(0, 0, 0.16666667f, MaterialLib.puzzleMat, MaterialLib.lv1GemUV[8]);
			bombGO = GUILibObject.tmpGO;
			bombR = CreateRect.tmpR;
			bombR.enabled = false;
		}
	}
	
	private void DisplayBomb(int exceptIndexX, int exceptIndexY)
	{
		int x = RandLib.Range(0, 6);
		int y = RandLib.Range(0, 5);
		bombR.enabled = true;

		// For example, with 30 gems and x=0, y=0, the index is 29, which is cell (5,4).
		int index = Puzzle.protectedInstance.puzzleGems.Length - 1 - (y * 6 + x);
		bombXIndex = index % 6;
		bombYIndex = index / 6;
		// If the cell matches the current or finger-down cell, x moves right by 2 and wraps to 0
		// past 5. For example, (5,4) becomes (0,4), index 24. The new cell is not checked again.
		if ((bombXIndex == exceptIndexX && bombYIndex == exceptIndexY) || (bombXIndex == fingerDownXIndex && bombYIndex == fingerDownYIndex))
		{
			bombXIndex += 2;
			if (bombXIndex > 5)
				bombXIndex = 0;
			index = bombXIndex + bombYIndex * 6;
		}
		bombT.position = Puzzle.protectedInstance.puzzleGems[index].myT.position + new Vector3(0f, 0f, 0f);
		GameObject.Destroy( GameObject.Instantiate(AssetBank.changeElementParticleGO, bombT.position - new Vector3(0f, 0f, 1f), Quaternion.identity) as GameObject, 1f);
		bombGem = Puzzle.protectedInstance.puzzleGems[index];
		// The gem is hidden so the bomb picture shows in its place. FingerUpFunc shows it again.
		bombGem.myR.enabled = false;
		if (Puzzle.protectedData.isFreeToMoveWithinTime)
			bombGem.AddBlock();
	}
}
