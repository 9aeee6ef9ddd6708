/*
 * Super symbol data: its score and the bingo indices.
 */
using System.Collections.Generic;

public class ELFSuperSymbolResult
{
    public int score;
    public List<int> bingoIDXs;
}
