/// <summary>
/// SQLite row of the red-point counts: per user id (character guid, or account id for
/// announcements) and MainStageUI.Notifytype, the number to show.
/// </summary>
public class NotifyInfo
{
    public string UserID;
    public int Notifytype;
    public int pointnum;

    public NotifyInfo()
    {
    }

    public NotifyInfo(string userID, int notifytype, int pointnum)
    {
        UserID = userID;
        Notifytype = notifytype;
        this.pointnum = pointnum;
    }
}
