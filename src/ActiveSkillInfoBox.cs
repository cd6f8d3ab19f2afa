using UnityEngine;

/// <summary>
/// The box telling a team member's skill and the rounds left before it can be used, shown when a
/// member is tapped too early.
/// </summary>
public static class ActiveSkillInfoBox
{
	static GameObject box;

	public static void Display(PlayerMonsterInstance pm)
	{
		UnDisplay();
		Vector3 at = pm.myT.position;
		GUILib.addJText(at.x / GUILibObject.width, -at.y / GUILibObject.height - 0.06f, 1, pm.mData.mActiveSkill.name + " " + pm.mData.currentActiveSkillRound, 0.025f);
		box = GUILibObject.tmpGO;
		Object.Destroy(box, 2f);
	}

	public static void UnDisplay()
	{
		if (box != null)
			Object.Destroy(box);
	}
}
