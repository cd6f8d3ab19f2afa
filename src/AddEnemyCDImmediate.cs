/// <summary>
/// Puts every enemy's attack countdown back by addCD rounds at once, with no cap.
/// </summary>
public class AddEnemyCDImmediate : AddEnemyCDNoStatus
{
	public AddEnemyCDImmediate(int addCD) : base(int.MaxValue, 0, addCD)
	{
	}
}
