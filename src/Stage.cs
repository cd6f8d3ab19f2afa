using System;
using System.Collections.Generic;
using System.Linq;

public class Stage
{
	public enum Type
	{
		NORMAL,
		UNLIMITED
	}

	public enum Scene
	{
		NORMAL,
		DUNGEON
	}

	public int stageId;
	public string name;
	public Type type;
	public Scene scene;
	public List<Floor> floors = new List<Floor>();

	/// <summary>
	/// A row stageId|name|type|scene, as in the tutorial's "stage" file, e.g. "0|Trial|NORMAL|NORMAL".
	/// </summary>
	public Stage(string[] data)
	{
		stageId = int.Parse(data[0]);
		name = data[1];
		type = (Type)Enum.Parse(typeof(Type), data[2], true);
		scene = (Scene)Enum.Parse(typeof(Scene), data[3], true);
	}

	/// <summary>
	/// Each floor's nextFloor is the one after it; the last has none.
	/// </summary>
	public Stage(GameJSON.Stage data)
	{
		stageId = data.stageId;
		name = data.name;
		type = data.type;
		scene = data.scene;
		floors = data.floors.Select(f => new Floor(f, this)).ToList();
		for (int i = 0; i + 1 < floors.Count; i++)
		{
			floors[i].nextFloor = floors[i + 1];
		}
	}
}
