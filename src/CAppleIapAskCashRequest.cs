/// <summary>
/// Request holding an IAP order id, an order id and verify text, reachable only through get/set
/// pairs. ToString joins them as "iapOrderId : a, orderId : b, verify : c", and a field left null
/// prints as empty text.
/// </summary>
public class CAppleIapAskCashRequest
{
	private string iapOrderId;
	private string orderId;
	private string verify;

    public string getVerify()
    {
        return verify;
    }

    public void setVerify(string verify)
    {
        this.verify = verify;
    }

    public string getIapOrderId()
    {
        return iapOrderId;
    }

    public void setIapOrderId(string iapOrderId)
    {
        this.iapOrderId = iapOrderId;
    }

    public string getOrderId()
    {
        return orderId;
    }

    public void setOrderId(string orderId)
    {
        this.orderId = orderId;
    }

    public override string ToString()
    {
        string msg = string.Format(
            "iapOrderId : {0}, orderId : {1}, verify : {2}",
            iapOrderId, orderId, verify);

        return msg;
    }
}
