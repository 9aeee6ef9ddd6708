/*
 * Table snapshot: round number, current step code and timing, all bets and own bets, past results,
 * the cards for each side, the shoe and last-hand flags, combo activity data and the table
 * settings.
 */
using Loxodon.Log;
using System.Collections.Generic;

public class SBacrInitData 
{
    public string roundNumber;
    public byte currentStep;
    public long beginTime;
    public long nextStepBeginTime;
    public List<BacrBetInfo> betInfoList;
    public List<BacrBetInfo> selfBetInfoList;
    public List<BacrGameResult> gameRecordList;
    public List<int> cardIndexList;
    public List<BacrCard> playerCards;
    public List<BacrCard> bankerCards;
    public bool haveLeave;
	public bool redCardInShoe;
    public bool lastHand;
    public SBacrActivityCombosData AcrtivityData;
    public BacrTableSettingInfo tableSetting;
}
