/// <summary>
/// Full bulletin with id, title, content, time window and error code.
/// </summary>
public class BulletinInfo {
	
	public int id;
	public string title;
	public string content;
	public long startTime;
	public long endTime;
    public int errorCode;
    private static long serialVersionUID = 4511597294172507889L;
}
