/// <summary>
/// A social network that can list the user's friends; the list arrives through SocialMediaListener.
/// </summary>
public interface IGetFriendList
{
	void getFriendsIds();
}
