/*
 * Shows one level of a PreferenceMenuItem tree passed in ViewData under KEY_MENUITEMS, one row per
 * sub-item. Tapping a sub-menu row puts that item into the same ViewData and switches to this view
 * again, so the tree is walked by reusing one view and one data object. Back climbs through parent
 * links unless the data names a back view. Other rows open a URL in the browser or through
 * NativePlugins.OpenUrl.
 */
using System;
using System.Collections.Generic;

using TOS;

public class Preferences_GenericMenu_View : ListView
{
	/// <summary>
	/// Parameter key for the PreferenceMenuItem whose subMenu is listed.
	/// </summary>
	public const string KEY_MENUITEMS = "KEY_MENUITEMS";
	private View.ViewData _viewData;

	public UnityEngine.GameObject itemTemplate;

	public Preferences_GenericMenu_View() 
	{
	}

	static float _storedPosition = 0;

	ListViewAdapter adapter = new ListViewAdapter();
	public override void Setup(View.ViewData data = null)
	{
		base.Setup(data);
		// Kept for ShouldEnterScene, which builds the list, and for navigation, which rewrites it.
		_viewData = data;
	}
	
	public override bool ShouldEnterScene()
	{
		// Without data or a menu item, the view refuses to enter and shows the failure dialog with
		// the preferences main menu index.
		if(_viewData == null || _viewData.paramObject<PreferenceMenuItem>(KEY_MENUITEMS) == null)
		{
			PresetDialog.Show.Action_Fail(ViewIndex.PREFERENCES_MAINMENU);
			return false;
		}

		PreferenceMenuItem menu = _viewData.paramObject<PreferenceMenuItem>(KEY_MENUITEMS);
		adapter = new ListViewAdapter();

		menu.subMenu.ForEach((item) =>
            {
				// A local copy is captured by the row's lambda so each row acts on its own item.
				PreferenceMenuItem item_copy = item;
				adapter.Add(new ScrollMenuOptionBasic.Content(item_copy.name), () =>
				{
					_OnItemClicked(item_copy);
				});
			});

		// One static offset serves every menu level this view shows.
		listPrefab = ListPrefab.Create(gameObject.transform, (position) => { _storedPosition = position; });
		listPrefab.Setup(adapter, itemTemplate, _storedPosition);

		_titleName = menu.name;
		return base.ShouldEnterScene();
	}
	public override void OnItemTapped(object data, ScrollMenuOption listOption)
    {
    }

	private void _OnItemClicked(PreferenceMenuItem menuItem)
	{
        AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
		switch (menuItem.type)
		{
			case PreferenceMenuItem.Type.SUB_MENU:
				_ClickedSubMenu(menuItem);
				break;
			case PreferenceMenuItem.Type.URL:
				_ClickedUrl(menuItem);
				break;
			case PreferenceMenuItem.Type.WEBVIEW:
				_ClickedWebview(menuItem);
				break;
			default:
				break;
		}
	}

	private void _ClickedSubMenu(PreferenceMenuItem menuItem)
	{
		// Replacing the parameter in place keeps backViewIndex and the other ViewData contents for
		// the next level.
		_viewData.setParamObject(KEY_MENUITEMS, menuItem);
		ViewController.SwitchView(viewIdentifier, _viewData);
	}

	private void _ClickedWebview(PreferenceMenuItem menuItem)
	{
		// The menu camera is off while the page is open and is turned back on in the callback
		// given to NativePlugins.OpenUrl.
		MenuLayer.SetCamera(false);
		NativePlugins.OpenUrl(menuItem.url, ()=>
			{
				MenuLayer.SetCamera(true);
			});
	}

	private void _ClickedUrl(PreferenceMenuItem menuItem)
	{
		string qs = string.Empty;

		// Only absolute https URLs for one fixed host get a query string; without login data the
		// dictionary stays empty before BuildQuery.
		if( _IsPartnerUrl(menuItem.url) )
		{
			Dictionary<string, object> paramDict = new Dictionary<string, object>();

			TencentLoginData tencentLoginData = TencentManager.GetInstance().TC_GetLoginData();

			if (tencentLoginData != null)
			{
				paramDict.Add("from", "6");
				paramDict.Add("appid", TencentManager.TC_GetAppID());
				paramDict.Add("openid", tencentLoginData.openId);
				// A registration type of "qq", or guest mode, gives acctype "qq"; any other
				// registration type gives "wx".
				if (Game.runtimeData.registrationType == "qq" || Game.runtimeData.IsGuestMode())
				{
					paramDict.Add("acctype", "qq");
				}
				else
				{
					paramDict.Add("acctype", "wx");
				}
				paramDict.Add("access_token", tencentLoginData.openKey);
			}

			qs = URLBuilder.BuildQuery(paramDict, true);
		}

		// qs is empty for every non-partner URL, so those open unchanged.
		UnityEngine.Application.OpenURL(menuItem.url + qs);
	}

	private static bool _IsPartnerUrl(string url)
	{
		Uri uri;
		// Null, empty or relative URLs are never partner URLs; the host comparison ignores case.
		if (String.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri))
		{
			return false;
		}
		return uri.Scheme == Uri.UriSchemeHttps
			&& String.Equals(uri.Host, "bangbang.qq.com", StringComparison.OrdinalIgnoreCase);
	}

	public override void BackPressed()
	{
        AudioController.sfx.Play(TOS.SfxId.BACK_PRESS);
		// An explicit back view takes precedence; otherwise the menu tree decides: the top level
		// goes to the social menu and deeper levels reopen their parent.
		if(_viewData.backViewIndex == ViewIndex.None)
		{
			PreferenceMenuItem menu = _viewData.paramObject<PreferenceMenuItem>(KEY_MENUITEMS);
			if(menu.parent == null)
			{
				ViewController.SwitchView( ViewIndex.SOCIAL_MENU );
			}
			else
			{
				_ClickedSubMenu(menu.parent);
			}
		}
		else
		{
			ViewController.SwitchView( _viewData.backViewIndex );
		}
	}
}
