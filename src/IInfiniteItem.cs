/// <summary>
/// Contract for a reusable list item with a settable itemIndex and separate CreateData and
/// UpdateData calls that each take an index.
/// </summary>
public interface IInfiniteItem
{
    int itemIndex { get; set; }
    void CreateData(int index);
    void UpdateData(int index);
}
