using UnityEngine;

/// <summary>
/// A social network that can fetch the user's picture; it arrives through SocialMediaListener.UserPic.
/// </summary>
public interface IPhotoPicker
{
	Texture2D GetImage();
}
