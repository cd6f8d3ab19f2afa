using UnityEngine;

/// <summary>A small pop-up (title, message, close button) opened over the given centre, such as a card view.</summary>
public class SimplePopUpDialog : MonoBehaviour
{
	public TextMesh title_TM;
	public TextMesh message_TM;
	public Button close_Btn;

	public void Show(string title, string message, Transform center)
	{
		title_TM.text = title ?? string.Empty;
		message_TM.text = message ?? string.Empty;
		transform.parent = center;
		transform.localPosition = new Vector3(0, 0, -50);
		close_Btn.onTap = () => { Destroy(gameObject); };
		gameObject.SetActive(true);
	}
}
