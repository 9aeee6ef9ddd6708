/// <summary>
/// Bank operation payload. The full constructor needs only the two balances and defaults the
/// password, product and activity fields to empty strings and zero, while the empty constructor
/// leaves the strings null.
/// </summary>
public class BankRequest
{
	//帳戶金幣
	public long goldCoin;
	//帳戶cp
	public long cashPoint;
	//舊密碼
	public string prePassword;
	//新密碼
	public string password;
	//確認密碼
	public string rePassword;
	//物品ID
	public string productId;
	//每日活動次數
	public int activityCount;

    public BankRequest()
    {
    }

    public BankRequest(long a_goldCoin, long a_cashPoint, string a_prePassword = "", string a_password = "",
        string a_rePassword = "", string a_productId = "", int a_activityCount = 0)
    {
        goldCoin = a_goldCoin;
        cashPoint = a_cashPoint;
        prePassword = a_prePassword;
        password = a_password;
        rePassword = a_rePassword;
        productId = a_productId;
        activityCount = a_activityCount;
    }
}
