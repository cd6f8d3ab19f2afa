/*
 * Builds a settings-menu tree from JSON: each item copies its fields and recursively creates its
 * children with itself as parent, and type is then derived from the result.
 */
using System;
using System.Collections.Generic;

public class PreferenceMenuItem
{
	public enum Type
	{
		SUB_MENU,
		URL,
		WEBVIEW
	}

	public string name;

	public string url;

	public bool useWebview;

	public List<PreferenceMenuItem> subMenu = new List<PreferenceMenuItem>();

	public PreferenceMenuItem parent;

	public PreferenceMenuItem(GameJSON.MenuItem item)
	{
		this.name = item.name;
		this.url = item.url;
		this.useWebview = item.useWebview;
		this._SetSubMenu(item.subMenu);
	}

	public PreferenceMenuItem(GameJSON.MenuItem item, PreferenceMenuItem parent) : this(item)
	{
		this.parent = parent;
	}

	public PreferenceMenuItem.Type type
	{
		get
		{
			// A non-empty submenu takes precedence, so a branch with useWebview set still reports
			// SUB_MENU.
			if (this.subMenu != null && this.subMenu.Count > 0)
			{
				return PreferenceMenuItem.Type.SUB_MENU;
			}
			if (this.useWebview)
			{
				return PreferenceMenuItem.Type.WEBVIEW;
			}
			return PreferenceMenuItem.Type.URL;
		}
	}

	private void _SetSubMenu(GameJSON.MenuItem[] items)
	{
		// Clearing first means the list holds only these items; null or empty input leaves it
		// empty.
		this.subMenu.Clear();
		if (items != null && items.Length > 0)
		{
			foreach (GameJSON.MenuItem item in items)
			{
				this.subMenu.Add(new PreferenceMenuItem(item, this));
			}
		}
	}
}
