using UnityEngine;

/// <summary>
/// The battle result Core chooses for combo play, and for a battle that gained neither exp nor
/// cards: the battle's best combo and attack; a tap goes back to the world map.
/// </summary>
public class WorldMap_GamePlayComboResult_View : View
{
	public TextMesh maxCombo_TM;
	public TextMesh maxAttack_TM;
	public Button touchHandler;

	public override void Setup(ViewData data = null)
	{
		base.Setup(data);
		maxCombo_TM.text = Game.runtimeData.maxCombo.ToString();
		maxAttack_TM.text = Game.runtimeData.maxAttack.ToString();
		touchHandler.onTap = () => {
			touchHandler.CleanEvents();
			ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
		};
	}
}
