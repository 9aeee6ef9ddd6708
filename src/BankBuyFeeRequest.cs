/*
 * Request carrying one integer type, which ToString renders as decimal text.
 */
using System;

public class BankBuyFeeRequest
{
    public int type;

    #region BankBuyFeeRequest
    public BankBuyFeeRequest()
    {

    }
    #endregion

    public override String ToString()
    {
        return type.ToString();
    }
}
