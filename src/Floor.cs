using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A floor of a stage: its waves of enemies and the lines shown at its start, boss and end.
/// </summary>
public class Floor
{
	public int floorId;
	public int stamina;
	public string name;
	public bool isNoRetry;
	public Stage stage;
	public Stage backUpStage;
	public Floor nextFloor;
	public TOS.BgmId bossMusic = TOS.BgmId.BOSS;
	public string[] startScript = new string[0];
	public string[] bossScript = new string[0];
	public string[] endScript = new string[0];
	public List<Wave> waves = new List<Wave>();

	/// <summary>
	/// A row floorId|name|waves, as in the tutorial's "floor" file: waves are separated by ';',
	/// their enemies by ',', each enemy monsterId:level, e.g. "1|Trial|4:1,7:1;10:3". The floor
	/// belongs to the current stage.
	/// </summary>
	public Floor(string[] data)
	{
		floorId = int.Parse(data[0]);
		name = data[1];
		stage = Game.runtimeData.currentStage;
		waves = data[2].Split(';').Select(w => new Wave { enemies = w.Split(',').Select(e => e.Split(':')).Select(e => new Enemy(int.Parse(e[0]), int.Parse(e[1]))).ToList() }).ToList();
	}

	public Floor(GameJSON.Floor data, Stage stage)
	{
		floorId = data.floorId;
		stamina = data.stamina;
		name = data.name;
		isNoRetry = data.isNoRetry;
		bossMusic = data.bossMusic;
		startScript = data.startScript;
		bossScript = data.bossScript;
		endScript = data.endScript;
		this.stage = stage;
		waves = data.waves.Select(w => new Wave(w)).ToList();
	}
}
