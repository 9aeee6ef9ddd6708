/*
 * Implements collapsible section headers for a loop list. ChatItemFoldData holds a section's
 * title, fold state and child items. Its RefreshAdd writes the header, and the children unless the
 * section is folded, into the view's item list. The ChatItemFold view toggles a section by
 * removing its children from, or inserting them after the header in, a copy of the items, and then
 * reloading.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ChatItemFold : MonoBehaviour, ILoopListItem
{
    [SerializeField]
    private LoopListView loopListView;
    [SerializeField]
    private Text title;

    private ChatItemFoldData fold;

    [SerializeField]
    private GameObject foldButton;
    [SerializeField]
    private GameObject notFoldButton;

    void ILoopListItem.Set(ILoopListItemData itemData)
    {
        fold = itemData as ChatItemFoldData;
        title.text = fold.title;

        // Each state shows only one of the two buttons.
        foldButton.SetActive(!fold.isFold);
        notFoldButton.SetActive(fold.isFold);
    }

    public void OnClick(bool isFold)
    {
        // Edits a copy and reloads it, so the view's list is replaced in one step.
        var tl = new List<ILoopListItemData>(loopListView.items);
        if (isFold)
        {
            foreach (var l in fold.list)
            {
                tl.Remove(l);
            }
        }
        else
        {
            // Children go directly after the header: with the header at index 3 and two children,
            // they land at 4 and 5.
            var index = loopListView.items.IndexOf(fold);
            tl.InsertRange(index + 1, fold.list);
        }
        fold.isFold = isFold;
        loopListView.Load(tl);
    }
}

public class ChatItemFoldData : ILoopListItemData
{
    public bool isFold;
    public string title;

    public EventList<ILoopListItemData> list = new EventList<ILoopListItemData>();

    string ILoopListItemData.GetItemType()
    {
        return nameof(ChatItemFold);
    }

    public void RefreshAdd(List<ILoopListItemData> items)
    {
        // An empty section adds nothing, not even its header.
        if (list.Count == 0) {  return; }
        items.Add(this);
        if (isFold == false)
        {
            items.AddRange(list);
        }
    }

    public string SearchKey()
    {
        return string.Empty;
    }
}

public class ChatItemFoldData<T> : ChatItemFoldData where T : ILoopListItemData
{
    public List<T> GetList()
    {
        // Casts every child to T; Cast throws if a child is of another type.
        return list.Cast<T>().ToList();
    }
}
