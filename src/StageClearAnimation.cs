/// <summary>A stage cleared for the first time, with the diamonds it gave; a tap closes it, as the level-up does.</summary>
public class StageClearAnimation : LevelupAnimation
{
}
