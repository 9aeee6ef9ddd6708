/*
 * One bingo spin's outcome behind IFarmStage: the stage index, the flat symbol list and the
 * winning ways.
 */
using System.Collections;
using System.Collections.Generic;

public class FARMBingoScoreInfo : IFarmStage
{
    public int stage;
    public List<int> screensymbol;
    public List<FARMBingoWay> ways;

    public int getStageIndex()
    {
        return stage;
    }

    public Stack<int>[] getScreen()
    {
        // Cuts screensymbol into columns of five, so 15 symbols give three stacks; any remainder
        // is dropped. The Stack constructor pushes in list order, so each stack pops its fifth
        // symbol first.
        Stack<int>[] screen = new Stack<int>[screensymbol.Count / 5];
        for (int i = 0; i < screen.Length; i++)
        {
            screen[i] = new Stack<int>(screensymbol.GetRange(i * 5, 5));
        }
        return screen;
    }

    public IList getWays()
    {
        return ways;
    }
}
