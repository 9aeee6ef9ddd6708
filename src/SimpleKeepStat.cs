/// <summary>
/// SimpleKeepData.stat: a KEEP seat (kept on leaving) is re-entered at once, a CONTINUE seat (left by a
/// disconnect) is offered with a yes/no box.
/// </summary>
public enum SimpleKeepStat
{
    NONE = 0,
    KEEP = 1,
    CONTINUE = 2,
}
