/// <summary>
/// Contract for a loop list item that is filled from an ILoopListItemData through Set.
/// </summary>
public interface ILoopListItem
{
    void Set(ILoopListItemData itemData);
}
