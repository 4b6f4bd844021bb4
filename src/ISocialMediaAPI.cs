/// <summary>
/// What DemoFaceBook asks of a social network: start its SDK, sign in, fetch the user's name and
/// post a message.
/// </summary>
public interface ISocialMediaAPI
{
	void init();
	void login();
	string getName();
	void sendMessage(string message);
}
