/// <summary>A row describing an existing account: name, level, id, last login and its helper card.</summary>
public class ScrollMenuOptionAccountInfo : ScrollMenuOption
{
	public class Content
	{
		public object uid, level, lastLogin;
		public string name;
		public int monsterId;

		public Content(object uid, string name, object level, int monsterId, object lastLogin)
		{
			this.uid = uid;
			this.name = name;
			this.level = level;
			this.monsterId = monsterId;
			this.lastLogin = lastLogin;
		}
	}

	public UnityEngine.Transform card_T;

	public void Init(Content content)
	{
		Show(content.name, "Lv." + content.level + "  ID " + content.uid + "\n" + content.lastLogin, false);
		CardIcon.Create(content.monsterId, card_T != null ? card_T : transform);
	}
}
