/// <summary>
/// A battle count a skill reads when it needs it. Activate starts counting and DeActivate stops.
/// </summary>
public abstract class SkillValue
{
	public abstract void Activate();

	public abstract void DeActivate();

	public abstract int GetValue();
}
