/// <summary>
/// MINER day history type that adds nothing to SlotHistoryBase.
/// </summary>
public class MINERDayHistory : SlotHistoryBase
{
}
