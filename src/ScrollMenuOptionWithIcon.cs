using UnityEngine;

/// <summary>A row with a menu icon on its left, such as a sign-in method.</summary>
public class ScrollMenuOptionWithIcon : ScrollMenuOption
{
	public class Content
	{
		public string title;
		public MenuIcon.IconType iconType;
		public bool isSpecial;

		public Content(string title, MenuIcon.IconType iconType, bool isSpecial)
		{
			this.title = title;
			this.iconType = iconType;
			this.isSpecial = isSpecial;
		}
	}

	public Transform icon_T;

	public void Init(Content content)
	{
		Show(content.title, null, content.isSpecial);
		MenuIcon.Create(content.iconType, icon_T != null ? icon_T : transform, false);
	}
}
