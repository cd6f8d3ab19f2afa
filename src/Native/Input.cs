using System;
using UnityEngine;

namespace Native
{
	/// <summary>The device's hardware keys. The back key (Escape to the engine) calls onBackPressed.</summary>
	public static class Input
	{
		public static Action onBackPressed;

		/// <summary>Checked once a frame by the menu layer.</summary>
		public static void PollBackKey()
		{
			if (UnityEngine.Input.GetKeyDown(KeyCode.Escape) && onBackPressed != null) onBackPressed();
		}
	}
}
