/*
 * Cycles a text component through an array of captions on a timer, showing the GameObject for the
 * current caption and moving the transform to a stored origin plus that caption's offset. InitText
 * must run first: it stores the origin and enables the component, which Awake leaves disabled.
 * SetRotateText marks one caption for left-anchored, shader-clipped display, and Update swaps
 * materials and anchors around it.
 */
using UnityEngine;

public class SwapText : MonoBehaviour
{
    float speed = 3f;
    float timePassed;

    int _textCounter = -1;
    string[] _text;
    GameObject[] _go;
    Vector3[] _textOffset;
    TextContent textContent;

    float _maxLength;

    Material oriMat;

	Material rotateTextMat;

    Vector3 oriPos;
	float rotateTextSpeed;
	int rotateTextIndex = -1;

	bool isGODisabled;
	
	Transform myT;
	Renderer myR;
	
	void Awake()
	{
		// Stays disabled so Update cannot index arrays before InitText sets them.
		enabled = false;
		myT = transform;
        textContent = gameObject.GetComponentInChildren<TextContent>();
		myR = textContent.renderer;
	}

    public void DisplayTextAtIndex(int index)
    {
        if (_textCounter >= 0 && _go[_textCounter] != null)
        {
            _go[_textCounter].SetActive(false);
        }
        // Setting the counter one below the target and forcing an overdue timer with negative
        // speed makes the next Update advance straight to the target and show it for 1.5 seconds;
        // for example, index 2 sets counter 1, which then becomes 2.
        _textCounter = index - 1;
        timePassed = 100000000f;
        speed = -1;
    }
	
	public void DisableGO()
	{
		isGODisabled = true;
		if(_textCounter >= 0 && _go[_textCounter] != null)
		{
			_go[_textCounter].SetActive(false);
		}
		else
		{
			_go[0].SetActive(false);
		}
		myT.localPosition = oriPos;
	}
	
	public void EnableGO()
	{
		isGODisabled = false;
		if(_textCounter >= 0 && _go[_textCounter] != null)
		{
			_go[_textCounter].SetActive(true);
		}
		else
		{
			_go[0].SetActive(true);
		}
		myT.localPosition = oriPos + _textOffset[_textCounter >= 0 ? _textCounter : 0];
	}
	
	public void InitText(GameObject[] go, string[] text, Vector3[] textOffset)
    {
        // Starts at 1 so only the first object stays visible, matching text[0]. go and textOffset
        // need at least as many entries as text, because Update indexes them by the caption
        // counter.
        for (int i = 1; i < go.Length; ++i)
        {
            if (go[i] != null)
            {
                go[i].SetActive(false);
            }
        }
        _go = go;
        _textOffset = textOffset;
        if (text != null && text.Length > 0)
        {
            enabled = true;
        }
        else
        {
            enabled = false;
            return;
        }
        _text = text;
        _textCounter = -1;
        timePassed = 0;
        textContent.Text = text[0];

        oriPos = myT.localPosition;
        myT.localPosition += _textOffset[0];
        // Shifts left by half the allowed length, which is zero unless SetRotateText ran earlier.
        myT.position = myT.position + new Vector3(-_maxLength / 2, 0, 0);
    }
	
	public void ReStart()
	{
		timePassed= 0;
		textContent.Text = _text[0];
	}
	
	public void SetText(string[] text)
	{
		_text = text;

        if (_textCounter != -1)
        {
            textContent.Text = _text[_textCounter];
            textContent.Commit();
        }
	}

    public void SetRotateText(int index, float maxLength)
    {
		// Only the first call takes effect.
		if(rotateTextIndex != -1)
		{
			return;
		}
        rotateTextIndex = index;
        _maxLength = maxLength;
        textContent.textmesh.anchor = TextAnchor.MiddleLeft;
        // Once InitText has stored oriPos, localPosition already carries a caption offset.
        if (!enabled)
        {
            oriPos = myT.localPosition;
        }

        textContent.Text = _text[index];
        float currentTextWidth = myR.bounds.size.x;
		
        // Clipping applies only when the caption is wider than the allowed length minus a 0.01
        // margin.
        if (_maxLength < currentTextWidth + 0.01f)
        {
            //keep original text's settings
            oriMat = myR.sharedMaterial;

            //use text's Material, if we use text.sharedMaterial, all text bounds will be wrong
            rotateTextMat = myR.material;
            rotateTextMat.shader = Shader.Find("Custom/PartialText");
            rotateTextMat.SetFloat("_AllowedXValue", _maxLength);
            rotateTextMat.SetFloat("_ObjectXValue", myT.parent.position.x - _maxLength / 2);
            myR.material = rotateTextMat;
			
			// Update checks for a nonzero value here to swap materials. For example, width 5,
			// maxLength 3 and speed 3 give 2 / 1.8 ≈ 1.11.
			rotateTextSpeed = (currentTextWidth - _maxLength) / (speed * 0.6f);
        }
		
        timePassed = 1000f;
    }

	// Update is called once per frame
	void Update ()
	{
		timePassed += Time.deltaTime;
		if(timePassed > speed)
		{
            timePassed = 0;
			// A negative speed comes only from DisplayTextAtIndex. It gives the jumped-to caption
			// a 1.5 second first interval; later intervals are 3 seconds.
			if(speed < 0)
			{
				speed = 1.5f;
			}
			else
			{
				speed = 3f;
			}
			if(_textCounter >= 0 && _go[_textCounter] != null)
			{
				_go[_textCounter].SetActive(false);
			}
			_textCounter ++;
			if(_textCounter >= _text.Length)
			{
				_textCounter = 0; 
			}

            if (!isGODisabled && _go[_textCounter] != null)
            {
                _go[_textCounter].SetActive(true);
            }
            textContent.Text = _text[_textCounter];
            if(_textCounter == rotateTextIndex)
            {
				if(rotateTextSpeed != 0)
				{
					myR.material = rotateTextMat;
				}
                textContent.textmesh.anchor = TextAnchor.MiddleLeft;
				if(isGODisabled)
				{
					myT.localPosition = oriPos;
				}
				else
				{
                	myT.localPosition = oriPos + _textOffset[_textCounter];
				}
                // Left-anchored text moves left by half the allowed length, so it starts at the
                // left edge of that area.
                myT.position = myT.position + new Vector3(-_maxLength / 2, 0, 0);
            }
            else 
            {
				if(rotateTextSpeed != 0)
				{
					myR.sharedMaterial = oriMat;
				}
				if(isGODisabled)
				{
					myT.localPosition = oriPos;
				}
				else
				{
                	myT.localPosition = oriPos + _textOffset[_textCounter];
				}
                textContent.textmesh.anchor = TextAnchor.MiddleCenter;
            }
		}
	}
}
