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
		
		SkillInstance.reInitEvent += ReInitFunc;
	}
	
	protected override void _DeActivate()
	{
		counter--;

		SkillInstance.reInitEvent -= ReInitFunc;
	}

	private void ReInitFunc()
	{
		// Re-initialisation clears the count outright, since a deactivation may never arrive.
		counter = 0;
	}
}
