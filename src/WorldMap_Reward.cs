/// <summary>The gift box on the world map; its badge counts the rewards waiting to be claimed.</summary>
public class WorldMap_Reward : WorldMap_Item {
	public Badge badge;

	public void Setup() {
		badge.SetBadge(Game.runtimeData.user.newReward);
	}
}
