/// <summary>
/// The view where the player changes the user name. autoPopUpKeyboard asks it to open the keyboard on entry,
/// as when the world map finds the name invalid.
/// </summary>
public class Preferences_ChangeName_View : View
{
	public static bool autoPopUpKeyboard;
}
