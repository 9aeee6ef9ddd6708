using System.Collections.Generic;
using System.Linq;

/// <summary>
/// One MAGIC spin reply with its 5x3 screen turned into per-reel landing queues (bottom row first).
/// </summary>
public class Response
{
    // screen index (row * 5 + column, top row first) -> { column, row counted from the bottom }
    public static readonly int[][] order = Enumerable.Range(0, 15).Select(i => new[] { i % 5, 2 - i / 5 }).ToArray();

    public SMAGICSpinResponse spinResponse;
    public int unfullCount;
    public MAGICLineResult lineResult;
    public int[][] screen;
    public Queue<int>[] screenResult;
    public Queue<int>[] screenResultBonusA;
    public MAGICLineResult bonusAlineResult;

    public Response()
    {
    }

    public Response(SMAGICSpinResponse spinResponse)
    {
        this.spinResponse = spinResponse;
        unfullCount = spinResponse.getUnfullCount();
        MAGICLineResult line = spinResponse.getLine();
        lineResult = line != null && line.lines != null && line.lines.Count > 0 ? line : null;
        screen = ScreenProcess(spinResponse.getScreensymbol());
        screenResult = ScreenResultProcess(screen);
        MAGICBonusAData bonusA = spinResponse.getBouns() != null ? spinResponse.getBouns().bonusA : null;
        if (bonusA != null)
        {
            screenResultBonusA = ScreenResultProcess(ScreenProcess(bonusA.getScreen()));
            bonusAlineResult = bonusA.getLineResult();
        }
    }

    /// <summary>Flat screen to columns, each from the bottom row up.</summary>
    public int[][] ScreenProcess(List<int> screen)
    {
        int[][] columns = new int[5][];
        for (int c = 0; c < 5; c++)
        {
            columns[c] = new int[3];
        }
        for (int i = 0; i < screen.Count && i < order.Length; i++)
        {
            columns[order[i][0]][order[i][1]] = screen[i];
        }
        return columns;
    }

    public Queue<int>[] ScreenResultProcess(int[][] columns)
    {
        return columns.Select(c => new Queue<int>(c)).ToArray();
    }
}
