/*
 * One HOLMES free game: a private screen list, its line result and a bingo line multiplier.
 */
using System.Collections.Generic;

public class HOLMESFreeGameData
{
    private List<int> screenList;
    public HOLMESLineResult lineResult;
    public int bingoLineMulti;

    public List<int> getScreenList()
    {
        return screenList;
    }
}
