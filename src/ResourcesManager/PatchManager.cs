using System;

namespace ResourcesManager
{
	/// <summary>
	/// The soft patch run before login, which would fetch changed game data from the patch server
	/// and then call onFinish. Patching is off in this build (Core.Config.enablePatch), so a patch
	/// finishes at once with nothing fetched.
	/// </summary>
	public static class PatchManager
	{
		public enum Mode { NORMAL }
		public enum Status { IDLE, BEGIN, WAITING, PROGRESSING, DONE, FAILED }

		public static Status status = Status.IDLE;
		public static Mode mode = Mode.NORMAL;
		public static Action onFinish;

		public static void Start(Action onComplete)
		{
			onFinish = onComplete;
			status = Status.BEGIN;
			status = Status.DONE;
			Action finished = onFinish;
			onFinish = null;
			if (finished != null) finished();
		}

		public static void SwitchMode(Mode newMode) { mode = newMode; }
	}
}
