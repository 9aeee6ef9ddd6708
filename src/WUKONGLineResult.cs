/*
 * Holds the winning WUKONGBingoLine entries of one result; the list starts null.
 */
using System.Collections.Generic;

public class WUKONGLineResult
{
    public List<WUKONGBingoLine> lines;
}
