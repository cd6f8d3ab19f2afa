using UnityEngine;

public class Badge : iMonoBehaviour {

    public tk2dSlicedSprite background_9Sprite;

    public TextContent number_TC;
    public int badgeCount;

    private bool _isset = false;

    private Vector3 _baseTextScale;
    private bool _baseTextScaleSet = false;

    private float padding = 10;		//this is bind to `renderer.bounds` of `background_9Sprite` AND the dimensions, so can't simply iterate the padding in the update loop

    /// <summary>
    /// A zero count or tutorial mode hides the badge. A negative count shows "NEW" in smaller text,
    /// and counts above 99 show "99+".
    /// </summary>
    public void SetBadge(int number){
		_isset = true;
		badgeCount = number;
		// The text size is reset on every call so the 5.5 size used for "NEW" does not carry over
		// to a later number.
		number_TC.textmesh.characterSize = 9;
		number_TC.transform.localScale = _GetBaseTextScale();
		
        //--
        if (number == 0 || Game.tutorialMode) {
            _Disable();
        }
		else if (number < 0){
			_Enable();
			
			//number
			number_TC.textmesh.characterSize = 5.5f;
			number_TC.Text = "NEW";
		}
        else if (number > 99) {
            _Enable();

            //number
            number_TC.Text = "99+";
        }
		else{
            _Enable();
			
			//number
			number_TC.Text = number.ToString();
		}

        _SetBackgroundWidth();
	}
	
	public void SetBadge(string displayMsg, float characterSize = 9.0f, bool setScale = true){
		_isset = true;
		number_TC.textmesh.characterSize = characterSize;
		
        if (string.IsNullOrEmpty(displayMsg) || Game.tutorialMode) {
            _Disable();
            return;
        }

        _Enable();
        number_TC.Text = displayMsg;

		// The scale is assigned from the original text scale, so repeated calls do not compound.
		if (setScale)
			number_TC.transform.localScale = _GetBaseTextScale() * 0.7f;
		else
			number_TC.transform.localScale = _GetBaseTextScale();

        _SetBackgroundWidth();
	}

    //`renderer.bounds` community + `dimensions` community
    //Note: this may cause tiny flicker. (only when to activate the badge)
    private void _SetBackgroundWidth() {
        // This is skipped while the badge is hidden. OnEnable does it again once a SetBadge call
        // has run.
        if (!gameObject.activeSelf)
            return;
        if(background_9Sprite == null)
            return;

		//renderer.bounds size will cause shaking issue when move the items (different cell position & local position)
		//using the current dimensions can fix this shaking issue
		float width = number_TC.renderer.bounds.size.x / transform.localScale.x;
		
		background_9Sprite.dimensions = new Vector2(width + (padding*2), background_9Sprite.dimensions.y);
    }

    private void _Disable() {
        gameObject.SetActive(false);
    }

    private Vector3 _GetBaseTextScale() {
        if (!_baseTextScaleSet) {
            _baseTextScale = number_TC.transform.localScale;
            _baseTextScaleSet = true;
        }
        return _baseTextScale;
    }

    private void _Enable() {
        gameObject.SetActive(true);
    }

    //To fix the problem: some of the items haven't been set the width
    //NOTE: Need to wait for Mission Complete
    public void OnEnable() {
        if (BootLoader.missionCompleted && _isset) {
            _SetBackgroundWidth();
        }
    }

	/// <summary>
	/// The value is used for r, g and b of both background and text, and alpha stays 1. 1 keeps
	/// full colour and 0 gives black.
	/// </summary>
	public void Darken(float darkenPercentage){
        background_9Sprite.color = new Color(darkenPercentage, darkenPercentage, darkenPercentage, 1f);
        number_TC.renderer.material.color = new Color(darkenPercentage, darkenPercentage, darkenPercentage, 1f);
	}
}
