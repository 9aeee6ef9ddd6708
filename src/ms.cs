/// <summary>
/// An index with its value, as Select((x, i) => ...) pairs them.
/// </summary>
public class ms<TIndex, TValue>
{
    public TIndex Index;
    public TValue Value;

    public ms(TIndex index, TValue value)
    {
        Index = index;
        Value = value;
    }
}
