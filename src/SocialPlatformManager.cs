using UnityEngine;

/// <summary>
/// The players known through the signed-in social platform account: the friend list, which is read
/// with the platform's openId. Their icons are downloaded into ImageCachePath.
/// </summary>
public class SocialPlatformManager
{
	public class UserInfo
	{
		public int uid;
		public bool isPlatformFriend;
	}

	public static readonly string ImageCachePath = Application.temporaryCachePath + "/SNSPic/";

	static SocialPlatformManager _instance;

	public static SocialPlatformManager GetInstance()
	{
		if (_instance == null) {
			_instance = new SocialPlatformManager();
		}
		return _instance;
	}

	/// <summary>Null for a player the platform does not know.</summary>
	public UserInfo GetUserInfoByUid(int uid)
	{
		Helper friend = Game.runtimeData.user != null ? Game.runtimeData.user.friends.Find(f => f.uid == uid) : null;
		if (friend == null) {
			return null;
		}
		// anonymous 0 is a friend; strangers and hidden players are listed but not friends.
		return new UserInfo { uid = uid, isPlatformFriend = friend.anonymous == 0 };
	}
}
