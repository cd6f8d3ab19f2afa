using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ticker of rolling notices. Each notice rolls across at the rolling speed until it has
/// passed the width and its own length; playInterval seconds pass between notices and
/// noticeInterval seconds between rounds of the list. playTimes rounds are played (-1: without
/// end), after which an autoDestroy ticker removes its object. The object is built on its first
/// placement (SetParent), and again if its parent took it down.
/// </summary>
public class RollingMessager {
	public enum DISPLAY_STATE {
		HEADER_IN,
		FOOTER_IN
	}

	/// <summary>The ticker's object: its background, and rm, the messager that drives it.</summary>
	public class Prefab : MonoBehaviour {
		public RollingMessager rm;
		public tk2dSprite bgSprite;

		// Coroutines stop while the object is off (the header hides in battle); the roll starts over when it is back.
		void OnEnable() {
			if (rm != null) StartCoroutine(rm._Roll());
		}
	}

	public Prefab rmPrefab;
	public TextMesh contentLabel;
	/// <summary>How far the ticker slides when it comes in.</summary>
	public int animMoveLength = 100;

	List<MessageObject> _messages;
	float _width, _playInterval, _noticeInterval;
	Vector3 _speed, _position;
	bool _autoDestroy;
	int _playTimes;

	public RollingMessager(List<MessageObject> messages, float width, Vector3 speed, bool autoDestroy, int playTimes, float playInterval, float noticeInterval) {
		_messages = messages;
		_width = width;
		_speed = speed;
		_autoDestroy = autoDestroy;
		_playTimes = playTimes;
		_playInterval = playInterval;
		_noticeInterval = noticeInterval;
	}

	public void SetParent(Transform parent) {
		if (rmPrefab == null) {
			rmPrefab = TOS.Common.CreateObject<Prefab>("WorldMap/RollingMessage");
			rmPrefab.rm = this;
			contentLabel = rmPrefab.GetComponentInChildren<TextMesh>();
			rmPrefab.StartCoroutine(_Roll());
		}
		rmPrefab.transform.parent = parent;
	}

	public void SetLocalPosition(Vector3 position) {
		_position = position;
		rmPrefab.transform.localPosition = position;
	}

	public void SetTextLabelAnchor(TextAnchor anchor) {
		contentLabel.anchor = anchor;
	}

	public void SetBackgroundAlpha(float alpha) {
		rmPrefab.bgSprite.color = new Color(1, 1, 1, alpha);
	}

	public void SetRollingSpeed(Vector3 speed) {
		_speed = speed;
	}

	/// <summary>Slides the ticker in to its place, from above for the header and from below for the footer.</summary>
	public void AnimationInOut(DISPLAY_STATE state) {
		rmPrefab.transform.localPosition = _position + new Vector3(0, state == DISPLAY_STATE.HEADER_IN ? animMoveLength : -animMoveLength, 0);
		iTween.MoveTo(rmPrefab.gameObject, iTween.Hash("position", _position, "islocal", true, "time", 0.3f));
	}

	IEnumerator _Roll() {
		for (int round = 0; _playTimes < 0 || round < _playTimes; round++) {
			foreach (MessageObject message in _messages) {
				contentLabel.text = message.content;
				for (float moved = 0; moved < _width + message.content.Length * contentLabel.fontSize; moved += _speed.magnitude * Time.deltaTime) {
					Vector3 p = contentLabel.transform.localPosition;
					contentLabel.transform.localPosition = new Vector3(_speed.normalized.x * moved, p.y, p.z);
					yield return null;
				}
				contentLabel.text = string.Empty;
				yield return new WaitForSeconds(_playInterval);
			}
			yield return new WaitForSeconds(_noticeInterval);
		}
		if (_autoDestroy) Object.Destroy(rmPrefab.gameObject);
	}
}
