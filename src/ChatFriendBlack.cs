/*
 * List-item data that wraps a player record for the loop list. Each subclass only names the view
 * class used to show it: plain player, friend, invite or blocked. The base forwards name and photo
 * to the wrapped record and uses the name as the search key.
 */
using UnityEngine;

public abstract class ChatItemPlayerData : ILoopListItemData, IChatPlayerData
{
    public IChatPlayerData playerData;
    /// <summary>
    /// Returns the name of the view class that displays this item.
    /// </summary>
    public abstract string GetItemType();
    public ChatItemPlayerData(IChatPlayerData playerSocialData)
    {
        playerData = playerSocialData;
    }

    string ILoopListItemData.SearchKey()
    {
        return playerData.name;
    }

    /// <summary>
    /// Explicit members forward to the wrapped record, so a wrapper can be passed wherever an
    /// IChatPlayerData is expected.
    /// </summary>
    string IChatPlayerData.name { get { return playerData.name; } }
    string IChatPlayerData.facephoto { get { return playerData.facephoto; } }
}

public class ChatItemOnlyPlayerData : ChatItemPlayerData
{
    public ChatItemOnlyPlayerData(IChatPlayerData playerSocialData) : base(playerSocialData) { }

    public override string GetItemType()
    {
        return nameof(ChatItemPlayer);
    }
}

public class ChatItemMyFriendData : ChatItemPlayerData
{
    public ChatItemMyFriendData(IChatPlayerData playerSocialData) : base(playerSocialData) { }

    public override string GetItemType()
    {
        return nameof(ChatItemMyFriend);
    }
}

public class ChatItemFriendInviteData : ChatItemPlayerData
{
    public ChatItemFriendInviteData(IChatPlayerData playerSocialData) : base(playerSocialData) { }

    public override string GetItemType()
    {
        return nameof(ChatItemFriendInvite);
    }
}

public class ChatItemBlackData : ChatItemPlayerData
{
    public ChatItemBlackData(IChatPlayerData playerSocialData) : base(playerSocialData) { }

    public override string GetItemType()
    {
        return nameof(ChatItemBlack);
    }
}
