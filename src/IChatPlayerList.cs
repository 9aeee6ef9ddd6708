/*
 * Chat player list contract: GetPlayerList returns an IEnumerator, playerList and lordName are
 * read-only.
 */
using System.Collections;
using System.Collections.Generic;

public interface IChatPlayerList
{
    string lordName { get; }
    IEnumerator GetPlayerList();
    List<PlayerChatData> playerList { get; }
}
