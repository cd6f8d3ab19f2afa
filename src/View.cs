using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A screen. ViewController instantiates its prefab, calls Setup in the standby area, then runs
/// ShouldExitScene, WillExit, OnExit, OnExitDidFinish and SwitchingView on the leaving view and
/// ShouldEnterScene, WillEnter, OnEnter and OnEnterDidFinish on the entering one. OnEnter and OnExit
/// return the seconds their animation needs. The shared title bar, back button and menu buttons are
/// parented under the view while it shows.
/// </summary>
public class View : MonoBehaviour
{
	public class ViewData
	{
		public ViewIndex backViewIndex = ViewIndex.None;
		Dictionary<string, object> _params = new Dictionary<string, object>();

		public T paramObject<T>(string key)
		{
			object value;
			return _params.TryGetValue(key, out value) ? (T)value : default(T);
		}

		public void setParamObject(string key, object value) { _params[key] = value; }
	}

	/// <summary>Written by ViewController when the view is built; read as viewIdentifier.</summary>
	public ViewIndex viewIndex;
	public ViewIndex viewIdentifier { get { return viewIndex; } }

	public string _titleName;
	public string _leftBtnName;
	public string _rightBtnName;
	public bool isRequireUI = true;
	public bool blockFooter;
	public Texture2D[] texturesUnloadWhenDestory = new Texture2D[0];
	public System.Action onSwitchingView;

	public MenuTitleBar titleBar;
	public MenuTitleBarBackButton backBtn;
	public MenuButton_Prefab menuBtn_L;
	public MenuButton_Prefab menuBtn_R;

	public virtual void Setup(ViewData data = null)
	{
		titleBar = ViewController.titleBar;
		backBtn = ViewController.backBtn;
		menuBtn_L = ViewController.menuBtn_Left;
		menuBtn_R = ViewController.menuBtn_Right;
	}

	public virtual bool ShouldEnterScene() { return true; }

	/// <summary>A view with a title shows the title bar and back button; a named side button shows too.</summary>
	public virtual void WillEnter()
	{
		if (_titleName != null && titleBar != null) {
			_Attach(titleBar.gameObject);
			titleBar.Setup(_titleName);
			_Attach(backBtn.gameObject);
		}
		if (_HasButton(menuBtn_R, _rightBtnName)) {
			_Attach(menuBtn_R.gameObject);
			menuBtn_R.Setup(_rightBtnName);
		}
		if (_HasButton(menuBtn_L, _leftBtnName)) {
			_Attach(menuBtn_L.gameObject);
			menuBtn_L.Setup(_leftBtnName);
		}
	}

	public virtual float OnEnter()
	{
		if (_titleName != null && titleBar != null) {
			titleBar.OnEnter();
			backBtn.OnEnter();
		}
		if (_HasButton(menuBtn_R, _rightBtnName)) menuBtn_R.OnEnter();
		if (_HasButton(menuBtn_L, _leftBtnName)) menuBtn_L.OnEnter();
		return Core.Config.AnimDuration.VIEW_IN;
	}

	public virtual void OnEnterDidFinish() { }

	public virtual bool ShouldExitScene() { return true; }

	/// <summary>
	/// The shared bars go away as soon as the exit starts, so they take no taps meanwhile; the parts
	/// the view put on the title bar (the team size) go with the view.
	/// </summary>
	public virtual void WillExit()
	{
		foreach (MonoBehaviour bar in new MonoBehaviour[] { titleBar, backBtn, menuBtn_L, menuBtn_R })
			if (bar != null && bar.transform.IsChildOf(transform)) bar.gameObject.SetActive(false);
		if (titleBar != null && titleBar.transform.IsChildOf(transform))
			foreach (MenuTitleBarSize part in titleBar.GetComponentsInChildren<MenuTitleBarSize>(true)) Destroy(part.gameObject);
	}

	public virtual float OnExit() { return Core.Config.AnimDuration.VIEW_OUT; }

	public virtual void OnExitDidFinish() { }

	/// <summary>
	/// The leave step of a switch: ViewController waits until it is released. A view's
	/// onSwitchingView takes the release over (it must clear ViewController.waiting); without one
	/// the switch goes on at once.
	/// </summary>
	public void SwitchingView()
	{
		if (onSwitchingView != null) onSwitchingView();
		else ViewController.waiting = false;
	}

	public virtual void SetupTutorial() { }

	public virtual void BackPressed() { }
	public virtual void RightPressed() { }
	public virtual void LeftPressed() { }

	static bool _HasButton(MenuButton_Prefab button, string name) { return button != null && !string.IsNullOrEmpty(name); }

	void _Attach(GameObject go)
	{
		go.transform.parent = transform;
		go.transform.localPosition = Vector3.zero;
	}
}
