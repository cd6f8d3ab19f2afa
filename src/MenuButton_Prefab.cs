using UnityEngine;

/// <summary>One of the two shared corner buttons of a view (OK, share...): a tap is the view's RightPressed or LeftPressed.</summary>
public class MenuButton_Prefab : Button
{
	public bool isLeft;
	public TextMesh title_TM;

	public void Setup(string title)
	{
		name = isLeft ? "LeftButton" : "RightButton";
		title_TM.text = title;
		if (isLeft) onTap = ViewController.LeftPressed;
		else onTap = ViewController.RightPressed;
		gameObject.SetActive(false);
	}

	public void OnEnter() { gameObject.SetActive(true); }
}
