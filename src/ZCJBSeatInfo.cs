/// <summary>
/// An empty class: its instances hold no data and add no behaviour.
/// </summary>
public class ZCJBSeatInfo
{
}
