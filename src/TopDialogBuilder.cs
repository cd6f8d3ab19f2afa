/// <summary>A message with one button that opens above any dialog already shown and leaves it open.</summary>
public class TopDialogBuilder
{
	readonly DialogBuilder _builder = new DialogBuilder();

	public TopDialogBuilder(string title, string content, string buttonLabel)
	{
		_builder.SetTitle(title);
		_builder.SetMessage(content);
		_builder.AddButton(buttonLabel, null);
	}

	public void Show() { PopUpDialog.Open(_builder, true, DialogType.NORMAL, true); }
}
