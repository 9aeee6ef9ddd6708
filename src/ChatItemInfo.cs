/*
 * A plain text row for the loop list: the data holds one info string and the view displays it. Its
 * search key is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatItemInfo : MonoBehaviour, ILoopListItem
{
    [SerializeField]
    private Text info;

    void ILoopListItem.Set(ILoopListItemData itemData)
    {
        var infoData = itemData as ChatItemInfoData;
        info.text = infoData.info;
    }
}

public class ChatItemInfoData : ILoopListItemData
{
    public string info;

    public string SearchKey()
    {
        return string.Empty;
    }
    string ILoopListItemData.GetItemType()
    {
        return nameof(ChatItemInfo);
    }
}
