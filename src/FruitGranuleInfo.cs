/*
 * A score, kept in socre, with the list of indices it applies to.
 */
using System.Collections.Generic;

public class FruitGranuleInfo
{
    public int socre;
    public List<int> idx;
}
