using UnityEngine;
using TOS;

/// <summary>
/// The shop tab: the diamond shop, a diamond draw and a friend-point draw, and the lucky draw's
/// banner when the server names one. A draw goes through TencentManager's draw states and then to
/// the draw view, which comes back here.
/// </summary>
public class Shop_MainMenu_View : ListView
{
	public const int DRAW_COUNT = 2;

	static float _storedPosition = 0;

	public override void Setup(ViewData data = null)
	{
		base.Setup(data);
		_titleName = Locale.t("MENU_SHOP");

		ListViewAdapter adapter = new ListViewAdapter();
		adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("MENU_5")), () => {
			AudioController.sfx.Play(SfxId.MENUOPTION_CLICK);
			new DiamondRequire(() => { ViewController.SwitchView(viewIdentifier); }, true);
		});
		adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("MENU_DIAMOND_DRAW", "@num", DRAW_COUNT)), () => {
			_Draw(TencentManager.STATE_LUCKY_DRAW, Game.RuntimeData.LuckyDrawType.DIAMOND, () => { new DiamondRequire(() => { ViewController.SwitchView(viewIdentifier); }); });
		});
		adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("MENU_FRIEND_DRAW", "@num", DRAW_COUNT)), () => {
			_Draw(TencentManager.STATE_FRIEND_LUCKY_DRAW, Game.RuntimeData.LuckyDrawType.FRIEND, () => { PresetDialog.Show.Action_Fail(viewIdentifier); });
		});
		listPrefab = ListPrefab.Create(transform, (position) => { _storedPosition = position; });
		listPrefab.Setup(adapter, Core.globalPrefab.ScrollMenuOptionBasic, _storedPosition);
	}

	// The banner is made on entry: leaving the last view hides every banner (AdsManager.HideAds).
	public override void WillEnter()
	{
		base.WillEnter();
		if (!string.IsNullOrEmpty(Game.runtimeData.luckyDrawAds.url)) {
			AdsBanner banner = ResourcesManager.PrefabLoader.Load<AdsBanner>(ResourcesManager.PrefabLoader.ID.AdsBanner_Prefab);
			banner.Setup(Game.runtimeData.luckyDrawAds.url);
			banner.SetOnClick();
			banner.SetParentAndPosition(transform, new Vector3(50, -650, -10));
		}
	}

	// refuse runs when the draw is not made (too few diamonds or friend points).
	void _Draw(string state, Game.RuntimeData.LuckyDrawType type, System.Action refuse)
	{
		AudioController.sfx.Play(SfxId.MENUOPTION_CLICK);
		TencentManager.outsideNum = DRAW_COUNT;
		// The continuations are dropped once used, so a later share or state does not draw again.
		TencentManager.successAction = () => {
			TencentManager.successAction = TencentManager.cancelAction = null;
			Game.runtimeData.luckyDrawType = type;
			Game.runtimeData.afterLuckyDrawView = viewIdentifier;
			ViewController.SwitchView(ViewIndex.DRAWCARD_FRIEND_DRAW);
		};
		TencentManager.cancelAction = () => {
			TencentManager.successAction = TencentManager.cancelAction = null;
			refuse();
		};
		TencentManager.GetInstance().TC_RefreshToken(Game.runtimeData.registrationType, state);
	}

	public override void BackPressed()
	{
		AudioController.sfx.Play(SfxId.BACK_PRESS);
		ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
	}
}
