/*
 * Models one spin result for a five-column slot screen and serves it through several interfaces.
 * The history interface reads the no-bonus count and the per-day statistics, each wrapped in a
 * one-element list. The screen interface regroups the flat fifteen-symbol list into one stack per
 * column. The line interface returns the pay lines and a total score, which adds every pay line's
 * score to the jackpot value; that value is stored as text and parsed on each read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class SSgjsSpinResult : ISpinResponseHistory, SangoGameMain.ISpinResponse, SangoGameMain.IScreen, SangoGameMain.ILine
    {
        private List<int> spinResultSymbolList;
        private List<int> wildEffectPosList;
        private List<GotScorePayLineInfo> payLineList;
        private int eventType;
        private int errorCode;
        private int noBonusCount;
        private SgjsStasticPerDay historyStatic;
        private string winJpValue;
        public SSgjsSpinResult(){
           
        }
        /// <summary>
        /// Wraps noBonusCount in a new one-element list on each call, so edits to the returned list
        /// do not reach this object.
        /// </summary>
        public List<int> getUnopen()
        {
            return new List<int>() { noBonusCount };
        }
        /// <summary>
        /// A null historyStatic still gives a one-element list, holding null, rather than an empty
        /// list.
        /// </summary>
        public IList getHistory()
        {
            return new List<SgjsStasticPerDay>() { historyStatic };
        }

        public List<int> getSpinResultSymbolList()
        {
            return spinResultSymbolList;
        }

        public void setSpinResultSymbolList(List<int> spinResultSymbolList)
        {
            this.spinResultSymbolList = spinResultSymbolList;
        }

        public List<GotScorePayLineInfo> getPayLineList()
        {
            return payLineList;
        }

        public void setPayLineList(List<GotScorePayLineInfo> payLineList)
        {
            this.payLineList = payLineList;
        }

        public int getEventType()
        {
            return eventType;
        }

        public void setEventType(int eventType)
        {
            this.eventType = eventType;
        }

        public int getErrorCode()
        {
            return errorCode;
        }

        public void setErrorCode(int errorCode)
        {
            this.errorCode = errorCode;
        }

        public List<int> getWildEffectPosList()
        {
            return wildEffectPosList;
        }

        public void setWildEffectPosList(List<int> wildEffectPosList)
        {
            this.wildEffectPosList = wildEffectPosList;
        }

        public int getNoBonusCount()
        {
            return noBonusCount;
        }

        public void setNoBonusCount(int noBonusCount)
        {
            this.noBonusCount = noBonusCount;
        }

        /// <summary>
        /// long.TryParse sets the out value to 0 when it fails, so null, empty, non-numeric or
        /// out-of-range text all read as 0.
        /// </summary>
        public long getWinJpValue()
        {
            long winJpValue = 0;
            long.TryParse(this.winJpValue,out winJpValue);
            return winJpValue;
        }

        public void setWinJpValue(string winJpValue)
        {
            this.winJpValue = winJpValue;
        }

        /// <summary>
        /// Returns the same noBonusCount that getUnopen wraps in a list.
        /// </summary>
        public int getUnfullCount()
        {
            return noBonusCount;
        }
        /// <summary>
        /// Sums each pay line's score, cast to int, and then adds the parsed jackpot value. For
        /// example, lines scoring 30 and 20 with winJpValue "500" give 550. payLineList must be set
        /// before this is called, since the loop reads its Count.
        /// </summary>
        public int getScore()
        {
            int value = 0;
            for (int i = 0; i < payLineList.Count; i++)
            {
                value += (int)payLineList[i].getScore();
            }
            // getWinJpValue falls back to 0 when the text is missing or not a whole number.
            value += (int)getWinJpValue();
            return value;
        }

        /// <summary>
        /// Treats the flat list as three rows of five and builds one stack per column.
        /// spinResultSymbolList needs at least 15 entries, or the indexing throws.
        /// </summary>
        public Stack<int>[] getScreen()
        {
            // Maps each slot of the reordered table to its column: slots 0 to 2 are column 0,
            // slots 3 to 5 are column 1, and so on up to column 4.
            int[] order = new int[] {
            0, 0, 0,
            1, 1, 1,
            2, 2, 2,
            3, 3, 3,
            4, 4, 4 };
            // Reorders the symbols column by column: column c takes entries c, c+5 and c+10. For
            // example, column 1 takes entries 1, 6 and 11.
            List<int> SlotImagesIndexTable = new List<int>() {
            spinResultSymbolList[0], spinResultSymbolList[5], spinResultSymbolList[10],
            spinResultSymbolList[1], spinResultSymbolList[6], spinResultSymbolList[11],
            spinResultSymbolList[2], spinResultSymbolList[7], spinResultSymbolList[12],
            spinResultSymbolList[3], spinResultSymbolList[8], spinResultSymbolList[13],
            spinResultSymbolList[4], spinResultSymbolList[9], spinResultSymbolList[14]};
            // GroupBy keeps the keys in the order they first appear, so the stacks come out as
            // columns 0 to 4. A Stack built from an array pushes the items in array order, so the
            // bottom-row entry (c+10) ends up on top and Pop returns it first.
            var stacks = SlotImagesIndexTable.Select((x, i) => new { Index = i, Value = x })
              .GroupBy(x => order[x.Index])
              .Select((x) => new Stack<int>(x.Select((v) => v.Value).ToArray()))
              .ToArray();
            return stacks;
        }

        public List<GotScorePayLineInfo> getLine()
        {
            return payLineList;
        }

        /// <summary>
        /// Repeats the public getScore sum line for line, so callers through an ILine reference get
        /// the same total as direct callers.
        /// </summary>
        int SangoGameMain.ILine.getScore()
        {
            int value = 0;
            for (int i = 0; i < payLineList.Count; i++)
            {
                value += (int)payLineList[i].getScore();
            }
            value += (int)getWinJpValue();
            return value;
        }

        /// <summary>
        /// Returns the stored wild-effect position list itself, or null if it was never set.
        /// </summary>
        public List<int> WildScreen()
        {
            return wildEffectPosList;
        }
    }
