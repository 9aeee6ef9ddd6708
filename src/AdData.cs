/// <summary>
/// Property bag for one ad entry: begin and end times as long integers, a time zone, a game name, a
/// custom link, and vertical and horizontal banner strings.
/// </summary>
public class AdData

{
    public long beginTime { get; set; }
    public long endTime { get; set; }
    public string timeZone { get; set; }
    public string gameName { get; set; }
    public string customlink { get; set; }
    public string verticalBanner { get; set; }
    public string HorizontalBanner { get; set; }
}
