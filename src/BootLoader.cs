using UnityEngine;

/// <summary>
/// The first scene's one object. Awake builds the core scene's objects: Core with the view
/// controller and its areas, the menu layer and the global prefabs, all in place before Core.Awake
/// reads them. Once Core has started, the landing view opens and the boot is complete.
/// </summary>
public class BootLoader : MonoBehaviour
{
	public static bool missionCompleted;

	void Awake()
	{
		missionCompleted = false;
		Core.coreLoadComplete = false;

		// Built inactive, so that Core wakes up only when every part is set.
		GameObject coreObject = new GameObject("Core");
		coreObject.SetActive(false);
		Core core = coreObject.AddComponent<Core>();
		core.importGlobalPrefab = Resources.Load("Global/GlobalPrefab", typeof(GlobalPrefab)) as GlobalPrefab;
		core.menulayer = ((GameObject)Instantiate(Resources.Load("Global/MenuLayer"))).GetComponent<MenuLayer>();
		core.menulayer.name = "MenuLayer";

		core.viewController = _Child(coreObject.transform, "ViewController", Vector3.zero).gameObject.AddComponent<ViewController>();
		Transform controller = core.viewController.transform;
		// Views wait off screen; pooled card icons are parked out of sight.
		core.viewController.standByViewsArea_T = _Child(controller, "StandByViews", new Vector3(-5000, 0, 0));
		core.viewController.overlayLayer_T = _Child(controller, "OverlayViews", new Vector3(0, 0, -400));
		core.viewController.currentViewLayer_T = _Child(controller, "CurrentView", Vector3.zero);
		core.viewController.cacheObjectsArea_T = _Child(controller, "CachedObjects", Vector3.zero);
		core.viewController.cacheObjectsArea_T.gameObject.SetActive(false);
		core.viewController.preloadedView = new ViewController.PreloadedView { worldMap_worldMap = Resources.Load("WorldMap/WorldMap_VP") as GameObject };

		coreObject.SetActive(true);
	}

	void Update()
	{
		if (!Core.coreLoadComplete) {
			return;
		}
		enabled = false;
		missionCompleted = true;
		ViewController.SwitchView(ViewIndex.LANDING_START);
		MenuLayer.OverlayFadeOut();
	}

	static Transform _Child(Transform parent, string name, Vector3 localPosition)
	{
		Transform child = new GameObject(name).transform;
		child.parent = parent;
		child.localPosition = localPosition;
		return child;
	}
}
