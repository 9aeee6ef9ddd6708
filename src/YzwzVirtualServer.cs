/*
 * Builds a SYZWZSpinResponse locally: VirsualServerResponse takes its screen from GetAnswer's
 * fixed 26-symbol layout, builds 100 winning lines from the given line map, adds a ten-round bonus
 * from GetBonusResult and sets the score to the line total. The instance members SymbolTable,
 * RanSymbol and ServerAnswer draw random screens from a weighted table, but the static path does
 * not call them.
 */
using System.Collections.Generic;
using UnityEngine;

public class YzwzVirtualServer
{
    int m_responseScore;
    /// <summary>
    /// Weighted draw table of 66 entries, where each id's share is its count; for example, 11 fills
    /// 10 slots (10/66) while 1 fills 3 (3/66).
    /// </summary>
    public int[] SymbolTable =
    {
        11, 11, 11, 11, 11, 11, 11, 11, 11, 11,
        10, 10, 10, 10, 10, 10, 10, 10, 10,
        09, 09, 09, 09, 09, 09, 09, 09,
        08, 08, 08, 08, 08, 08, 08,
        07, 07, 07, 07, 07, 07,
        06, 06, 06, 06, 06,
        05, 05, 05,
        04, 04, 04,
        03, 03, 03,
        02, 02, 02,
        01, 01, 01,

        //BonusSymbol
        12, 12, 12,
        13, 13, 13
    };

    int RanSymbol(bool limitBonusSymbol = false)
    {
        int count = SymbolTable.Length;
        // Random.Range with int arguments excludes the upper bound, so the index runs 0..65, or
        // 0..62 when limited. Limiting drops only the three 13 entries, so 12 can still be drawn.
        int random_idx = UnityEngine.Random.Range(0, limitBonusSymbol ? count - 3 : count);
        return SymbolTable[random_idx];
    }

    List<int> ServerAnswer()
    {
        // Four rows of five, where the first two positions of each row never get 13, followed by
        // six unrestricted symbols, 26 in all.
        int[] result =     { RanSymbol(true),RanSymbol(true),RanSymbol(),RanSymbol(),RanSymbol(),
                                RanSymbol(true),RanSymbol(true),RanSymbol(),RanSymbol(),RanSymbol(),
                                RanSymbol(true),RanSymbol(true),RanSymbol(),RanSymbol(),RanSymbol(),
                                RanSymbol(true),RanSymbol(true),RanSymbol(),RanSymbol(),RanSymbol(),

                                RanSymbol(),RanSymbol(),RanSymbol(),RanSymbol(),RanSymbol(),RanSymbol(),

                        };
        List<int> symbolList = new List<int>() { result[0], result[1], result[2], result[3], result[4], result[5], result[6], result[7], result[8], result[9], result[10], result[11], result[12], result[13], result[14], result[15], result[16], result[17], result[18], result[19], result[20], result[21], result[22], result[23], result[24], result[25] };
        return symbolList;
    }

    public static SYZWZSpinResponse VirsualServerResponse( Dictionary<string, LineData> p_Lines )
    {
        SYZWZSpinResponse resp = new SYZWZSpinResponse();
        resp.setErrorCode(0);

        //—— screensymbol
        List<int> symbolList = GetAnswer();
        resp.setScreensymbol(symbolList);

        //—— payoff ————————————————
        YZWZLineResult s1 = GetLineResult( p_Lines );
        // GetLineResult reads the keys Line_1 to Line_100 from p_Lines; a missing key throws
        // KeyNotFoundException.
        resp.setLine(s1);

        //—— jackpot ———————————————
        resp.setJackpot(null);

        //—— bonus —————————————————
        YZWZBounsResult bon = GetBonusResult();
        resp.setBouns(bon);

        //—— score ——————————————————
        int score = 0;
        // The score is the line total alone: 100 lines at 200 each gives 20000.
        score = s1.totalscore;
        resp.setScore(score.ToString());
        // Post-increment: the first response gets 0, the next gets 1, and so on. The static
        // counter is shared by every call.
        resp.setUnfullCount(m_fakeUnfullCount++);



        return resp;
    }

    static int m_fakeUnfullCount = 0;

    static List<int> GetAnswer()
    {
        // Positions 20 to 22 hold 12 and positions 23 to 25 hold 13, which matches the indexes 23,
        // 24 and 25 that GetBonusResult reports.
        int[] result = {
                       1,1,1,1,1, 1,1,2,2,2,
                       2,2,1,1,1, 2,2,2,2,2,
                       12,12,12,13,13,13,
                    };

        List<int> symbolList = new List<int> { result[0], result[1], result[2], result[3], result[4], result[5], result[6], result[7], result[8], result[9], result[10], result[11], result[12], result[13], result[14], result[15], result[16], result[17], result[18], result[19], result[20], result[21], result[22], result[23], result[24], result[25] };
        return symbolList;
    }

    static YZWZLineResult GetLineResult( Dictionary<string, LineData> p_Lines )
    {
        YZWZLineResult lineResult = new YZWZLineResult();
        List<YZWZBingoLine> lines = new List<YZWZBingoLine>();

        for (int i = 0; i < 100; i++)
        {
            YZWZBingoLine line = new YZWZBingoLine();
            line.lineid = i+1;
            line.score = 200;
            // The int form of Random.Range excludes 13, so symbolid is 1 to 12.
            line.symbolid = UnityEngine.Random.Range(1, 13);
            line.count = 5;
            // Copies the point indexes into a new list, so later edits to this line do not change
            // the LineData.
            line.screenidx = new List<int>(p_Lines["Line_" + (i + 1)].m_pointsIndex);
            lines.Add(line);
        }

        lineResult.totalscore = 0;
        for (int i = 0; i < lines.Count; i++)
        {
            lineResult.totalscore += lines[i].score;
        }
        lineResult.lines = lines;
        return lineResult;
    }

    static YZWZBounsResult GetBonusResult()
    {
        YZWZBounsResult bounsResult = new YZWZBounsResult();

        {
            bounsResult.defreespinCount =  5;
            bounsResult.leftTopBonusSymbol = 0;
            bounsResult.leftBottomBonusSymbol = 0;
            bounsResult.symbolid = 13;
            bounsResult.screenidx = new List<int>();
            bounsResult.screenidx.Add(23);
            bounsResult.screenidx.Add(24);
            bounsResult.screenidx.Add(25);

            List<YZWZBounsData> bonuss = new List<YZWZBounsData>();

            for (int i = 0; i < 10; ++i)
            {
                YZWZBounsData bouns = new YZWZBounsData();
                // Only the first of the ten rounds reports a retrigger of 5; the rest report 0.
                bouns.retrigglecount = (i==0)?5:0;
                // Each round gets its own new list from GetAnswer, so the rounds do not share one
                // screen list.
                bouns.screen = GetAnswer();
                bouns.lineResult = new YZWZLineResult();
                bouns.lineResult.lines = new List<YZWZBingoLine>();

                bouns.bonusSymbol = 13;
                bouns.score = 0;
                bouns.wild = null;
                bonuss.Add(bouns);
            }
            bounsResult.freegame = bonuss;
        }
        return bounsResult;
    }

};
