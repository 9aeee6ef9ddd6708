/*
 * One winning HOLMES line: its line id, count, score and the screen positions it covers.
 */
using System.Collections.Generic;

public class HOLMESBingoLine
{
    public int lineID;
    public int count;
    public int score;
    public List<int> screenidx;
}
