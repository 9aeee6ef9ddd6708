/*
 * Seat verification response that adapts the shared base to this game's interfaces. Its result
 * drops positions 12, 8 and 4 of the symbol list, and unfull forwards to the base method.
 */
using static DoggyGameMain;
using ISlot;
using System.Collections.Generic;

public class SDOGGYDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse, ISeatResponse, IGetUnfull, IGetRessult<List<int>>
{
    List<int> IGetRessult<List<int>>.GetResult()
    {
        List<int> res = new List<int>(getSymbol());
        res.RemoveAt(12);
        res.RemoveAt(8);
        res.RemoveAt(4);
        return res;
    }

    int IGetUnfull.getUnfull()
    {
        return getUnfull();
    }
}
