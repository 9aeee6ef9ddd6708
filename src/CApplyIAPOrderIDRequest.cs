/// <summary>
/// Asks for an IAP order id for a pid and product id. ToString labels pid as Platform, giving
/// "Platform = p,  ProductId = x".
/// </summary>
public class CApplyIAPOrderIDRequest
{
	private string pid;
	private string productID;	
	
	
	public string getPid() {
		return pid;
	}
	
	public void setPid(string pid) {
		this.pid = pid;
	}
	
	public string getProductID() {
		return productID;
	}
	
	public void setProductId(string productID) {
		this.productID = productID;
	}

	public override string ToString()
	{
        string msg = string.Format(
			"Platform = {0}" +
			",  ProductId = {1}",
			pid, productID);
		
		return msg;
	}

}
