/*
 * The HUNTER scatter win: its score and the screen positions that make it up.
 */
using System.Collections.Generic;

public class HUNTERScatterResult
{
    public int score;
    public List<int> screenidx;
}
