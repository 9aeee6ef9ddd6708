using System;
/// <summary>
/// 公告json
/// </summary>
[Serializable]
public class AnnouncementJson
{
    /// <summary>
    /// 語系
    /// </summary>
    public string language;
    /// <summary>
    /// 公告資訊
    /// </summary>
    public string[] announcement;
}
