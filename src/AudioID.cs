/// <summary>
/// Elf sound ids in the audio table.
/// </summary>
public enum AudioID
{
    event_CutScene = 200101,
    event_vo_009,
    event_vo_012,
    event_vo_013,
    event_vo_014,
    event_vo_015,
    event_vo_016,
    event_vo_017,
    event_vo_018,
    event_vo_019,
    event_vo_020,
    event_vo_022,
    s05b_mgmBackground
}
