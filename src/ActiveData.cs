/// <summary>
/// Property bag with a folder, ad name, time zone, and begin, end and edit times held as long
/// integers.
/// </summary>
public class ActiveData

{
    public string folder { get; set; }
    public long beginTime { get; set; }
    public long endTime { get; set; }
    public string timeZone { get; set; }
    public string adsName { get; set; }
    public long editTime { get; set; }
}
