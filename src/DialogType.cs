/// <summary>Layout of a DialogBuilder dialog: the centred box, or the story box low on the screen.</summary>
public enum DialogType
{
	NORMAL,
	STORY
}
