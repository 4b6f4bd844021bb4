/// <summary>
/// The social networks SocialMediaFactory can hand out an API for.
/// </summary>
public enum SOCIALMEDIA { FACEBOOK, TWITTER }
