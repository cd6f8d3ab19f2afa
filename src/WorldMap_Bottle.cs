/// <summary>The bottle drifting on the world map's sea; it bobs on the waves.</summary>
public class WorldMap_Bottle : WorldMap_Item {
	public void Setup() {
		iTween.MoveTo(gameObject, iTween.Hash("y", transform.localPosition.y + 8f, "islocal", true, "time", 1.5f,
			"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
