/*
 * Scatter data: score, rounds and the screen indices it covers.
 */
using System.Collections.Generic;

public class ELFScatter
{
    public int score;
    public int rounds;
    public List<int> screenIDXs;
}
