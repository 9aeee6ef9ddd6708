/*
 * Adapts one bonus round for display by moving its server-ordered positions into slot numbering
 * where slots 0-2, 3-5, 6-9, 10-13 and 14-18 form columns, the same grouping SBOXINGSpinResponse
 * uses. getLine and getMysteryScreen share one index map, and getScreen groups screen into five
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using static BoxingGameMain;

public class BOXINGBonusData : IScreen, IMystery, ILine
{
    public List<int> screen; //中獎位置
    public List<int> mysteryScreen; //Mystery牌面
    public BOXINGLineResult lineResult; //Wild阿寶連線
    public List<int> wildScreen; //Wild牌面
    public int wildWheel = -1; //Wild輪盤編號
    public int score; //獎金

    BOXINGLineResult ILine.getLine()
    {
        // The JSON round trip makes a deep copy, so remapping screenidx leaves lineResult
        // untouched; every index must lie in 0 to 18.
        var result = JsonConvert.DeserializeObject<BOXINGLineResult>(JsonConvert.SerializeObject(lineResult));

        // order[i] is the slot for server position i: position 0 goes to slot 14, and position 16
        // goes to slot 0.
        int[] order = { 14, 15, 16, 17, 18, 
            10, 11, 12, 13, 
            06, 07, 08, 09, 
            03, 04, 05, 
            00, 01, 02 };

        foreach (var l in result.lines)
        {
            l.screenidx = l.screenidx.
                            Select(idx => order[idx]).ToList();
        }
        return result;
    }

    int ILine.getScore()
    {
        return lineResult.totalscore;
    }

    List<int> IMystery.getMysteryScreen()
    {
        int[] order = { 14, 15, 16, 17, 18, 
            10, 11, 12, 13, 
            06, 07, 08, 09, 
            03, 04, 05, 
            00, 01, 02 };

        int[][] wheel =
        {
            new[]{ 14, 15, 16, 17, 18 },
            new[]{ 10, 11, 12, 13 },
            new[]{ 06, 07, 08, 09 },
            new[]{ 03, 04, 05 },
            new[]{ 00, 01, 02 }
        };

        var result = new List<int>(new int[order.Length]);
        for (int i = 0; i < result.Count; i++)
        {
            // mysteryScreen needs at least 19 entries; mysteryScreen[0] lands in result[14].
            result[order[i]] = mysteryScreen[i];
        }

        // wildWheel is -1 for none, else 0 to 4; the whole column it names is cleared to 0, so wheel 0 zeroes
        // slots 14 to 18.
        foreach (var w in wildWheel < 0 ? Array.Empty<int>() : wheel[wildWheel])
        {
            result[w] = 0;
        }
        return result;
    }

    Stack<int>[] IScreen.getScreen()
    {
        int[] order = { 4, 4, 4, 4, 4, 
            3, 3, 3, 3, 
            2, 2, 2, 2, 
            1, 1, 1, 
            0, 0, 0 };

        // Groups appear in key order 4, 3, 2, 1, 0, so Reverse puts column 0 (positions 16 to 18)
        // first; each Stack has its column's last value on top.
        var result = screen.
            Select((x, i) => new ms<int, int>(i, x)).
            GroupBy(x => order[x.Index]).
            Select(x => new Stack<int>(x.Select(v => v.Value).ToArray())).
            Reverse().
            ToArray();
        return result;
    }
}
