/*
 * Shows a text badge only for a non-empty message, hiding its whole game object for null or empty
 * text, and lets a caller reparent and place it.
 */
using UnityEngine;

public class BadgeLarge : MonoBehaviour {

    public TextContent tc_Text;
    public tk2dSlicedSprite sprite_Bg;

    public void SetBadge( string message )
    {
        this._SetActive( !string.IsNullOrEmpty(message) );
        
        if ( !string.IsNullOrEmpty(message) )
        {
            this.tc_Text.Text = message;
        }
    }

    public void SetParentAndPosition(Transform parent_T , Vector3 pos)
    {
        this.transform.parent = parent_T;
        this.transform.localPosition = pos;
    }

    private void _SetActive( bool active )
    {
        this.gameObject.SetActive( active );
    }
}
