/// <summary>
/// Chat sender's name and head photo, exposed through IChatPlayerData.
/// </summary>
public class PlayerChatData : IChatPlayerData
{
	public string name;
	public string facephoto;

	string IChatPlayerData.name { get { return name; } }
	string IChatPlayerData.facephoto { get { return facephoto; } }
}
