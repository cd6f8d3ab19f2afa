using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps the battle in progress on the device, so that it can be restored after the game was
/// closed: the floor, its hash, the save strings and the wave.
/// </summary>
public class GameStateManager
{
	const string Key = "GAME_STATE";

	class State
	{
		public bool restoreOnResume;
		public int floorId, waveIndex;
		public string floorHash, gamePlayData, gamePlayDecreaseCD, gamePlayOverrideData;
	}

	/// <summary>
	/// Writes the state to storage; clear forgets it (the battle is over).
	/// </summary>
	public static void Flush(bool clear)
	{
		Game.RuntimeData data = Game.runtimeData;
		if (clear || data.currentFloor == null)
		{
			PlayerPrefs.DeleteKey(Key);
		}
		else
		{
			PlayerPrefs.SetString(Key, BaseJson.ToJson(new State { restoreOnResume = Game.restoreOnResume, floorId = data.currentFloor.floorId, waveIndex = data.currentWaveIndex, floorHash = data.currentFloorHash, gamePlayData = data.gamePlayData, gamePlayDecreaseCD = data.gamePlayDecreaseCD, gamePlayOverrideData = data.gamePlayOverrideData }));
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Puts a kept battle back into the runtime data; false when there is none.
	/// </summary>
	public static bool Load()
	{
		Floor floor;
		State state = PlayerPrefs.HasKey(Key) ? BaseJson.Parse<State>(PlayerPrefs.GetString(Key)) : null;
		if (state == null || !Game.database.floors.TryGetValue(state.floorId, out floor))
		{
			return false;
		}
		Game.RuntimeData data = Game.runtimeData;
		Game.restoreOnResume = state.restoreOnResume;
		data.currentFloor = floor;
		data.currentStage = floor.stage;
		data.currentZone = Game.database.zones.Values.First(z => z.stages.Contains(floor.stage));
		data.currentFloorHash = state.floorHash;
		data.gamePlayData = state.gamePlayData;
		data.gamePlayDecreaseCD = state.gamePlayDecreaseCD;
		data.gamePlayOverrideData = state.gamePlayOverrideData;
		Game.SetCurrentWaveIndex(state.waveIndex);
		return true;
	}
}
