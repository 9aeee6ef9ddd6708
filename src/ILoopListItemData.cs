/// <summary>
/// Contract for loop list data exposing an item type string and a search key string.
/// </summary>
public interface ILoopListItemData
{
    string GetItemType();
    string SearchKey();
}
