/*
 * Fills a dropdown with the public channels fetched over the network, joins a random channel, and
 * loads the chosen channel's messages into the room view. Dropdown indexes line up with
 * PublicChannels() because both are built from the same filter in the same order. After a join or
 * a change, roomData is replaced and EnableCoroutine passes it to the room loader. Init must run
 * first, since every later method reads the channel list it fetches.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ChatChannel : MonoBehaviour
{
    [SerializeField]
    private ChatMain chatmain;

    [SerializeField]
    private Dropdown dropdown;

    public ChannelRoomData roomData { get; private set; }

    public IEnumerator Init()
    {
        yield return chatmain.Network.GetChannels();
        var channelNames = PublicChannels().Select((info) => info.name).ToList();
        dropdown.AddOptions(channelNames);
        yield return JoinRandomChannel();
    }

    private IEnumerator JoinRandomChannel()
    {
        yield return chatmain.Network.JoinRandomChannel();
        // Finds the random channel's position among the public channels so the dropdown shows it
        // as selected.
        dropdown.value = PublicChannels().FindIndex((info) => info.channelID == chatmain.Network.randomChannel.channel);
        roomData = new ChannelRoomData(chatmain.Network.randomChannel.channel, chatmain.Network.randomChannel.name);
        // Called directly to reload messages for the new room; it does nothing while the object is
        // inactive.
        OnEnable();
    }

    public void OnChannelChange(int index)
    {
        // Returns unless the left mouse button was released this frame, so a switch starts only
        // from a click.
        if (Input.GetMouseButtonUp(0) == false) { return; }
        StartCoroutine(OnChannelChangeCoroutine(PublicChannels()[index].channelID));
    }

    /// <summary>
    /// The channels the dropdown offers, in its order: the public ones only. Its indexes are indexes
    /// into this list.
    /// </summary>
    private List<ChannelInfo> PublicChannels()
    {
        return chatmain.Network.channels.channelInfos.Where((info) => info.type == ChannelType.Public).ToList();
    }

    private IEnumerator OnChannelChangeCoroutine(int channelID)
    {
        yield return chatmain.Network.ChangeChannel(channelID, null);
        // The room is built from the network's change reply, not from the ID that was requested.
        roomData = new ChannelRoomData(chatmain.Network.changeChannel.channel, chatmain.Network.changeChannel.name);
        OnEnable();
    }

    private void OnEnable()
    {
        if (gameObject.activeSelf == false) { return; }
        StartCoroutine(EnableCoroutine());
    }

    private IEnumerator EnableCoroutine()
    {
        yield return chatmain.Room.LoadMessage(roomData);
    }
}
