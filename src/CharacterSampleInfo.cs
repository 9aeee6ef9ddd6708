/// <summary>
/// Public fields summing up one character: identity, level, gold as text, VIP level, photo, online
/// states and serialNum.
/// </summary>
public class CharacterSampleInfo
{
	public GUID guid;

	public string name;

	public int level;

	public string gold;

	public int vip;

	public string facephoto;

	public bool isOnline;

	public bool isOfflineSpin;

	public int serialNum;

	public string guidString;
}
