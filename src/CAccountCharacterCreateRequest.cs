/// <summary>
/// Character creation request carrying a name, a gender flag, face photo text and an invite code;
/// the four-argument constructor copies them as given, and the empty one leaves them unset.
/// </summary>
public class CAccountCharacterCreateRequest
{
	// 角色名稱
	public string name;
	// 角色性別
	public bool gender;
	// 頭像圖檔(Base64加密的字串)
	public string facephoto;
	// 推廣碼
	public string inviteCode;

    public CAccountCharacterCreateRequest()
    {
    }

    public CAccountCharacterCreateRequest(string a_name, bool a_gender, string a_facephoto, string a_inviteCode)
    {
        name = a_name;
        gender = a_gender;
        facephoto = a_facephoto;
        inviteCode = a_inviteCode;
    }
}
