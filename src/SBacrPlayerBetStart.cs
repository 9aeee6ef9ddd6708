/*
 * Bet-phase messages: a broadcast of everyone's bets, the client's bet request, and the bet-step
 * start with its round number and end time.
 */
using System.Collections.Generic;


public class SBacrBroadcastPlayerBetInfo
{
    public List<BacrBetInfo> betInfoList;

}
public class CBacrPlayerBetRequest
{
    public List<BacrBetInfo> betInfoList;

}
public class SBacrPlayerBetStart : BacrStepStartMsgBase
{
    public string roundNumber;
    public long betStepEndTime;

}
