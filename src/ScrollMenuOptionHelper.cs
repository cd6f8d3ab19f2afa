/// <summary>A row showing a helper (a friend or a player to send a friend request to).</summary>
public class ScrollMenuOptionHelper : ScrollMenuOption
{
	public class Content
	{
		public enum Type { REQUEST, FRIEND }

		public Helper helper;
		public SortType sortType;
		public Type type;
		public bool isSelected;

		public Content(Helper helper, SortType sortType, Type type, bool isSelected)
		{
			this.helper = helper;
			this.sortType = sortType;
			this.type = type;
			this.isSelected = isSelected;
		}
	}

	public void Init(Content content)
	{
		Show("ID " + content.helper.uid, content.type.ToString(), content.isSelected);
	}
}
