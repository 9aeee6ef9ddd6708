/// <summary>
/// Account login body; loginPlatForm holds a value named by ELogInPlatform.
/// </summary>
public class CAccountLoginRequest
{
	public string code;
	//原2.0之帳號欄位
	public string login;
	//斷線重連認證碼
	public string reconnectToken;
	//客戶端IP
	public string clientIp;
	//使用由哪個登入平台登入 資料參照 ELogInPlatform
	public string loginPlatForm;
}
