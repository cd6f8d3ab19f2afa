/// <summary>The duck on the world map; it fades with the map.</summary>
public class WorldMap_Bduck : WorldMap_Item {
}
