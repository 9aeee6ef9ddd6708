/*
 * Score-step start message: the round's result plus a pay rate for each bet area, carried as
 * strings.
 */
using Loxodon.Log;


public class SBacrCalculateScoreStart : BacrStepStartMsgBase
{
    public BacrGameResult gameResult;
    public string playerPayRate;
    public string bankerPayRate;
    public string tiePayRate;
    public string playerPairPayRate;
    public string bankerPairPayRate;
}
