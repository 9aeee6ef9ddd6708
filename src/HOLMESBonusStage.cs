/*
 * Holds one bonus stage's block list, which this class never assigns and exposes only through
 * getBlocks.
 */
using System.Collections.Generic;

public class HOLMESBonusStage
{
    private List<int> blocks;

    public List<int> getBlocks()
    {
        return blocks;
    }
}
