/// <summary>
/// Identifiers for UI screens; one of them carries a StringValue name.
/// </summary>
public enum UIType
{
    UI_LOBBYGAMEUI,
    [StringValue("MGDH_UI")]
    UI_MGDH_PLAY,
    UI_OverMarquee_start,
    UI_OverMarquee_end,
    UI_MAX_NUM,
    UI_NONE,
}
