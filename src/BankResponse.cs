/// <summary>
/// Bank result: IBankResponse reads accountCashPoint, errorCode, vip, vipExp, and monthlyFeeEndTime
/// as GetEndTime. goldCoin, bankGold, disableTime and errorTimes are exposed only as public fields.
/// </summary>
public class BankResponse  : IBankResponse
{

	public long accountCashPoint;
	public string goldCoin;
	public string bankGold;
	public int vip;
	public long vipExp;
	public long monthlyFeeEndTime;
	public long disableTime;
	public int errorTimes;
    public int errorCode;


	long IBankResponse.GetAccountCashPoint() {
		return accountCashPoint;
	}

	long IBankResponse.GetEndTime() {
		return monthlyFeeEndTime;
	}

	int IBankResponse.GetErrorCode() {
		return errorCode;
	}

	int IBankResponse.GetVip() {
		return vip;
	}

	long IBankResponse.GetVipExp() {
		return vipExp;
	}
}
