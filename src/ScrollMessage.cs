using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A long message in a scrolling window: the text sits in `container`, seen through scrollCamera,
/// and scrolls up by itself unless stopped. The tip and end marks show when asked for.
/// </summary>
public class ScrollMessage : MonoBehaviour
{
	public class Container : MonoBehaviour
	{
		public float ORIGIN_X;
	}

	public const string PREFAB = "Global/ScrollMessage";
	public const float SPEED = 30f;

	public Container container;
	public TextContent text_TC;
	public ScrollBar scrollBar;
	public Camera scrollCamera;
	public tk2dSlicedSprite sprite;
	public GameObject tip_GO;
	public GameObject endMessage_GO;
	public float lineLenght = 560f;

	bool _scrolling, _loop;
	Action _onEnd;

	public static ScrollMessage Create()
	{
		return ((GameObject)Instantiate(Resources.Load(PREFAB))).GetComponent<ScrollMessage>();
	}

	/// <summary>A window of nearly the whole screen, for manual pages.</summary>
	public static ScrollMessage CreateBig()
	{
		ScrollMessage message = Create();
		message.lineLenght = 600f;
		message.GetComponent<BoxCollider>().size = new Vector3(600, 700, 1);
		return message;
	}

	public void Setup(string text, bool isShowTip, bool isShowEndMsg, bool isStopScroll, Action onEnd = null, bool loop = false)
	{
		text_TC.lineLength = lineLenght;
		text_TC.autoLineBreak = true;
		text_TC.Text = text ?? string.Empty;
		tip_GO.SetActive(isShowTip);
		endMessage_GO.SetActive(isShowEndMsg);
		_scrolling = !isStopScroll;
		_onEnd = onEnd;
		_loop = loop;
		container.transform.localPosition = new Vector3(container.ORIGIN_X, 0, 0);
	}

	public void OnEnter(float delay) { StartCoroutine(Core.WaitAndStartAction(delay, () => { gameObject.SetActive(true); })); }

	public void OnExit(float delay) { StartCoroutine(Core.WaitAndStartAction(delay, () => { gameObject.SetActive(false); })); }

	void Update()
	{
		if (!_scrolling) return;
		Vector3 p = container.transform.localPosition;
		TextMesh tm = text_TC.textmesh;
		float height = tm.text.Split('\n').Length * tm.characterSize * tm.lineSpacing;
		if (p.y < height) {
			container.transform.localPosition = new Vector3(p.x, p.y + SPEED * Time.deltaTime, p.z);
			return;
		}
		if (_onEnd != null) _onEnd();
		if (_loop) container.transform.localPosition = new Vector3(p.x, 0, p.z);
		else _scrolling = false;
	}
}
