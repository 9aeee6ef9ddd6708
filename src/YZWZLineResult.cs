/*
 * Joins a result's winning lines into one ';'-separated string, built either from their bingo keys
 * or from their full ToString text.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class YZWZLineResult
{
    public System.Collections.Generic.List<YZWZBingoLine> lines;
    public int totalscore;

    public YZWZLineResult()
    {
    }

    /// <summary>
    /// Appends ';' after each line, then cuts the last character. The Count check sits after the
    /// loop because Substring(0, -1) on an empty builder would throw. Keys "a" and "b" give "a;b",
    /// and null or empty lines give an empty string.
    /// </summary>
    public string toBingoKey()
    {
        StringBuilder bingoString = new StringBuilder();

        if (lines == null)
        {
            return string.Empty;
        }

        foreach (YZWZBingoLine line in lines)
        {
            bingoString.Append(line.bingoKey);
            bingoString.Append(";");
        }

        if (lines.Count == 0) return string.Empty;

        return bingoString.ToString().Substring(0, bingoString.Length - 1);
    }

    /// <summary>
    /// Uses the same join-and-trim steps as toBingoKey, applied to each line's ToString.
    /// </summary>
    public override String ToString()
    {
        StringBuilder bingoString = new StringBuilder();

        if (lines == null)
        {
            return string.Empty;
        }

        foreach (YZWZBingoLine line in lines)
        {
            bingoString.Append(line.ToString());
            bingoString.Append(";");
        }

        if (lines.Count == 0) return string.Empty;

        return bingoString.ToString().Substring(0, bingoString.Length - 1);
    }
}
