/*
 * Holds one free-game spin for ElfGamemain's screen and line interfaces. getScreen cuts the flat
 * symbol list into reels of three; for example, nine symbols give three stacks, and leftover
 * symbols are dropped.
 */
using System.Collections.Generic;

public class ELFFreeGameData : ElfGamemain.IScreen, ElfGamemain.ILine
{
    public List<int> screensymbol;
    public ELFLineResult line;
    public ELFScatter scatter;
    public ELFSuperSymbolResult superSymbolResult;

    public Stack<int>[] getScreen()
    {
        Stack<int>[] screen = new Stack<int>[screensymbol.Count / 3];
        for (int i = 0; i < screen.Length; i++)
        {
            // The Stack constructor pushes in list order, so each reel's third symbol is on top.
            screen[i] = new Stack<int>(screensymbol.GetRange(i * 3, 3));
        }
        return screen;
    }

    public int getScore()
    {
        return line.totalscore;
    }

    public List<ELFBingoLine> SymbolLines()
    {
        return line == null ? null : line.lines;
    }
}
