/// <summary>
/// Another player as friend or helper. anonymous: 0 friend, 1 stranger (a friend request can be
/// sent), 2 hidden.
/// </summary>
public class Helper : User
{
	public int anonymous, lastLogin;
}
