/// <summary>
/// Shuffle-step start message with no fields beyond the base step time.
/// </summary>
public class SBacrShuffleStart : BacrStepStartMsgBase
{

}
