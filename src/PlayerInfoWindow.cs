using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Another player's card (name, VIP, level, coins, head), with the buttons that fit the viewer's relation to them.
/// </summary>
public class PlayerInfoWindow : MonoBehaviour
{
    public enum Relations
    {
        None,
        Friend,
        Blacklist,
        Self,
    }

    public Text nameText;
    public Text vipText;
    public Text levelText;
    public Text coinText;
    public Image head;
    public GearsGameObject relation; // 依關係顯示的按鈕組
    [SerializeField]
    private InputField searchInput; // 以名字搜尋玩家

    private string m_name;
    private string m_facePhoto;

    /// <summary>
    /// Looks up the player whose name is typed in the search field; an empty field asks nothing.
    /// </summary>
    public void OnSearch()
    {
        string name = searchInput.text.Trim();
        if (string.IsNullOrEmpty(name)) return;
        ChatMain.instance.StartCoroutine(Show(name));
    }

    /// <summary>
    /// Opens the private talk with the shown player.
    /// </summary>
    public void OnTalk()
    {
        gameObject.SetActive(false);
        ChatMain.instance.PrivateRoom.Open(m_name, m_facePhoto);
    }

    public void OnFriend(bool trueAddFalseDelete)
    {
        StartCoroutine(ChatMain.instance.Friend.SetFriendCoroutine(m_name, m_facePhoto, trueAddFalseDelete));
    }

    public void OnBlack(bool trueAddFalseDelete)
    {
        StartCoroutine(ChatMain.instance.Friend.SetBlackCoroutine(m_name, m_facePhoto, trueAddFalseDelete));
    }

    /// <summary>
    /// Looks the player up by name, then shows them.
    /// </summary>
    public IEnumerator Show(string name)
    {
        var send = new MessageHandler.Send<ChatSearchResponse>(MessageTypeID.C_SEARCH_PLAYER_INFO, MessageTypeID.S_SEARCH_PLAYER_INFO, new ChatSearchRequest(name), true);
        yield return send;
        ChatSearchResponse r = send.result;
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(r.errorCode.ToString(), MessageBoxPos.Msg)) yield break;
        Show(r.name, r.vip, r.level, CoinConversion.Parse(r.goldCoin), r.facePhoto,
            ChatMain.instance.Friend.GetNameList(true).Contains(r.name) ? Relations.Friend
            : ChatMain.instance.Friend.GetNameList(false).Contains(r.name) ? Relations.Blacklist
            : User.instance.userData.NickName == r.name ? Relations.Self
            : Relations.None);
    }

    public void Show(string name, int vip, int level, decimal coin, string facePhoto, Relations relations)
    {
        m_name = name;
        m_facePhoto = facePhoto;
        nameText.text = name;
        vipText.text = vip.ToString();
        levelText.text = level.ToString();
        coinText.text = coin.ToString("N0");
        head.sprite = User.instance.Get_Sprite_Facephoto(facePhoto);
        relation.index = (int)relations;
        gameObject.SetActive(true);
    }
}
