/*
 * Hits-step start message with each side's cards, an open action code for each side and the
 * redCardInShoe flag.
 */
using System.Collections.Generic;

public class SBacrHitsStart : BacrStepStartMsgBase
{
    public List<BacrCard> playerCards;
    public byte playerOpenAct;
    public List<BacrCard> bankerCards;
    public byte bankerOpenAct;
    public bool redCardInShoe;
}
