using System;

/// <summary>The floor's record broken; a tap closes it.</summary>
public class BreakRecordAnimation : Button
{
	public void PlayStep1(Action onComplete)
	{
		onTap = () => { Destroy(gameObject); onComplete(); };
	}
}
