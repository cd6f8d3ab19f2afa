/*
 * Fills in a partner choice entry by setting its caption text and showing one of three configured
 * sprites that matches the given element, falling back to the fire sprite for any other element.
 */
using UnityEngine;

public class Register_ParnterSelection_Prefab : Button 
{
	public tk2dSprite spriteTexture;
	public TextMesh selection_TM;

	public string earth_SpriteName;
	public string fire_SpriteName;
	public string water_SpriteName;

	private int _earth_SpriteId;
	private int _fire_SpriteId;
	private int _water_SpriteId;

	public void SetUp( string in_title, Element.ID id )
	{
		selection_TM.GetComponent<TextContent>().Text = in_title;

		// All three ids are looked up again on each SetUp call, so the sprite names must be set
		// before calling it.
		_fire_SpriteId = spriteTexture.GetSpriteIdByName( fire_SpriteName );
		_earth_SpriteId = spriteTexture.GetSpriteIdByName( earth_SpriteName );
		_water_SpriteId = spriteTexture.GetSpriteIdByName( water_SpriteName );

		switch( id )
		{
		case Element.ID.FIRE:
			spriteTexture.spriteId = _fire_SpriteId;
			break;

		case Element.ID.WATER:
			spriteTexture.spriteId = _water_SpriteId;
			break ;
		
		// GRASS uses the sprite named by earth_SpriteName.
		case Element.ID.GRASS:
			spriteTexture.spriteId = _earth_SpriteId;
			break ;
		
		default:
			spriteTexture.spriteId = _fire_SpriteId;
		break ;
		}
	}
}
