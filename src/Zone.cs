using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A region of the world map and its stages. isAvailable, isNew and isBonusAvailable (a bonus
/// event runs there) come with login.
/// </summary>
public class Zone
{
	public enum Type
	{
		NONE,
		NORMAL,
		STORY,
		SPECIAL
	}

	public int zoneId;
	public string name;
	public Type type;
	public bool isAvailable;
	public bool isNew;
	public bool isBonusAvailable;
	public List<Stage> stages;

	public bool isStoryZone
	{
		get { return type == Type.STORY; }
	}

	/// <summary>
	/// A copy of the database's zone with this id; its stages are shared.
	/// </summary>
	public Zone(int zoneId)
	{
		Zone zone = Game.database.zones[zoneId];
		this.zoneId = zoneId;
		name = zone.name;
		type = zone.type;
		isAvailable = zone.isAvailable;
		isNew = zone.isNew;
		isBonusAvailable = zone.isBonusAvailable;
		stages = zone.stages;
	}

	public Zone(GameJSON.Zone data)
	{
		zoneId = data.zoneId;
		name = data.name;
		type = data.type;
		stages = data.stages.Select(s => new Stage(s)).ToList();
	}
}
