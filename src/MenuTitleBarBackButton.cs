/// <summary>The shared back button beside the title bar: a tap does what the device's back key does.</summary>
public class MenuTitleBarBackButton : Button
{
	public void Setup()
	{
		name = "BackButton";
		onTap = ViewController.Back;
		gameObject.SetActive(false);
	}

	public void OnEnter() { gameObject.SetActive(true); }
}
