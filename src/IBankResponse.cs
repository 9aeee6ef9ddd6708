/// <summary>
/// Bank reply contract: an int error code and VIP level, plus three long values.
/// </summary>
public interface IBankResponse
{
	int GetErrorCode();
	int GetVip();
	long GetVipExp();
	long GetAccountCashPoint();
	long GetEndTime();
}
