/// <summary>
/// Holds one int count, set through setCount, with no getter.
/// </summary>
public class CQuanotraBuyVoucherRequest : SlotBasicGameMessageRequest
{
    private int count;

    public void setCount(int count)
    {
        this.count = count;
    }
}
