/*
 * One free spin: its screen symbols, its line result and its wild cells, each null until set.
 */
using System.Collections.Generic;

public class WUKONGFreeGameData
{
    public List<int> screensymbol;
    public WUKONGLineResult lineResult;
    public List<int> wildScreen;
}
