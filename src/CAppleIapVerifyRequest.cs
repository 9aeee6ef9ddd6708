/// <summary>
/// Receipt verification request with the receipt, order id and verify text behind get/set pairs;
/// ToString prints all three, including the full receipt, as "receipt : r, orderId : o, verify :
/// v".
/// </summary>
public class CAppleIapVerifyRequest
{
	private string receipt;
	private string orderId;
	private string verify;

	public string getVerify() { return this.verify; }

	public void setVerify(string verify) { this.verify = verify; }

	public string getReceipt() { return this.receipt; }

	public void setReceipt(string receipt) { this.receipt = receipt; }

	public string getOrderId() { return this.orderId; }

	public void setOrderId(string orderId) { this.orderId = orderId; }

	public override string ToString()
	{
		string msg = string.Format(
			"receipt : {0}, orderId : {1}, verify : {2}",
			receipt, orderId, verify);
		
		return msg;
	}
}
