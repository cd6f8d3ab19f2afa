/// <summary>
/// The battle result screen (ViewController's WORLDMAP_GAME_PLAY_RESULT): its actions run the
/// result steps on the cleared floor's data once the screen is in, and slide the panels out on exit.
/// </summary>
public class WorldMap_GamePlayResult_View : View
{
	public WorldMap_GamePlayResult_Actions actions;

	public override void Setup(ViewData data = null)
	{
		base.Setup(data);
		actions.Setup();
	}

	public override void OnEnterDidFinish() { actions.Init(Game.runtimeData.clearFloorData); }

	public override float OnExit()
	{
		actions.OnExit();
		return 1f;
	}
}
