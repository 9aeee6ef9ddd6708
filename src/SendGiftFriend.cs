/*
 * Binds one recycled row of a gift friend list. SetFriendEntry stores the list and click handler
 * and hides rows whose index is past its end. CreateData and UpdateData set the row's index, and
 * UpdateData also fills the name and online icon. The list is static, so every row reads whichever
 * list was passed last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using VoidDelegate = EventTriggerListener.VoidDelegate;
using P31;

public class SendGiftFriend : MonoBehaviour,IInfiniteItem
{
    [SerializeField]
    private Button FriendEntry;
    [SerializeField]
    private GameObject OnlineIcon;
    [SerializeField]
    private Text FriendName;

    private static List<PlayerSocialData> m_friendList;

    public int itemIndex { get; set; }

    public void SetFriendEntry(List<PlayerSocialData> lFriend,EventTriggerListener.VoidDelegate ClickFriend)
    {
        m_friendList = lFriend;

        // Clearing first means rebinding a row replaces its handler instead of stacking another.
        FriendEntry.onClick.RemoveAllListeners();
        FriendEntry.onClick.AddListener(() =>
        {
            ClickFriend(FriendEntry.gameObject);
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Choose);
        });

        if (itemIndex < m_friendList.Count)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void setFriendName(int index)
    {
        FriendName.text = m_friendList[index].name;
    }

    public void setFriendData(int index)
    {

        PlayerSocialData _pc = null;
        if (index < m_friendList.Count)
        {
            _pc = m_friendList[index];
        }
        else
        {
            // An index past the end hides the row and leaves its old text in place.
            gameObject.SetActive(false);
        }

        if (_pc == null)
            return;

        OnlineIcon.SetActive(_pc.isOnline);

        FriendName.text = User.NickNameFormat(_pc.name, "#c00000", (int)System.Math.Round(FriendName.fontSize * 0.75f, 0));
        // Renames the GameObject to the friend's name.
        name = _pc.name;
    }

    public void CreateData(int index)
    {
        itemIndex = index;
    }

    public void UpdateData(int pageIndex)
    {
        itemIndex = pageIndex;
        setFriendData(itemIndex);
    }

    /// <summary>
    /// Reads the chat network's friend list, not the list passed to SetFriendEntry.
    /// </summary>
    public PlayerSocialData GetCurrentFriendData()
    {
        return ChatMain.instance.Network.friends.friendList[itemIndex];
    }
}
