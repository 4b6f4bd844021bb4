/// <summary>
/// The social networks SocailMediaFactory can hand out an API for.
/// </summary>
public enum SOCIALMEDIA { FACEBOOK, TWITTER }
