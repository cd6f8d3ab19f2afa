/// <summary>
/// Where the new-player tutorial stands. The steps run in the order of Step; each Continue moves to
/// the next one (StepBack returns). Special boss tutorials are steps of their own after the main run.
/// </summary>
public static class TutorialController
{
	public enum Step
	{
		PHASE1_SELECT_TOWER,
		/// <summary>Between the tap on the first tower and the first battle; that tap moves past it at once.</summary>
		PHASE1_ENTER_GAMEPLAY,
		PHASE1_GAMEPLAY,
		PHASE1_PLAY_RESULT,
		PHASE2_STORY,
		PHASE2_SELECT_TOWER,
		PHASE2_GAMEPLAY,
		PHASE3_SELECT_INVENTORY,
		PHASE3_EVOLVE,
		PHASE3_INVENTORY_AFTER_ANIM,
		PHASE4_SELECT_SHOP,
		PHASE4_LUCKYDRAW_MENU,
		PHASE4_LUCKYDRAW_MENU_AFTER_ANIM,
		PHASE4_1_CHOOSE_HELPER,
		PHASE4_1_SELECT_HELPER,
		PHASE5_SELECT_BOX,
		PHASE5_REWARD,
		PHASE5_SELECT_WORLDMAP,
		PHASE6_SELECT_TOWER,
		/// <summary>Tutorials of special bosses, one per boss; they follow no order.</summary>
		PHASE_SPECIAL_BOSS1,
		PHASE_SPECIAL_BOSS2,
		PHASE_SPECIAL_BOSS3,
		PHASE_SPECIAL_BOSS4,
		PHASE_SPECIAL_BOSS5,
		PHASE_SPECIAL_BOSS6,
		PHASE_SPECIAL_BOSS7,
		PHASE_SPECIAL_BOSS8,
		PHASE_SPECIAL_BOSS9,
		PHASE_SPECIAL_BOSS10,
		PHASE_SPECIAL_BOSS11,
		PHASE_SPECIAL_BOSS12,
		PHASE_SPECIAL_BOSS13,
		PHASE_SPECIAL_BOSS14,
		PHASE_SPECIAL_BOSS15,
		PHASE_SPECIAL_BOSS16,
		PHASE_SPECIAL_BOSS17,
		PHASE_SPECIAL_BOSS18,
		PHASE_SPECIAL_BOSS19,
		PHASE_SPECIAL_BOSS20,
		PHASE_SPECIAL_BOSS21,
		PHASE_SPECIAL_BOSS22,
		PHASE_SPECIAL_BOSS23,
		PHASE_SPECIAL_BOSS24,
		PHASE_SPECIAL_BOSS25,
		PHASE_SPECIAL_BOSS26,
		PHASE_SPECIAL_BOSS27,
		PHASE_SPECIAL_BOSS28,
		PHASE_SPECIAL_BOSS29,
		PHASE_SPECIAL_BOSS30,
		PHASE_SPECIAL_BOSS31,
		PHASE_SPECIAL_BOSS32,
		PHASE_SPECIAL_BOSS33,
		PHASE_SPECIAL_BOSS34,
		PHASE_SPECIAL_BOSS35,
		PHASE_SPECIAL_BOSS36,
		PHASE_SPECIAL_BOSS37,
		PHASE_SPECIAL_BOSS38,
	}

	public static int currentStepIndex;
	public static bool isTutorialMode;
	/// <summary>Asks the next world map entry to show the announcements; that entry clears it.</summary>
	public static bool isShownAnnouncement;

	public static Step currentStep
	{
		get { return (Step)currentStepIndex; }
		set { currentStepIndex = (int)value; }
	}

	public static void Continue() { currentStepIndex++; }

	public static void StepBack(int steps) { currentStepIndex = System.Math.Max(0, currentStepIndex - steps); }
}
