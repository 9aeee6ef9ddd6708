/*
 * Deal-step start message: card indexes, the dealt cards and the redCardInShoe flag.
 */
using Loxodon.Log;
using System.Collections.Generic;

public class SBacrDealtStart : BacrStepStartMsgBase
{
    public List<int> cardIndexList;
    public List<BacrCard> dealtCardList;
    public bool redCardInShoe;
}
