/// <summary>
/// One bulletin's id, title, time window, status and type.
/// </summary>
public class BulletinTitleInfo {
	private static long serialVersionUID = 7784516254431847352L;
	
	public int bulletinId;
	public long startTime;
	public long endTime;
	public string title;
	public int status;
	public int type;
}
