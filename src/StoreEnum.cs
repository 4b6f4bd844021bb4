/// <summary>
/// The app store a build is registered for; GameStoreRegistrationWebService sends its number.
/// </summary>
public enum StoreEnum { }
