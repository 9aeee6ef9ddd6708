/// <summary>
/// Friend-list entry with name, online state, friend flag and head photo. It is exposed to chat
/// through IChatPlayerData.
/// </summary>
public class PlayerSocialData : IChatPlayerData
{
    public string name;
    public bool isOnline;
    public bool isTureFriend;
    public string facephoto;

    public PlayerSocialData()
    {
    }

    public PlayerSocialData(string name, bool isOnline, bool isTureFriend)
    {
        this.name = name;
        this.isOnline = isOnline;
        this.isTureFriend = isTureFriend;
    }

    /// <summary>
    /// Chains to the three-argument constructor, which leaves facephoto null, and then sets it.
    /// </summary>
    public PlayerSocialData(string name, bool isOnline, bool isTureFriend, string facephoto) : this(name, isOnline, isTureFriend)
    {
        this.facephoto = facephoto;
    }

    string IChatPlayerData.name { get { return name; } }
    string IChatPlayerData.facephoto { get { return facephoto; } }
}
