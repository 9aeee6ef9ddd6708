/// <summary>
/// Wait-step message that adds a start time to the base step time.
/// </summary>
public class SBacrWaitToStart : BacrStepStartMsgBase
{
    public long startTime;

}
