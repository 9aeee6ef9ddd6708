/*
 * Holds the order, error and verify state shared by store purchase records, and builds a verify
 * string made of the order id plus a resend counter.
 */
using System;


public abstract class BaseIABInfo
{
	#region Public Var

	public string customOrderID { get; private set; }
	public string customProductID { get; private set; }
	public int ErrorCode { get; private set; }
	public string ErrorMsg { get; private set; }
	public string Verify { get; private set; }

	#endregion

	#region  FunctionStuff

	protected virtual void resetBaseIABInfo()
	{
		customOrderID = string.Empty;
		customProductID = string.Empty;
		ErrorCode = 0;
		ErrorMsg = string.Empty;
		Verify = string.Empty;
	}

	public virtual void setOrderInfo(string purchaseOrderID, string productID) 
    {
        customOrderID = purchaseOrderID;
        customProductID = productID;
        Verify = purchaseOrderID + "_0";
    }

    public virtual void setErrorCode(string errorMsg, int errorCode) 
    {
    	ErrorCode = errorCode;
    	ErrorMsg = errorMsg;
    }

    /// <summary>
    /// A non-empty value is prefixed in brackets without touching the counter. Otherwise the number
    /// after the single '_' is incremented: "A1_0" becomes "A1_1", then "A1_2". A Verify with no
    /// '_', more than one '_', or a non-numeric suffix comes back unchanged.
    /// </summary>
    public virtual string setPurchaseVerify(string unusualValue)
    {
    	if(!string.IsNullOrEmpty(unusualValue))
		{
			Verify = string.Format("[{0}]{1}", unusualValue, Verify);
			return Verify;
		}

		int resendCount = -1;
		string[] temp = Verify.Split('_');
		if(temp.Length != 2)
			return Verify;

		if(!int.TryParse(temp[1], out resendCount))
			return Verify;

		Verify = string.Format("{0}_{1}", temp[0], resendCount + 1);
		return Verify;
    }

	#endregion
}
