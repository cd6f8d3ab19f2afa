/// <summary>A list row with only a title.</summary>
public class ScrollMenuOptionBasic : ScrollMenuOption
{
	public class Content
	{
		public string title;
		public bool isSpecial;

		public Content(string title, bool isSpecial = false)
		{
			this.title = title;
			this.isSpecial = isSpecial;
		}
	}

	public override void Init(object data)
	{
		// The cast throws if data is not a Content; the null second line becomes empty text in
		// Show.
		Content content = (Content)data;
		Show(content.title, null, content.isSpecial);
	}
}
