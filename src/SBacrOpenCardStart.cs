/// <summary>
/// Open-card step start message with an open action code for each side.
/// </summary>
public class SBacrOpenCardStart : BacrStepStartMsgBase
{
    public byte playerOpenAct;
    public byte bankerOpenAct;
}
