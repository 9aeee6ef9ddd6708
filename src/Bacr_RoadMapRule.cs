/*
 * Turns a list of baccarat results into the flat cell arrays drawn for five roadmaps. SetRoad
 * converts each result's winner through GetWinner and either lays the codes out as a bead plate
 * or, in the Big case, runs SetBig. SetBig places streaks into a 36-by-6 grid, records tie markers
 * in SignList and pair markers in BigRoadPairs, and records each streak's length in LongDir. The
 * three derived roads read LongDir in SetBigEye, turn it into a new result sequence and run that
 * through SetBig again, so within one refresh the Big case must come before them. Every SetBig
 * pass also writes its last cell into AskPos at Ask_num, which the caller resets to 0 before each
 * refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Bacr_RoadMapRule
{
    /// <summary>
    /// The numeric values double as indices: SetRoad dispatches on them, and the UI uses them to
    /// index its board drawers and ask markers, so reordering them changes which drawer gets which
    /// road.
    /// </summary>
    public enum RoadType
    {
        Basic  = 0,
        Big    = 1,
        BigEye = 2,
        Small  = 3,
        Roach  = 4,
    }

    /// <summary>
    /// Member values match the codes GetWinner yields as this class reads them: 1 banker, 2 player,
    /// 3 tie, with 0 used for an empty cell.
    /// </summary>
    public enum ScoreType:byte
    {
        none,
        Banker,
        Player,
        Tie,
    }

    /// <summary>
    /// Cells per column on every road; SetRoad uses it for the board height and to derive the
    /// column count, and SetBig sizes its grid rows with it.
    /// </summary>
    public static byte ROW_NUM = 6;

    /// <summary>
    /// A marker tied to one big-road cell: x is the column and y the row, num is 3 on a newly
    /// opened tie marker, and tienum counts consecutive ties on that cell. Entries in BigRoadPairs
    /// carry only the position and one pair flag.
    /// </summary>
    public struct SignInfor
    {
        public byte x;
        public byte y;
        public byte num;
        public byte tienum;
        public bool BankerPair;
        public bool PlayerPair;
    }

    /// <summary>
    /// Where the last result of each SetBig pass landed, one slot per pass in call order: big road,
    /// big eye, small, roach. A pass with a single result, or a derived road that yields no cells,
    /// stores 10000 in both coordinates, which the UI treats as no position.
    /// </summary>
    public static MiniVector2[] AskPos = new MiniVector2[5];
    /// <summary>
    /// Pair markers appended by every SetBig pass and never cleared in this class; the UI draws
    /// them and then clears the list.
    /// </summary>
    public static List<SignInfor> BigRoadPairs = new List<SignInfor>();

    /// <summary>
    /// Next free AskPos slot, incremented once per road; it must be reset to 0 before a refresh,
    /// because an index past 4 would throw.
    /// </summary>
    public static int Ask_num = 0;

    /// <summary>
    /// Chooses the hypothetical result the UI appends before asking: true for a player result,
    /// false for a banker result.
    /// </summary>
    public static bool Playerask;

    /// <summary>
    /// Tie markers from the most recent SetBig pass. Each pass clears the list first, so once the
    /// derived roads have run it no longer holds the big road's ties.
    /// </summary>
    public static List<SignInfor> SignList = new List<SignInfor>();
    /// <summary>
    /// Maps a big-road column start x to the number of results in the streak that begins there,
    /// including cells that turned right. Only a SetBig pass with RecordDir set fills it.
    /// </summary>
    public static Dictionary<byte, byte> LongDir = new Dictionary<byte, byte>();
    /// <summary>
    /// Returns the same list object, not a copy.
    /// </summary>
    public static List<SignInfor> GetSignList
    {
        get
        {
            return SignList;
        }
    }
    /// <summary>
    /// Flattened big road from the last Big case, padded to whole columns.
    /// </summary>
    public static byte[] BigEyeAry;

    /// <summary>
    /// 设置路单
    /// </summary>
    public static Bacr_BoardDraw.ImageMeshInfor SetRoad(RoadType type,BacrGameResult[] value)
    {
        // The board height is fixed at ROW_NUM; each case below derives the width as the number of
        // columns needed and pads the cell array with zeros to height times width.
        Bacr_BoardDraw.ImageMeshInfor info = new Bacr_BoardDraw.ImageMeshInfor();
        info.heigh_num = ROW_NUM;
        byte[] _value = new byte[value.Length];
        for (var i = 0; i<value.Length;i++)
        {
            // Only the bead plate uses this converted array; the other roads convert again inside
            // SetBig.
            _value[i] = (byte)InstanceMaker<Bacr_DataBase>.Instance.GetWinner(value[i].Winner);
        }
        //此处逻辑 文档中无，现定为 1：庄赢 2 闲赢 3 和
        switch (type)
        {
            case RoadType.Basic:   //珠盘路

                //头部截取。需求为61格换行。
                List<byte> list = new List<byte>();
                for (int i = 0; i < _value.Length; i++)
                {
                    list.Add(_value[i]);
                }

                // Drops the oldest column of six beads at a time until at most 60 remain, so the
                // newest beads stay in view; for example, 65 beads become 59.
                while (list.Count>60)
                {
                    list.RemoveRange(0, 6);
                }

                _value = list.ToArray();

                // Example: 59 beads give ceil(59 / 6) = 10 columns, and the resize pads the array
                // to 60 cells.
                info.width_num = (int)System.Math.Ceiling((double)_value.Length / ROW_NUM);
                Array.Resize(ref _value, info.heigh_num * info.width_num);
                info.Board_list = _value;
                return info;
            case RoadType.Big:     //大路
                // RecordDir also rebuilds LongDir, which the derived cases below read.
                BigEyeAry = SetBig(value,true);
                info.width_num = (int)System.Math.Ceiling((double)BigEyeAry.Length / ROW_NUM);
                Array.Resize(ref BigEyeAry, info.heigh_num * info.width_num);
                info.Board_list = BigEyeAry;
                return info;
            // These cases depend on the LongDir written by the Big case of the same refresh; with
            // an empty LongDir they produce no cells.
            case RoadType.BigEye:  //大眼路
            case RoadType.Small:   //小路
            case RoadType.Roach:   //小强路
                //根据当前大路的值，计算大路的值，然后推算大眼路的值
                info.Board_list = SetBigEye(BigEyeAry, type);
                info.width_num = (int)System.Math.Ceiling((double)info.Board_list.Length / ROW_NUM);
                Array.Resize(ref info.Board_list, info.heigh_num * info.width_num);
                return info;
        }

        return info;
    }
    /// <summary>
    /// 大路规则核心代码
    /// </summary>
    private static byte[] SetBig(BacrGameResult[] value,bool RecordDir = false)
    {
        //3.接收牌局数据
        byte[] arrays = new byte[value.Length];
        // This is the same winner conversion as in SetRoad; ties come out as 3, and the placement
        // below compares these codes.
        for (var i = 0; i < value.Length; i++)
        {
            arrays[i] = (byte)InstanceMaker<Bacr_DataBase>.Instance.GetWinner(value[i].Winner);
        }

        if (RecordDir)
        {
            // Resets one counter per grid column. Column 0 starts at 1 because the first placed
            // result fills its top cell without passing through the counting branches.
            LongDir.Clear();
            //初始化字典
            for (byte i = 0; i < 36; i++)
            {
                LongDir.Add(i, 0);
            }
            LongDir[0] = 1;
        }

        //4.是否画「和路」
        SignList.Clear();
        // xAxis and yAxis are the current cell. Num is where the next streak's column starts once
        // a streak has turned right, and p marks that such a turn happened.
        byte xAxis = 0;
        byte yAxis = 0;
        byte Num = 0;
        byte IconNum = 0;
        // The grid is indexed [column, row], with 36 columns of ROW_NUM rows; 0 means an empty
        // cell.
        byte[,] arry = new byte[36, ROW_NUM];

        // direct keeps the current column's winner across ties, so a result after a tie is
        // compared with that winner instead of with the tie; it is 0 right after a new column
        // starts.
        byte direct = 0;
        //5.根据数据访问规则
        bool isQ = true;
        bool thisTie = false;
        bool p = false;
        bool bit = false;
        bool first = false;
        for (int index = 0; index < arrays.Length; index++)
        {
            if (index == 0)
            {

                // An opening tie has no cell yet: it gets a marker at (0,0), and the first non-tie
                // result later fills that same cell.
                if (arrays[index] == 3)
                {
                    isQ = false;
                    thisTie = true;

                    IconNum = 1;
                    direct = 3;
                    bit = false;
                    SignInfor signInfor = new SignInfor()
                    {
                        x = xAxis,
                        y = yAxis,
                        num = 3,
                        tienum = IconNum,
                    };
                    signInfor.PlayerPair = value[index].PlayerPair ? true : false;
                    signInfor.BankerPair = value[index].BankerPair ? true : false;
                    SignList.Add(signInfor);
                    first = true;
                }
                else
                {
                    // The first result fills the top-left cell, which LongDir[0] already counts.
                    arry[0, 0] = arrays[index];
                    bit = true;
                }
            }
            else
            {
                // Ties never occupy a cell; they only add or extend a marker on the last placed
                // cell, then skip the placement code through continue.
                if (arrays[index] == 3)
                {
                    thisTie = true;
                    // This is the first tie since the column started: store the column winner in
                    // direct and open a new marker.
                    if (direct == 0)
                    {
                        direct = arrays[index - 1];
                        IconNum = 1;

                        if (thisTie)
                        {
                            SignInfor signInfor = new SignInfor()
                            {
                                x = xAxis,
                                y = yAxis,
                                num = 3,
                                tienum = IconNum,
                            };
                            signInfor.PlayerPair = value[index].PlayerPair ? true : false;
                            signInfor.BankerPair = value[index].BankerPair ? true : false;
                            SignList.Add(signInfor);
                            thisTie = false;
                            IconNum = 1;
                            isQ = true;
                            bit = false;
                        }
                        continue;
                    }
                    else
                    {
                        // Consecutive ties with no result between them share one marker whose
                        // count and pair flags accumulate; for example, three ties in a row leave
                        // tienum at 3.
                        if (!bit)
                        {
                            IconNum++;
                            //当方向为Tie的时候，追
                            SignInfor signInfor = new SignInfor()
                            {
                                x = SignList[SignList.Count - 1].x,
                                y = SignList[SignList.Count - 1].y,
                                tienum = IconNum,
                            };

                            signInfor.PlayerPair = (value[index].PlayerPair || SignList[SignList.Count - 1].PlayerPair)? true : false;
                            signInfor.BankerPair = (value[index].BankerPair || SignList[SignList.Count - 1].BankerPair) ? true : false;

                            // Replacing the last entry keeps its position; num is left at 0 here,
                            // so tienum is what identifies it as a tie.
                            SignList[SignList.Count - 1] = signInfor;
                            continue;
                        }
                        else
                        {
                            // A result was placed since the last marker, so this tie opens a fresh
                            // marker at the current cell.
                            IconNum = 1;
                            //当方向为Tie的时候，追
                            SignInfor signInfor = new SignInfor()
                            {
                                x = xAxis,
                                y = yAxis,
                                num = 3,
                                tienum = IconNum,
                            };
                            signInfor.PlayerPair = value[index].PlayerPair ? true : false;
                            signInfor.BankerPair = value[index].BankerPair ? true : false;
                            SignList.Add(signInfor);//为了改变tie的情况下，还能够读取到xy坐标值
                            //读取对子数据
                            bit = false;
                            continue;
                        }
                    }
                }

                // Any non-tie after the opening tie re-enables grid writes and closes the pending
                // tie run.
                if (!first)
                {
                    bit = true;
                    if (thisTie)
                    {
                        thisTie = false;
                        IconNum = 1;
                        isQ = true;
                    }
                }

                // The streak continues when the result matches the previous result, matches the
                // column winner across a tie, or is the first result after an opening tie.
                if (arrays[index] == arrays[index - 1] || direct == arrays[index] || first)
                {
                    if (first)
                    {
                        arry[0, 0] = arrays[index];
                        direct = arrays[index];
                        bit = false;
                        first = false;
                    }
                    else if (yAxis < 5 && arry[xAxis, yAxis + 1] == 0)
                    {
                        yAxis++;
                        if (RecordDir)
                        {
                            //记录牌局方向
                            if (!p)
                            {
                                LongDir[xAxis]++;
                            }
                            else
                            {
                                LongDir[(byte)(Num - 1)]++;
                            }
                        }
                    }
                    else
                    {
                        // Blocked below, the streak turns right and stays on this row. On the
                        // first turn Num becomes the column just right of the streak's start,
                        // which is where the next streak will begin.
                        xAxis++;
                        if (!p)
                        {
                            Num = xAxis;
                            p = true;
                        }

                        if (RecordDir && p)
                        {
                            //记录牌局方向
                            LongDir[(byte)(Num - 1)]++;
                        }
                    }
                }
                else
                {
                    // A different winner starts a new streak at row 0: one column to the right
                    // when there was no turn, or back at Num after a turn, which also clears p.
                    // Its LongDir counter counts this first cell.
                    direct = 0;
                    bit = true;
                    if (!p)
                    {
                        xAxis++;
                        Num = xAxis;
                    }
                    else
                    {
                        xAxis = Num;
                        p = false;
                    }
                    // ContainsKey skips the count when xAxis has just reached 36, one past the
                    // last key.
                    if (RecordDir && LongDir.ContainsKey(xAxis))
                    {
                        //记录牌局方向
                        LongDir[xAxis]++;
                    }
                    yAxis = 0;
                }

                // Past the last column, the oldest column is dropped and index 35 is reused for
                // the current one.
                if (xAxis >= 36)
                {
                    xAxis -= 1;
                    ArrayfrontPush(ref arry);
                }

                if (isQ)
                {
                    arry[xAxis, yAxis] = arrays[index];
                }
            }

            // This is reached only for non-ties and for an opening tie, since other ties continue
            // earlier; the pair flags of those ties travel in their SignList markers instead.
            if (value[index].BankerPair)
            {
                SignInfor signInfor = new SignInfor()
                {
                    x = xAxis,
                    y = yAxis,
                    BankerPair = true,
                    PlayerPair = false,

                };
                BigRoadPairs.Add(signInfor);
            }

            if (value[index].PlayerPair)
            {
                SignInfor signInfor = new SignInfor()
                {
                    x = xAxis,
                    y = yAxis,
                    BankerPair = false,
                    PlayerPair = true,
                };
                BigRoadPairs.Add(signInfor);
            }

            // Reports the cell of the last result for the ask marker. The UI appends its
            // hypothetical result last, so this is where that result lands.
            if(index == arrays.Length - 1)
            {
                if(arrays.Length-1 != 0)
                {
                    AskPos[Ask_num].x = xAxis;
                    AskPos[Ask_num].y = yAxis;
                    Ask_num++;
                }
                else
                {
                    AskPos[Ask_num].x = 10000;
                    AskPos[Ask_num].y = 10000;
                    Ask_num++;
                }
            }
        }

        int heigh = arry.GetLength(0);
        int width = arry.GetLength(1);

        // Flattens the grid column by column: cell (x, y) goes to x * width + y with width =
        // ROW_NUM, so (3, 2) goes to 20.
        byte[] newarry = new byte[heigh * width];
        for (int i = 0; i < heigh; i++)
        {
            for(int j=0;j<width;j++)
            {
                newarry[i * width + j] = arry[i, j];
            }
        }
        // Trims trailing empty cells so SetRoad can size the board to the columns actually used.
        CleanNouse(ref newarry);
        return newarry;
    }

    /// <summary>
    /// 设置大眼路数据
    /// </summary>
    private static byte[] SetBigEye(byte[] _value,RoadType type)
    {
        // num sets how far back the comparisons reach. A column's first cell compares LongDir[i -
        // num] with LongDir[i - 1]; later cells compare their row with LongDir[i - (num - 1)].
        byte num = 0;
        switch (type)
        {
            case RoadType.BigEye: { num = 2; } break;
            case RoadType.Small:  { num = 3; } break;
            case RoadType.Roach:  { num = 4; } break;
        }

        List<byte> result = new List<byte>();
        // Walks the big-road columns from num - 1 and emits one code per cell; the first cell of
        // column num - 1 is skipped.
        for (byte i = (byte)(num - 1); i < LongDir.Count; i++)
        {
            if (LongDir[i] != 0)
            {
                for (byte j = 0; j < LongDir[i]; j++)
                {
                    if (i == (byte)(num - 1) && j == 0) continue;

                    // Example for big eye (num 2) with column lengths 3, 2, 1: column 1 row 1
                    // gives 1 because 1 != 3, and column 2's first cell gives 2 because lengths 3
                    // and 2 differ.
                    if (j == 0)
                    {
                        if (LongDir[(byte)(i - num)] == LongDir[(byte)(i - 1)])
                        {
                            result.Add(1);
                        }
                        else
                        {
                            result.Add(2);
                        }
                    }
                    else
                    {
                        // A later cell gets 2 exactly when its row index equals the length of the
                        // column num - 1 to its left; otherwise it gets 1.
                        if (j == LongDir[(byte)(i - (byte)(num - 1))])
                        {
                            result.Add(2);
                        }
                        else
                        {
                            result.Add(1);
                        }
                    }
                }
            }
        }

        byte[] temp = result.ToArray();
        if (temp.Length > 0)
        {
            CleanNouse(ref temp);
        }
        else
        {
            // With no cells, this road's AskPos slot gets the no-position value here, because the
            // SetBig call below then runs zero iterations and stores nothing.
            AskPos[Ask_num].x = 10000;
            AskPos[Ask_num].y = 10000;
            Ask_num++;
        }

        BacrGameResult[] value = new BacrGameResult[temp.Length];

        for (int i = 0; i < temp.Length;i++)
        {
            // Code 1 becomes raw winner 3 and code 2 becomes raw winner 0, so SetBig's GetWinner
            // conversion lays the derived road out like a big road. Pairs are set false, so
            // nothing reaches BigRoadPairs.
            byte winner = (byte)(temp[i] == 1 ? 3 : 0);
            value[i] = new BacrGameResult();
            value[i].Winner = winner;
            value[i].BankerPair = false;
            value[i].PlayerPair = false;
        }

        // Without RecordDir, LongDir stays the big road's counts, but SignList is replaced by this
        // road's markers.
        return SetBig(value);
    }

    /// <summary>
    /// 去除多余的0
    /// </summary>
    private static void CleanNouse(ref byte[] _value)
    {
        // Finds the last nonzero cell; index 0 is never tested, so an all-zero or empty array ends
        // up with one cell. For example, {1,2,0,0} becomes {1,2}.
        int var = 0;
        for (int i = _value.Length - 1; i > 0; i--)
        {
            if (_value[i] != 0)
            {
                var = i;
                break;
            }
        }
        Array.Resize(ref _value, var + 1);
    }

    /// <summary>
    /// 前置数组
    /// </summary>
    /// <param name="_arry"></param>
    private static void ArrayfrontPush(ref byte[,] _arry)
    {
        // Shifts columns left by one and clears the last column.
        for (int i = 1; i < _arry.GetLength(0); i++)
        {
            for (int j = 0; j < _arry.GetLength(1); j++)
            {
                _arry[i - 1, j] = _arry[i, j];
            }
        }
        for (int j = 0; j < _arry.GetLength(1); j++)
        {
            _arry[_arry.GetLength(0) - 1, j] = 0;
        }
    }

    private static void Log(string str)
    {
        Debuger.Log("[Bacr_RoadMapRule]:" + str);
    }
}
