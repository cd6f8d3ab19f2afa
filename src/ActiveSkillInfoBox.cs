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
		box = new GameObject("ActiveSkillInfoBox");
		box.transform.position = pm.myT.position + new Vector3(0, 0.3f, -1);
		JText text = box.AddComponent<JText>();
		text.text = pm.mData.mActiveSkill.name + " " + pm.mData.currentActiveSkillRound;
		Object.Destroy(box, 2f);
	}

	public static void UnDisplay()
	{
		if (box != null)
			Object.Destroy(box);
	}
}
