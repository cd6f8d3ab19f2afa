/// <summary>
/// A view showing one scrolling list (listPrefab). Taps on a row run the row's adapter action and
/// then OnItemTapped; tapping the title bar scrolls the list back to the top.
/// </summary>
public class ListView : View
{
	public ListPrefab listPrefab;

	public override void WillEnter()
	{
		base.WillEnter();
		SetupTitleBar();
	}

	public virtual void SetupTitleBar()
	{
		if (titleBar != null)
			titleBar.SetGoTopAction(() => { if (listPrefab != null) listPrefab.ScrollTo(0); });
	}

	public virtual void OnItemTapped(object data, ScrollMenuOption listOption) { }
}
