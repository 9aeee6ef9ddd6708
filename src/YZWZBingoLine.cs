/*
 * Plain record of one winning line, with a ToString that renders its fields as brace-wrapped
 * "label : value" text.
 */
using System;
using System.Text;

public class YZWZBingoLine
{
    public int lineid;
    public string bingoKey;
    public int symbolid;
    public int count;
    public int score;
    public System.Collections.Generic.List<int> screenidx;

    public YZWZBingoLine()
    {
    }

    /// <summary>
    /// count is not printed, and each screen index is followed by a comma; e.g. lineid 3, bingoKey
    /// k, symbolid 2, score 50, screenidx [1, 4] gives "{ lineid : 3, bingoKey : k, symbolid : 2,
    /// score : 50, screenidx : 1,4, }".
    /// </summary>
    public override String ToString()
    {
        StringBuilder bingoString = new StringBuilder();
        bingoString.Append("lineid : ");
        bingoString.Append(this.lineid);
        bingoString.Append(", ");

        bingoString.Append("bingoKey : ");
        bingoString.Append(this.bingoKey);
        bingoString.Append(", ");

        bingoString.Append("symbolid : ");
        bingoString.Append(this.symbolid);
        bingoString.Append(", ");

        bingoString.Append("score : ");
        bingoString.Append(this.score);
        bingoString.Append(", ");

        bingoString.Append("screenidx : ");

        // A null screenidx leaves the text ending right after "screenidx : ".
        if (screenidx != null)
        {
            foreach (int idx in screenidx)
            {
                bingoString.Append(idx);
                bingoString.Append(",");
            }
        }

        String msg = "{ " + bingoString.ToString() + " }";
        return msg;
    }
}
