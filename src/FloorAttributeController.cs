/// <summary>
/// Picks the floor's attribute when a floor starts, starts it on a fresh battle, and carries it
/// through save and restore. The save holds its index in FloorAttribute.initFloorAttribute (-1
/// for none), then its own state.
/// </summary>
public static class FloorAttributeController
{
	private static int attributeIndex = -1;

	/// <summary>
	/// A race floor (race data present) carries the multiplayer controller; other floors have
	/// none.
	/// </summary>
	public static void Init()
	{
		Reset();
		if (GameplayMultiPlayData.instance != null)
			attributeIndex = 0;
	}

	public static void Activate()
	{
		if (Build())
			FloorAttribute.currentFloorAttribute.Activate();
	}

	public static void Reset()
	{
		attributeIndex = -1;
		FloorAttribute.currentFloorAttribute = null;
	}

	public static void SaveFloorAttribute(int[] saveArray, ref int saveArrayCounter)
	{
		FloorAttribute current = FloorAttribute.currentFloorAttribute;
		saveArray[saveArrayCounter++] = current == null ? -1 : attributeIndex;
		if (current != null)
			current.Save(saveArray, ref saveArrayCounter);
	}

	public static void RestoreFloorAttribute(int[] saveArray, ref int saveArrayCounter)
	{
		attributeIndex = saveArray[saveArrayCounter++];
		if (Build())
			FloorAttribute.currentFloorAttribute.ActivateFromRestore(saveArray, ref saveArrayCounter);
	}

	private static bool Build()
	{
		if (attributeIndex < 0)
			return false;
		FloorAttribute.currentFloorAttribute = FloorAttribute.initFloorAttribute[attributeIndex](Game.runtimeData.currentFloor.floorId);
		return true;
	}
}
