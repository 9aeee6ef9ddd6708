/*
 * Google Play purchase record built on BaseIABInfo. The billing handlers fill it from a completed
 * purchase, reset it between orders, and log it through ToString. setIABInfo turns null inputs
 * into empty strings.
 */
using System;
using Prime31;


public class GoogleIABInfo : BaseIABInfo
{

    #region Public Var

    public string packageName { get; private set; }
    public string orderId { get; private set; }
    public string productId { get; private set; }
    public string developerPayload { get; private set; }
    public string type { get; private set; }
    public long purchaseTime { get; private set; }
    public string purchaseToken { get; private set; }
    public string signature { get; private set; }
    public string originalJson { get; private set; }

    #endregion

    #region  FunctionStuff

    public GoogleIABInfo()
    {
    	resetIABInfo();
    }
    
    public void setIABInfo(string packageName,
                            string orderId,
                            string productId,
                            string developerPayload,
                            string type,
                            long   purchaseTime,
                            string purchaseToken,
                            string signature,
                            string originalJson)
    {
    	// Replaces null with empty so that later formatting and comparisons see empty text.
    	// purchaseTime is copied as it is.
    	Func<string, string> check = (value) =>
    	{
    		return string.IsNullOrEmpty(value) ? string.Empty : value;
		};
    	
    	this.packageName = check(packageName);
    	this.orderId = check(orderId);
    	this.productId = check(productId);
    	this.developerPayload = check(developerPayload);
    	this.type = check(type);
    	this.purchaseTime = purchaseTime;
    	this.purchaseToken = check(purchaseToken);
    	this.signature = check(signature);
    	this.originalJson = check(originalJson);
    }

	/// <summary>
	/// Clears the base fields and the Google fields except productId, which keeps its last value;
	/// ProductItem's empty-id fallback reads it.
	/// </summary>
	public void resetIABInfo()
	{
		resetBaseIABInfo();
		packageName = string.Empty;
    	orderId = string.Empty;
    	developerPayload = string.Empty;
    	type = string.Empty;
    	signature = string.Empty;
    	purchaseToken = string.Empty;
    	originalJson = string.Empty;
    	purchaseTime = 0L;
	}

    /// <summary>
    /// The base fields come first, then the Google fields; purchaseTime is left out of the text.
    /// </summary>
    public override string ToString()
    {
    	string baseInfoString = string.Format("customOrderID: {0}, customProductID: {1}, ErrorCode: {2}, ErrorMsg: {3}, Verify: {4}", 
    													customOrderID, customProductID, ErrorCode, ErrorMsg, Verify);

    	string orderInfoString = string.Format("packageName: {0}, orderId: {1}, productId: {2}, developerPayload: {3}, purchaseToken: {4}, signature: {5}, type: {6}, originalJson: {7}", 
							packageName, orderId, productId, developerPayload, purchaseToken, signature, type, originalJson);

        return string.Format("<GoogleIABInfo> {0}, {1}", baseInfoString, orderInfoString);
    }
    
	#endregion 
}
