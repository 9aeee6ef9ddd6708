/// <summary>
/// Verification request holding the order id, IAP order id, purchase info, signature and verify
/// text behind get/set pairs. ToString lists all five in that order with ",  " separators, as in
/// "orderID : a,  iapOrderId : b,  purchaseInfo : c,  signature : d,  verify : e", and unset fields
/// print as empty text.
/// </summary>
public class CApplyIAPVerifyRequest
{
	private string orderID;
	private string iapOrderId;
	private string purchaseInfo;
	private string signature;
	private string verify;
	
	public string getOrderID() {
		return orderID;
	}
	
	public void setOrderID(string orderID) {
		this.orderID = orderID;
	}
	
	public string getIapOrderId() {
		return iapOrderId;
	}
	
	public void setIapOrderId(string iapOrderId) {
		this.iapOrderId = iapOrderId;
	}

	public string getPurchaseInfo() {
		return purchaseInfo;
	}
	
	public void setPurchaseInfo(string purchaseInfo) {
		this.purchaseInfo = purchaseInfo;
	}
	
	public string getSignature() {
		return signature;
	}
	
	public void setSignature(string signature) {
		this.signature = signature;
	}
	
	public string getVerify() {
		return verify;
	}
	
	public void setVerify(string verify) {
		this.verify = verify;
	}

	public override string ToString()
	{
		string msg = string.Format(
			"orderID : {0}" +
			",  iapOrderId : {1}" +
			",  purchaseInfo : {2}" +
			",  signature : {3}" +
			",  verify : {4}",
			orderID, iapOrderId, purchaseInfo, signature, verify);
		
		return msg;
	}

}
