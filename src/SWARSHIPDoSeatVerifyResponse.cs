/*
 * Extends the slot seat-verify response with one extra list of integers, the last bet frames, kept
 * by a get/set pair.
 */
using System.Collections.Generic;

public class SWARSHIPDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse
{
    private List<int> lastBetFrames;

    public SWARSHIPDoSeatVerifyResponse()
    {

    }

    public List<int> getLastBetFrames()
    {
        return lastBetFrames;
    }

    public void setLastBetFrames(List<int> lastBetFrames)
    {
        this.lastBetFrames = lastBetFrames;
    }
}
