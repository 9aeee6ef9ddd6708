/*
 * Scatter hit of a free game: its score, rounds and screen cells.
 */
using System.Collections.Generic;

public class MONSTERScatter
{
    public int score;
    public int rounds;
    public List<int> screenIDXs;
}
