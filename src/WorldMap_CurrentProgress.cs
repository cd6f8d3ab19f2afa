using System.Linq;
using UnityEngine;

/// <summary>The label over the world map naming how far the player has come: the furthest open zone outside the story.</summary>
public class WorldMap_CurrentProgress : MonoBehaviour {
	public void SetCurrentProgressName() {
		Zone zone = Game.runtimeData.availableZones.Where(z => z.type != Zone.Type.STORY).OrderBy(z => z.zoneId).LastOrDefault();
		GetComponent<TextMesh>().text = zone != null ? Locale.t("WORLDMAP_PROGRESS", "@zone", zone.name) : string.Empty;
	}

	public void OnExit() {
		gameObject.SetActive(false);
	}
}
