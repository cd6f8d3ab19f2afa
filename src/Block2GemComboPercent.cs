using UnityEngine;


public class Block2GemComboPercent : SkillOutcome
{
	public Block2GemComboPercent ()
	{

	}

	/// <summary>
	/// Shared count of active instances; the block holds while any instance is active.
	/// </summary>
	private static int counter = 0;
	private int ownCount = 0;
	public static bool block2GemComboPercent
	{
		get 
		{
			return counter > 0;
		}
	}

	protected override void _Activate()
	{
		counter++;
		ownCount++;
		
		SkillInstance.reInitEvent += ReInitFunc;
	}
	
	protected override void _DeActivate()
	{
		if (ownCount > 0)
		{
			counter--;
			ownCount--;
		}

		SkillInstance.reInitEvent -= ReInitFunc;
	}

	private void ReInitFunc()
	{
		// Re-initialisation clears this instance's share of the count, since a deactivation may never arrive.
		counter -= ownCount;
		ownCount = 0;
	}
}
