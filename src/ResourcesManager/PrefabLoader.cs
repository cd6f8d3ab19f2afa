using UnityEngine;

namespace ResourcesManager
{
	/// <summary>Instantiates the game's shared prefabs by id; the prefab of an id is Resources "Prefab/&lt;id&gt;".</summary>
	public static class PrefabLoader
	{
		public enum ID
		{
			SimplePopUpDialog_Prefab,
			SimplePopUpDialog_WithObject_Prefab,
			DrawcardAdsDialog_Prefab,
			AdsBanner_Prefab,
			SuggestTeam_Prefab,
			SuggestTeamDesc_Prefab,
			CardViewBase_Prefab,
			CardView_Prefab,
			CardGetAnimation_Prefab,
			CardChangedAnimation_Prefab,
			CardNewAnimation_Prefab,
			CardViewRareStar_Prefab,
			EvolutionAnimation_Prefab,
			IMPlatformIcon_Prefab,
			LuckyDrawTen_Prefab,
			GameResult_Prefab,
			BetterRanking_Prefab,
			WorldMapReward_Prefab,
			WorldMapFixedTimeReward_Prefab,
			WorldMapBottle_Prefab,
			DialogShareTA_Prefab,
		}

		/// <summary>A new copy of the prefab, under the parent when one is given; returns its component T.</summary>
		public static T Load<T>(ID id, Transform parent = null)
		{
			GameObject go = (GameObject)Object.Instantiate(Resources.Load("Prefab/" + id, typeof(GameObject)));
			go.name = id.ToString();
			if (parent != null) {
				go.transform.parent = parent;
				go.transform.localPosition = Vector3.zero;
			}
			return go.GetComponent<T>();
		}
	}
}
