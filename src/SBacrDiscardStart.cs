/// <summary>
/// Discard-step start message with the selected card and a discard count.
/// </summary>
public class SBacrDiscardStart : BacrStepStartMsgBase
{
    public BacrCard selectCard;
    public byte discardCount;
}
