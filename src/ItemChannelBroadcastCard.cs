/// <summary>
/// Broadcast card item that only wraps an existing base item.
/// </summary>
public class ItemChannelBroadcastCard:ItemBasic
{
    public ItemChannelBroadcastCard(ItemBasic basic)
        : base(basic)
    {
    }
}
