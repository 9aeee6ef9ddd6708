/// <summary>
/// Voucher purchase reply holding an error code, a bought count and the voucher ID, each behind a
/// getter and setter with no checks.
/// </summary>
public class SQuanotraBuyVoucherResponse
{
    private int errorCode;
    
    private int buyCount;

    private string quanotraVoucherId;

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public int getBuyCount()
    {
        return buyCount;
    }

    public void setBuyCount(int buyCount)
    {
        this.buyCount = buyCount;
    }

    public string getQuanotraVoucherId()
    {
        return quanotraVoucherId;
    }

    public void setQuanotraVoucherId(string quanotraVoucherId)
    {
        this.quanotraVoucherId = quanotraVoucherId;
    }
}
