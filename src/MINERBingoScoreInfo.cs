/*
 * Holds one stage's result: screen symbols, winning ways, jackpot, bonus data and scores, exposed
 * through IMinerStage. Before the screen is handed out, getScreen and getScreenList permute a
 * fixed set of positions with getChangeIndex, and getChangeWayIndex gives the reverse mapping.
 * getWays folds the raw ways into one MINERWay per symbol id, with summed score and a count of
 * merged ways.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class MINERBingoScoreInfo : IMinerStage
{
	/// <summary>
	/// jp状态
	/// </summary>
	public int jpstate;
	/// <summary>
	/// jp信息
	/// </summary>
	public MINERBingoJackPot jackpot;
	/// <summary>
	/// 当前阶段面板
	/// </summary>
	public List<int> screensymbol;
	/// <summary>
	/// 中奖线,没有就为[]
	/// </summary>
	public List<int> bingotype;
	/// <summary>
	/// 中奖线详情
	/// </summary>
	public MINERWayResult way;
	/// <summary>
	/// 是否有bonus
	/// </summary>
	public bool isHaveBonus;
	/// <summary>
	/// 第一个连成bonus的symbolID
	/// </summary>
	public int firstBonusSymbolID;
	/// <summary>
	/// bonus部分
	/// </summary>
	public MINERBonusResult bonus;
	/// <summary>
	/// key是symbol id,bonus中奖情况需要这个加载用的特殊资源包
	/// </summary>
	public Dictionary<int, MINERBonusInfos> bonusInfos;
	/// <summary>
	/// 变成万能的图标
	/// </summary>
	public List<int> wildscreen;
	/// <summary>
	/// 总得分
	/// </summary>
	public long totalscore;

	/// <summary>
	/// Stays -1 unless assigned; getStageIndex returns it as is.
	/// </summary>
	public int stage = -1;
	/// <summary>
	/// Throws if way or way.way is null. Two ways for symbol 4 scoring 10 and 5 become one MINERWay
	/// with score 15, count 2 and the union of their positions, with repeats dropped through the
	/// HashSet.
	/// </summary>
	public IList getWays()
	{
		var ways = new List<MINERWay>();
		foreach (var w in way.way)
		{
			var exists = ways.Where(ww => ww.symbolid == w.symbolid).ToArray();
			if (exists.Length == 0)
			{
				ways.Add(new MINERWay(w));
			}
			else
			{
				exists[0].score += w.score;
				exists[0].screenidx.AddRange(w.screenidx);
				exists[0].screenidx = new HashSet<int>(exists[0].screenidx).ToList();
				exists[0].count++;
			}
		}
		return ways;
	}

	Stack<int>[] IMinerStage.getScreen()
	{
		var newlist = new List<int>(screensymbol);

		// Display slot i takes the symbol at getChangeIndex(i), so slot 0 gets screensymbol[2],
		// slot 2 gets [3] and slot 3 gets [0]. Every mapped index must exist in screensymbol.
		for (int i = 0; i < newlist.Count; i++)
		{
			newlist[i] = screensymbol[getChangeIndex(i)];
		}

		// The permuted list is split into consecutive runs of five, each pushed in order so the
		// fifth entry of a run is on top; a 25-entry screen gives five stacks.
		var stackleggy = newlist
		  .Select((x, i) => new { Index = i, Value = x })
		  .GroupBy(x => x.Index / 5)
		  .Select(x => new Stack<int>(x.Select(v => v.Value).ToArray()))
		  .ToArray();
		return stackleggy;
    }

    /// <summary>
    /// Rotates positions 0, 2, 3 and 20, 22, 23, and the runs 5 to 8 and 15 to 18; every other
    /// index maps to itself.
    /// </summary>
    public static int getChangeIndex(int x)
    {
        switch (x)
        {
            case 0:
                return 2;
            case 2:
                return 3;
            case 3:
                return 0;
            case 20:
                return 22;
            case 22:
                return 23;
            case 23:
                return 20;
            case 5:
                return 6;
            case 6:
                return 7;
            case 7:
                return 8;
            case 8:
                return 5;
            case 15:
                return 16;
            case 16:
                return 17;
            case 17:
                return 18;
            case 18:
                return 15;
        }
        return x;
    }

    /// <summary>
    /// Inverse of getChangeIndex: getChangeWayIndex(getChangeIndex(x)) equals x, so a symbol at
    /// source index j shows at display index getChangeWayIndex(j); for example, j = 2 shows at 0.
    /// </summary>
    public static int getChangeWayIndex(int x)
    {
        switch (x)
        {
            case 0:
                return 3;
            case 2:
                return 0;
            case 3:
                return 2;
            case 5:
                return 8;
            case 6:
                return 5;
            case 7:
                return 6;
            case 8:
                return 7;
            case 20:
                return 23;
            case 22:
                return 20;
            case 23:
                return 22;
            case 15:
                return 18;
            case 16:
                return 15;
            case 17:
                return 16;
            case 18:
                return 17;
        }
        return x;
    }

    int IMinerStage.getStageIndex()
    {
        return stage;
    }

    /// <summary>
    /// Applies the same permutation as getScreen, returned flat.
    /// </summary>
    List<int> IMinerStage.getScreenList()
    {
		var newlist = new List<int>(screensymbol);

		for (int i = 0; i < newlist.Count; i++)
		{
			newlist[i] = screensymbol[getChangeIndex(i)];
		}

		return newlist;
	}

	public class MINERWay : MINERBingoWay, IWay
    {
        public int count = 1;
        /// <summary>
        /// Shares the source way's screenidx list until a merge in getWays replaces it; count
        /// starts at 1 for this way.
        /// </summary>
        public MINERWay(MINERBingoWay way)
        {
            this.bingoKey = way.bingoKey;
            this.score = way.score;
            this.screenidx = way.screenidx;
            this.symbolid = way.symbolid;
        }

        public int getCount()
        {
            return count;
        }

        public int getScore()
        {
            return score;
        }

        public List<int> getScreenidx()
        {
            return screenidx;
        }
    }
}
