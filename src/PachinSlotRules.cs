/*
 * Plans where each of three 21-symbol reels stops so that the screen shows a server result given
 * as a "symbol x count" string, then reads the resulting cells back from reel angles.
 * SetServerResult (or TestSpin) stores the target symbol and count and clears the per-reel row
 * marks. PlayerPressStop then takes the pressed reel and the number of reels still spinning (3, 2
 * or 1) and returns the index that reel should stop on. Calls share state: m_BingoIdx records the
 * row each stopped reel used, and m_RewardType with m_CheckWinIdx record the chosen line, so later
 * stops complete or break that line. CheckWinResult, FinalCheckNoWin and GetScreenToList rebuild
 * the 3x3 window, where a reel at index i shows i−1, i and i+1 as rows 0, 1 and 2.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class PachinSlotRules : MonoBehaviour
{
  /// <summary>
  /// Target symbol parsed from the result string; 0 means no win and routes stops to
  /// PlayerStopNoWin.
  /// </summary>
  protected int m_WinSymbol;
  /// <summary>
  /// Line count from the result; symbol 5 with a count below 3 takes the SpecialLink path instead
  /// of a full line.
  /// </summary>
  protected int m_WinCnt;
  /// <summary>
  /// Three reels of 21 symbols each; a stop index i puts data[i−1], data[i] and data[i+1] on rows
  /// 0, 1 and 2, wrapping at the ends.
  /// </summary>
  [HideInInspector]
  public int[,] m_ScrollData = new int[3, 21]{ { 6, 7, 2, 5, 6, 7, 4, 1, 1, 6, 7, 3, 5, 7, 6, 4, 3, 7, 2, 6, 4 }, { 5, 6, 2, 7, 5, 6, 7, 4, 5, 4, 6, 7, 3, 5, 6, 1, 7, 5, 6, 7, 4 }, { 6, 6, 2, 7, 5, 6, 3, 7, 6, 1, 1, 4, 7, 6, 3, 7, 6, 4, 5, 3, 7 } };
  /// <summary>
  /// Per-reel mark set when a reel stops: 1, 2 or 3 for the row (0, 1 or 2) holding the win symbol,
  /// 10 for a special or assigned stop, 0 while unset.
  /// </summary>
  private int[] m_BingoIdx = new int[3];
  /// <summary>
  /// Per-reel offset (−1, 0 or +1) from the middle index to the winning cell, filled by SetWinType
  /// and read by CheckWinResult.
  /// </summary>
  private int[] m_CheckWinIdx = new int[3];
  /// <summary>
  /// Reel-by-row flags; a 1 marks the row where GetAssignIndex places the target symbol.
  /// </summary>
  private int[,] m_AssignPos = new int[3, 3];
  private int[,] m_LinkType = new int[5, 3]{ { 0, 3, 6 }, { 1, 4, 7 }, { 2, 5, 8 }, { 0, 4, 8 }, { 2, 4, 6 } };
  private int[,] m_LinkRule = new int[3, 5]{ { 0, 3, 4, 6, 8 }, { 1, 4, 7, -1, -1 }, { 2, 4, 5, 6, 8 } };
  private bool[] m_IsStopScroll = new bool[3];
  /// <summary>
  /// Per-reel stop indices found by AssignSymbol; 0 when no window matched.
  /// </summary>
  protected int[] m_AssignIndex = new int[3];
  [HideInInspector]
  public PachinSlotGameController.emRewardType m_RewardType;
  [HideInInspector]
  public bool m_IsAutoPlay;
  /// <summary>
  /// Degrees per symbol, 360 / 21 ≈ 17.14 for the shown table.
  /// </summary>
  private float m_SymbolAngle;
  /// <summary>
  /// Set to −1 after one SpecailBonusLock check so the next call resets it to 0 and skips the
  /// check.
  /// </summary>
  private int m_BonusLockIgnore;
  /// <summary>
  /// Highest valid reel index (20), used as the wrap target in OffsetIdx and as the bound of most
  /// search loops.
  /// </summary>
  private int m_SymbolMax;
  private const int m_SpecialSymbol = 5;
  private const int m_ReplaySymbol = 7;
  public int m_NowScene;
  public int m_NextScene;
  protected bool m_IsBonusRound;
  protected bool m_IsAssignSymbol;
  /// <summary>
  /// Seventeen fixed screens of nine symbols in reel-major order (reel 0 rows 0–2, then reel 1,
  /// then reel 2), the same layout AssignSymbol reads.
  /// </summary>
  protected int[,] m_ListenBingo = new int[17, 9] { { 1, 6, 7, 2, 7, 5, 1, 4, 7 }, { 1, 6, 7, 6, 1, 7, 6, 6, 2 }, { 6, 7, 2, 6, 1, 7, 2, 7, 5 }, { 6, 4, 3, 4, 5, 4, 6, 4, 5 }, { 6, 4, 6, 4, 5, 4, 1, 4, 7 }, { 1, 1, 6, 5, 6, 1, 1, 1, 4 }, { 7, 4, 1, 6, 7, 4, 6, 6, 2 }, { 7, 4, 1, 3, 5, 6, 6, 6, 2 }, { 4, 1, 1, 5, 6, 7, 4, 7, 6 }, { 4, 1, 1, 7, 3, 5, 6, 2, 7 }, { 7, 4, 1, 6, 2, 7, 7, 6, 4 }, { 7, 4, 1, 5, 6, 7, 7, 6, 1 }, { 6, 7, 2, 2, 7, 5, 7, 5, 6 }, { 6, 7, 3, 1, 7, 5, 4, 5, 3 }, { 6, 7, 2, 5, 6, 2, 2, 7, 5 }, { 6, 7, 2, 5, 6, 2, 6, 3, 7 }, { 6, 7, 2, 5, 6, 2, 1, 4, 7 } };

  public void Start()
  {
    this.Init();
  }

  /// <summary>
  /// Derives the angle step and top index from the table width; every angle-to-index conversion
  /// depends on these values.
  /// </summary>
  private void Init()
  {
    int length = this.m_ScrollData.GetLength(1);
    this.m_SymbolAngle = 360f / (float) length;
    this.m_SymbolMax = this.m_ScrollData.GetLength(1) - 1;
  }

  /// <summary>
  /// Produces a random result locally: 70% of rolls give "0x0" and return 0, otherwise one of the
  /// eleven strings is picked uniformly and its paired number is returned, e.g. index 8 sets "5x1"
  /// and returns 2.
  /// </summary>
  public int TestSpin()
  {
    string[] strArray = new string[11]
    {
      "1x3",
      "2x3",
      "3x3",
      "4x3",
      "5x3",
      "6x3",
      "7x3",
      "0x0",
      "5x1",
      "5x2",
      "5x3"
    };
    int[] numArray = new int[11]
    {
      10,
      10,
      10,
      10,
      10,
      5,
      3,
      0,
      2,
      4,
      6
    };
    int num = Random.Range(0, 100);
    if (num < 70)
    {
      this.SetServerResult("0x0");
      return 0;
    }
    int index = Random.Range(0, strArray.Length);
    this.SetServerResult(strArray[index]);
    return numArray[index];
  }

  /// <summary>
  /// Parses "AxB" into symbol A and count B; anything that does not split into exactly two parts
  /// leaves both at 0, so "6x3" gives symbol 6 and count 3, while "" gives no win. Non-numeric
  /// parts make int.Parse throw.
  /// </summary>
  public void SetServerResult(string r)
  {
    string[] strArray = r.Split('x');
    this.m_WinSymbol = 0;
    this.m_WinCnt = 0;
    if (strArray.Length == 2)
    {
      this.m_WinSymbol = int.Parse(strArray[0]);
      this.m_WinCnt = int.Parse(strArray[1]);
    }
    // Clearing the marks is required before the first stop, because CheckLastStop treats any
    // nonzero entry as an already stopped reel.
    this.m_BingoIdx = new int[3];
  }

  /// <summary>
  /// Routes to the win planner when a target symbol is set; start receives the reel's current index
  /// and the return value is the index to stop on.
  /// </summary>
  public int PlayerPressStop(int btnIdx, float[] scrollZ, int live, out int start)
  {
    return this.m_WinSymbol <= 0 ? this.PlayerStopNoWin(btnIdx, scrollZ, live, out start) : this.PlayerStopWin(btnIdx, scrollZ, live, out start);
  }

  /// <summary>
  /// Scans backward from the current index for up to four cells holding the win symbol, storing
  /// each cell's distance in the first array and its index in the second, then lets the planner for
  /// this stop number choose one.
  /// </summary>
  private int PlayerStopWin(int btnIdx, float[] scrollZ, int live, out int start)
  {
    float z = this.AdjustPosZ(btnIdx, ref scrollZ);
    // Truncates rather than rounds, so z 100 with a step of about 17.14 gives index 5, while
    // GetScrollMidIndex gives 6.
    int num1 = (int) ((double) z / (double) this.m_SymbolAngle);
    start = num1;
    int index = num1;
    int[] numArray1 = new int[4];
    int[] numArray2 = new int[4]{ -1, -1, -1, -1 };
    int index1 = 0;
    // Symbol 5 with a count of 1 or 2 is not a full three-reel line and uses the special planner
    // before any scanning.
    if (this.m_WinSymbol == 5 && this.m_WinCnt < 3)
      return this.SpecialLink(btnIdx, scrollZ, num1, live);
    // Steps index down by one each pass over all 21 positions, wrapping from 0 to 20.
    for (int index2 = 0; index2 <= this.m_SymbolMax; ++index2)
    {
      // On reel 0 for non-5 wins, the scan position is first pushed down past cells near a 5; the
      // first stop checks only ±1 neighbours.
      if (this.m_WinSymbol != 5 && btnIdx == 0)
      {
        if (live == 3)
          index = this.AvoidSpecialSymbol(btnIdx, index, live, true);
        else
          index = this.AvoidSpecialSymbol(btnIdx, index, live);
      }
      // On the second stop of a 5 win, if the opposite outer reel already shows 6 on row 2, the
      // first 5 on this reel not followed by a 6 is taken as the only candidate with distance 1.
      if (this.m_WinSymbol == 5 && live == 2 && (btnIdx == 0 || btnIdx == 2))
      {
        int[,] tempBingo = this.GetTempBingo(btnIdx, scrollZ, num1);
        int num2 = btnIdx == 0 ? 2 : 0;
        if (tempBingo[num2, 2] == 6)
        {
          for (int index3 = 0; index3 <= this.m_SymbolMax; ++index3)
          {
            int num3 = this.OffsetIdx(index3, 1);
            if (this.m_ScrollData[btnIdx, index3] == this.m_WinSymbol && this.m_ScrollData[btnIdx, num3] != 6)
            {
              numArray1[0] = 1;
              numArray2[0] = index3;
              break;
            }
          }
          break;
        }
      }
      if (this.m_ScrollData[btnIdx, index] == this.m_WinSymbol)
      {
        // Distance from the current index: a match below it gives num1 − index, a wrapped match
        // uses num1 + (m_SymbolMax − index), e.g. num1 3 and match 19 give 3 + 1 = 4; a match at
        // num1 itself keeps 0.
        if (index < num1)
          numArray1[index1] = num1 - index;
        else if (index > num1)
          numArray1[index1] = num1 + (this.m_SymbolMax - index);
        numArray2[index1] = index;
        ++index1;
        if (index1 >= 4)
          break;
      }
      index = this.OffsetIdx(index, -1);
    }
    // Empty candidate slots are filled with the first candidate so planners can read r[1] to r[3]
    // without checking for −1.
    if (numArray2[1] == -1)
    {
      numArray1[1] = numArray1[0];
      numArray2[1] = numArray2[0];
    }
    if (numArray2[2] == -1)
    {
      numArray1[2] = numArray1[0];
      numArray2[2] = numArray2[0];
    }
    if (numArray2[3] == -1)
    {
      numArray1[3] = numArray1[0];
      numArray2[3] = numArray2[0];
    }
    // live 3, 2 and 1 mean first, second and last stop; any other value returns −1.
    if (live == 3)
      return this.m_WinSymbol != 5 ? this.StopWinFirst(btnIdx, numArray1, numArray2) : this.StopWinFirstSpecial(btnIdx, numArray1, numArray2);
    if (live == 2)
      return this.m_WinSymbol != 5 ? this.StopWinSecond(btnIdx, numArray1, numArray2) : this.StopWinSpecial(btnIdx, scrollZ, numArray1, numArray2, live);
    return live == 1 ? (this.m_WinSymbol != 5 ? this.StopWinThird(btnIdx, scrollZ, numArray1, numArray2, live) : this.StopWinSpecial(btnIdx, scrollZ, numArray1, numArray2, live)) : -1;
  }

  /// <summary>
  /// Handles symbol 5 with a count of 1 or 2: reel 0 (and reel 1 for count 2) gets the 5 on the
  /// assigned row, and the remaining reels are steered away from extra lines.
  /// </summary>
  private int SpecialLink(int btnIdx, float[] scrollZ, int now, int live)
  {
    if (live == 3)
    {
      // On the first stop the assigned row and the reward type are fixed for the remaining stops.
      this.RandomAssignPos(btnIdx);
      if (this.m_WinCnt == 1)
        this.m_RewardType = PachinSlotGameController.emRewardType.特殊一連;
      else if (this.m_WinCnt == 2)
        this.m_RewardType = PachinSlotGameController.emRewardType.特殊二連;
    }
    if (btnIdx == 0)
    {
      int target = this.GetTargetSymbol(btnIdx, scrollZ, this.m_WinSymbol);
      // If putting reel 0 on the nearest 5 already forms a line with the other reels, the search
      // restarts two cells lower.
      if (!this.CheckNoWinResult(this.GetTempBingo(btnIdx, scrollZ, target)))
        target = this.GetTargetSymbol(btnIdx, this.OffsetIdx(target, -2), this.m_WinSymbol);
      // When reel 0 is the last reel to stop for a single special, BreakLink chooses among
      // target−1, target and target+1 instead of the assigned row.
      if (this.m_WinCnt == 1 && live == 1)
        return this.BreakLink(btnIdx, scrollZ, target);
      return this.GetAssignIndex(btnIdx, target, 1);
    }
    if (btnIdx == 1)
    {
      if (this.m_WinCnt == 1)
      {
        // Reel 1 gets no 5 for a count of 1, but is marked 10 so CheckLastStop sees it as stopped.
        this.m_BingoIdx[btnIdx] = 10;
        if (live == 1)
          return this.GetNoWinTarget(btnIdx, scrollZ, false, true);
        return this.AvoidSpecialSymbol(btnIdx, now, live);
      }
      int target = this.GetTargetSymbol(btnIdx, scrollZ, this.m_WinSymbol);
      return this.GetAssignIndex(btnIdx, target, 1);
    }
    // Reel 2 never carries the special symbol here; it is marked stopped and moved to a position
    // without a line.
    this.m_BingoIdx[btnIdx] = 10;
    if (this.m_WinCnt == 1)
      return this.GetNoWinTarget(btnIdx, scrollZ, false);
    return this.SpecialThirdScroll(btnIdx, scrollZ, now, true, live);
  }

  /// <summary>
  /// Picks a losing stop: before the last stop the reel goes one index below its current one (reel
  /// 0 also avoids 5s); on the last stop GetNoWinTarget searches for a screen with no line.
  /// </summary>
  private int PlayerStopNoWin(int btnIdx, float[] scrollZ, int live, out int start)
  {
    float z = this.AdjustPosZ(btnIdx, ref scrollZ);
    int num = (int) ((double) z / (double) this.m_SymbolAngle);
    start = num;
    if (live >= 2)
    {
      int index = this.OffsetIdx(num, -1);
      if (btnIdx == 0)
        index = this.AvoidSpecialSymbol(btnIdx, index, live);
      this.m_RewardType = PachinSlotGameController.emRewardType.無獎;
      return index;
    }
    this.m_RewardType = PachinSlotGameController.emRewardType.無獎;
    return this.GetNoWinTarget(btnIdx, scrollZ);
  }

  /// <summary>
  /// Moves now down one cell at a time until the window holds no 5 at ±1 (and ±2 on reels 0 and 2
  /// unless ignore is set) and passes the IgnoreWSeven test; after m_SymbolMax tries it returns
  /// wherever it reached.
  /// </summary>
  private int AvoidSpecialSymbol(int btnIdx, int now, int live, bool ignore = false)
  {
    for (int index1 = 0; index1 < this.m_SymbolMax; ++index1)
    {
      bool flag = false;
      int index2 = 0;
      flag = this.SpecailBonusLock(btnIdx, now, live);
      // For reel 0 on a no-win spin, a window with two or more 1s is also rejected.
      flag = this.IgnoreWSeven(btnIdx, now, live);
      if (this.m_ScrollData[btnIdx, now] == 5)
        flag = true;
      if (!flag)
      {
        int index3 = this.OffsetIdx(now, 1);
        if (this.m_ScrollData[btnIdx, index3] == 5)
          flag = true;
      }
      if (!flag)
      {
        int index3 = this.OffsetIdx(now, -1);
        if (this.m_ScrollData[btnIdx, index3] == 5)
          flag = true;
      }
      // Reel 1 and first-stop calls check only the visible window; the wider ±2 check keeps a 5
      // from appearing when a later shift of one row happens.
      if (btnIdx != 1 && !ignore)
      {
        if (!flag)
        {
          index2 = this.OffsetIdx(now, 2);
          if (this.m_ScrollData[btnIdx, index2] == 5)
            flag = true;
        }
        if (!flag)
        {
          index2 = this.OffsetIdx(now, -2);
          if (this.m_ScrollData[btnIdx, index2] == 5)
            flag = true;
        }
      }
      if (!flag)
        break;
      now = this.OffsetIdx(now, -1);
    }
    return now;
  }

  /// <summary>
  /// Only during autoplay in the bonus-lock scene with no win: reports whether a 1, 2 or 3 is in
  /// the window, then sets m_BonusLockIgnore to −1 so the following call resets it and returns
  /// false.
  /// </summary>
  private bool SpecailBonusLock(int btnIdx, int now, int live)
  {
    if (this.m_IsAutoPlay && this.m_NowScene == PACHISLOTDisplayData.SCENE_BONUS_LOCK)
    {
      if (this.m_WinSymbol != 0)
        return false;
      // The last stop, or the call right after a check, clears the flag and returns false.
      if (this.m_BonusLockIgnore == -1 || live == 1)
      {
        this.m_BonusLockIgnore = 0;
        return false;
      }
      // On the first stop the check applies for 40% of rolls (0–39); on the second stop it always
      // applies.
      int num = Random.Range(0, 100);
      bool flag1 = true;
      if (num >= 40 && live == 3)
        flag1 = false;
      if (flag1)
      {
        bool flag2 = false;
        if (this.m_ScrollData[btnIdx, now] == 1 || this.m_ScrollData[btnIdx, now] == 2 || this.m_ScrollData[btnIdx, now] == 3)
          flag2 = true;
        if (!flag2)
        {
          int index = this.OffsetIdx(now, 1);
          if (this.m_ScrollData[btnIdx, index] == 1 || this.m_ScrollData[btnIdx, index] == 2 || this.m_ScrollData[btnIdx, index] == 3)
            flag2 = true;
        }
        if (!flag2)
        {
          int index = this.OffsetIdx(now, -1);
          if (this.m_ScrollData[btnIdx, index] == 1 || this.m_ScrollData[btnIdx, index] == 2 || this.m_ScrollData[btnIdx, index] == 3)
            flag2 = true;
        }
        this.m_BonusLockIgnore = -1;
        return flag2;
      }
    }
    return false;
  }

  /// <summary>
  /// True only on reel 0 for a no-win spin when at least two of the three visible cells are 1.
  /// </summary>
  private bool IgnoreWSeven(int btnIdx, int now, int live)
  {
    if (btnIdx != 0 || this.m_WinSymbol != 0)
      return false;
    bool flag = false;
    int num = 0;
    if (this.m_ScrollData[btnIdx, now] == 1)
      ++num;
    if (!flag)
    {
      int index2 = this.OffsetIdx(now, 1);
      if (this.m_ScrollData[btnIdx, index2] == 1)
        ++num;
      if (num >= 2)
        flag = true;
    }
    if (!flag)
    {
      int index2 = this.OffsetIdx(now, -1);
      if (this.m_ScrollData[btnIdx, index2] == 1)
        ++num;
      if (num >= 2)
        flag = true;
    }
    return flag;
  }

  /// <summary>
  /// First stop of a normal win: chooses the row from the distance so the stop index (r−1, r or
  /// r+1) stays at or below the current index, e.g. distance 0 with Up would give current+1.
  /// </summary>
  private int StopWinFirst(int btnIdx, int[] dev, int[] r)
  {
    bool flag1 = false;
    bool flag2 = false;
    if (btnIdx == 0 && this.m_WinSymbol != 5)
    {
      int index = this.OffsetIdx(r[0], -2);
      if (this.m_ScrollData[btnIdx, index] == 5)
        flag1 = true;
      int num = this.OffsetIdx(r[0], 2);
      if (this.m_ScrollData[btnIdx, num] == 5)
        flag2 = true;
    }
    // A 5 two cells below r would become visible on row 0 when stopping at r−1, so Mid is used
    // instead.
    if (dev[0] <= 1)
      return !flag1 ? this.SetBingoDown(btnIdx, r[0]) : this.SetBingoMid(btnIdx, r[0]);
    if (dev[0] >= 2 && dev[0] <= 3)
      return this.SetBingoMid(btnIdx, r[0]);
    // Likewise a 5 at r+2 would show on row 2 after stopping at r+1.
    return !flag2 ? this.SetBingoUp(btnIdx, r[0]) : this.SetBingoMid(btnIdx, r[0]);
  }

  /// <summary>
  /// Second stop of a normal win: reads the row of the reel already stopped and picks a straight
  /// line or a diagonal that can still pass through it, setting the reward type to match.
  /// </summary>
  private int StopWinSecond(int btnIdx, int[] dev, int[] r)
  {
    // Returns the lowest-index reel with a nonzero mark, which here is the one reel already
    // stopped.
    int num = this.CheckLastStop();
    // Row 0 on the stopped reel: a straight top line or a diagonal through the middle.
    if (this.m_BingoIdx[num] == 1)
    {
      if (dev[0] <= 1)
      {
        this.SetWinType(PachinSlotGameController.emRewardType.上三連);
        return this.SetBingoUp(btnIdx, r[1]);
      }
      int num1 = Random.Range(0, 100);
      // If reel 1 stopped first on row 0, no diagonal can pass through it (diagonals need reel 1
      // on row 1), so the straight line is forced.
      if (num == 1)
        num1 = 0;
      if (num1 < 50)
      {
        this.SetWinType(PachinSlotGameController.emRewardType.上三連);
        return this.SetBingoUp(btnIdx, r[0]);
      }
      // Reel 1 takes row 1 for a diagonal; reel 0 on row 0 makes it 上三斜, reel 2 on row 0 makes it
      // 下三斜, matching the SetWinType offsets.
      if (btnIdx == 1)
      {
        this.SetWinType(num != 0 ? PachinSlotGameController.emRewardType.下三斜 : PachinSlotGameController.emRewardType.上三斜);
        return this.SetBingoMid(btnIdx, r[0]);
      }
      int num2 = Random.Range(0, 100);
      if (num2 < 50)
      {
        this.SetWinType(PachinSlotGameController.emRewardType.上三連);
        return this.SetBingoUp(btnIdx, r[0]);
      }
      this.SetWinType(num != 0 ? PachinSlotGameController.emRewardType.下三斜 : PachinSlotGameController.emRewardType.上三斜);
      return this.SetBingoDown(btnIdx, r[0]);
    }
    // Row 1 on the stopped reel allows only the middle straight line; distance 0 uses the next
    // candidate.
    if (this.m_BingoIdx[num] == 2)
    {
      if (dev[0] == 0)
      {
        this.SetWinType(PachinSlotGameController.emRewardType.中三連);
        return this.SetBingoMid(btnIdx, r[1]);
      }
      this.SetWinType(PachinSlotGameController.emRewardType.中三連);
      return this.SetBingoMid(btnIdx, r[0]);
    }
    // Mirror of the row 0 case for row 2, with the outer reel finishing a diagonal on row 0.
    if (this.m_BingoIdx[num] == 3)
    {
      if (dev[0] <= 1)
      {
        this.SetWinType(PachinSlotGameController.emRewardType.下三連);
        return this.SetBingoDown(btnIdx, r[0]);
      }
      int num1 = Random.Range(0, 100);
      if (num == 1)
        num1 = 0;
      if (num1 < 50)
      {
        this.SetWinType(PachinSlotGameController.emRewardType.下三連);
        return this.SetBingoDown(btnIdx, r[0]);
      }
      if (btnIdx == 1)
      {
        this.SetWinType(num != 0 ? PachinSlotGameController.emRewardType.上三斜 : PachinSlotGameController.emRewardType.下三斜);
        return this.SetBingoMid(btnIdx, r[0]);
      }
      int num2 = Random.Range(0, 100);
      if (num2 < 50)
      {
        this.SetWinType(PachinSlotGameController.emRewardType.下三連);
        return this.SetBingoDown(btnIdx, r[0]);
      }
      this.SetWinType(btnIdx != 2 ? PachinSlotGameController.emRewardType.上三斜 : PachinSlotGameController.emRewardType.下三斜);
      return this.SetBingoUp(btnIdx, r[0]);
    }
    return -1;
  }

  /// <summary>
  /// Last or remaining stop: converts the reward type into the row this reel must use (diagonals by
  /// reel), then places the symbol there.
  /// </summary>
  private int StopWinThird(int btnIdx, float[] rz, int[] dev, int[] r, int live)
  {
    int index1 = 0;
    if (this.m_RewardType == PachinSlotGameController.emRewardType.上三連)
      index1 = 0;
    else if (this.m_RewardType == PachinSlotGameController.emRewardType.中三連)
      index1 = 1;
    else if (this.m_RewardType == PachinSlotGameController.emRewardType.下三連)
      index1 = 2;
    else if (this.m_RewardType == PachinSlotGameController.emRewardType.上三斜)
    {
      if (btnIdx == 0)
        index1 = 0;
      else if (btnIdx == 1)
        index1 = 1;
      else if (btnIdx == 2)
        index1 = 2;
    }
    else if (this.m_RewardType == PachinSlotGameController.emRewardType.下三斜)
    {
      if (btnIdx == 0)
        index1 = 2;
      else if (btnIdx == 1)
        index1 = 1;
      else if (btnIdx == 2)
        index1 = 0;
    }
    // Row 0 stops at r+1; distance 0 or 1 uses the second candidate so r+1 does not pass the
    // current index. On the last stop CheckOtherLink may switch to later candidates.
    if (index1 == 0)
    {
      if (dev[0] <= 1)
        return live <= 1 ? this.CheckOtherLink(btnIdx, rz, r, 1, 1) : this.SetBingoUp(btnIdx, r[1]);
      return live <= 1 ? this.CheckOtherLink(btnIdx, rz, r, 0, 1) : this.SetBingoUp(btnIdx, r[0]);
    }
    if (index1 == 2)
      return live > 1 ? this.SetBingoDown(btnIdx, r[0]) : this.CheckOtherLink(btnIdx, rz, r, 0, -1);
    if (dev[0] == 0)
      return live <= 1 ? this.CheckOtherLink(btnIdx, rz, r, 1, 0) : this.SetBingoMid(btnIdx, r[1]);
    return live <= 1 ? this.CheckOtherLink(btnIdx, rz, r, 0, 0) : this.SetBingoMid(btnIdx, r[0]);
  }

  /// <summary>
  /// First stop of a full 5 line: reel 1 goes to row 1 or row 2 with even odds; an outer reel goes
  /// to row 1 unless a 6 follows r.
  /// </summary>
  private int StopWinFirstSpecial(int btnIdx, int[] dev, int[] r)
  {
    if (btnIdx == 1)
    {
      int num = Random.Range(0, 100);
      if (num < 50)
      {
        this.SetWinType(PachinSlotGameController.emRewardType.中三連);
        return this.SetBingoMid(btnIdx, r[0]);
      }
      this.SetWinType(PachinSlotGameController.emRewardType.下三連);
      return this.SetBingoDown(btnIdx, r[0]);
    }
    // Checks the symbol after the target position r[0].
    int index = this.OffsetIdx(r[0], 1);
    // Stopping at r−1 keeps r+1 out of view, so the 6 is hidden and the outer reel starts a
    // diagonal on row 2.
    if (this.m_ScrollData[btnIdx, index] == 6)
    {
      this.SetWinType(btnIdx != 0 ? PachinSlotGameController.emRewardType.上三斜 : PachinSlotGameController.emRewardType.下三斜);
      return this.SetBingoDown(btnIdx, r[0]);
    }
    this.SetWinType(PachinSlotGameController.emRewardType.中三連);
    return this.SetBingoMid(btnIdx, r[0]);
  }

  /// <summary>
  /// Second and third stops of a full 5 line: adjusts candidates around 6s, then reuses
  /// StopWinThird for row placement.
  /// </summary>
  private int StopWinSpecial(int btnIdx, float[] rz, int[] dev, int[] r, int live)
  {
    bool flag = false;
    // Set when reel 1 was the first to stop, which keeps the candidate swap below from running on
    // this second stop.
    if (live == 2 && this.CheckLastStop() == 1)
      flag = true;
    // For the middle line on the last stop, a candidate is accepted directly at row 1 if the only
    // line it makes is a line of 5s.
    if (live == 1 && this.m_RewardType == PachinSlotGameController.emRewardType.中三連)
    {
      if (this.CheckNoWinResult(this.GetTempBingo(btnIdx, rz, r[0]), false, true))
        return r[0];
      if (this.CheckNoWinResult(this.GetTempBingo(btnIdx, rz, r[1]), false, true))
        return r[1];
    }
    // An outer reel whose first candidate is followed by a 6 uses the second candidate instead.
    if (btnIdx != 1 && !flag)
    {
      int index = this.OffsetIdx(r[0], 1);
      if (this.m_ScrollData[btnIdx, index] == 6)
      {
        dev[0] = dev[1];
        r[0] = r[1];
      }
    }
    return this.StopWinThird(btnIdx, rz, dev, r, live);
  }

  private int StopNoWinFirst(int btnIdx, int[] dev, int[] r)
  {
    return this.SetBingoMid(btnIdx, r[0]);
  }

  private int StopNoWinSecond(int btnIdx, int[] dev, int[] r)
  {
    return this.SetBingoMid(btnIdx, r[0]);
  }

  private int StopNoWinThird(int btnIdx, int[] dev, int[] r)
  {
    return this.SetBingoMid(btnIdx, r[0]);
  }

  /// <summary>
  /// The three setters encode rows: Up stops at r+1 so r shows on row 0 (mark 1), Mid stops at r
  /// for row 1 (mark 2), Down stops at r−1 for row 2 (mark 3).
  /// </summary>
  private int SetBingoUp(int btnIdx, int r)
  {
    int num = this.OffsetIdx(r, 1);
    this.m_BingoIdx[btnIdx] = 1;
    return num;
  }

  private int SetBingoMid(int btnIdx, int r)
  {
    this.m_BingoIdx[btnIdx] = 2;
    return r;
  }

  private int SetBingoDown(int btnIdx, int r)
  {
    int num = this.OffsetIdx(r, -1);
    this.m_BingoIdx[btnIdx] = 3;
    return num;
  }

  /// <summary>
  /// Tries candidates r[idx], r[idx+1], ... until the finished screen holds fewer than two lines.
  /// If every candidate gives two lines, the last candidate in r is used.
  /// </summary>
  private int CheckOtherLink(int btnIdx, float[] rz, int[] r, int idx, int offset)
  {
    // Runs r.Length passes; each pass checks the current candidate and advances idx only when it
    // shows two or more lines, never past the last slot.
    for (int index1 = 0; index1 < r.Length; ++index1)
    {
      int[,] tempBingo = this.GetTempBingo(btnIdx, rz, this.OffsetIdx(r[idx], offset));
      int num = 0;
      for (int index2 = 0; index2 < 3; ++index2)
      {
        // Counts only rows and diagonals where all three symbols are identical, not the 1/2 mixes
        // CheckBonusSymbol accepts.
        if (tempBingo[0, index2] == tempBingo[1, index2] && tempBingo[0, index2] == tempBingo[2, index2])
          ++num;
      }
      if (tempBingo[0, 0] == tempBingo[1, 1] && tempBingo[0, 0] == tempBingo[2, 2])
        ++num;
      if (tempBingo[0, 2] == tempBingo[1, 1] && tempBingo[0, 2] == tempBingo[2, 0])
        ++num;
      if (num >= 2 && idx < r.Length - 1)
        ++idx;
    }
    return this.OffsetIdx(r[idx], offset);
  }

  /// <summary>
  /// Records the reward type and the per-reel row offsets: 上三連 −1 on all reels, 中三連 0, 下三連 +1, 上三斜
  /// −1/0/+1, 下三斜 +1/0/−1.
  /// </summary>
  private void SetWinType(PachinSlotGameController.emRewardType em)
  {
    this.m_RewardType = em;
    if (em == PachinSlotGameController.emRewardType.上三斜)
    {
      this.m_CheckWinIdx[0] = -1;
      this.m_CheckWinIdx[1] = 0;
      this.m_CheckWinIdx[2] = 1;
    }
    else if (em == PachinSlotGameController.emRewardType.上三連)
    {
      this.m_CheckWinIdx[0] = -1;
      this.m_CheckWinIdx[1] = -1;
      this.m_CheckWinIdx[2] = -1;
    }
    else if (em == PachinSlotGameController.emRewardType.下三斜)
    {
      this.m_CheckWinIdx[0] = 1;
      this.m_CheckWinIdx[1] = 0;
      this.m_CheckWinIdx[2] = -1;
    }
    else if (em == PachinSlotGameController.emRewardType.下三連)
    {
      this.m_CheckWinIdx[0] = 1;
      this.m_CheckWinIdx[1] = 1;
      this.m_CheckWinIdx[2] = 1;
    }
    else
    {
      // Any other type leaves the previous offsets untouched.
      if (em != PachinSlotGameController.emRewardType.中三連)
        return;
      this.m_CheckWinIdx[0] = 0;
      this.m_CheckWinIdx[1] = 0;
      this.m_CheckWinIdx[2] = 0;
    }
  }

  /// <summary>
  /// Returns, per reel, the index of the winning cell, which is the rounded middle index shifted by
  /// that reel's stored offset; special rewards use CheckSpecialWin.
  /// </summary>
  public int[] CheckWinResult(float[] rz)
  {
    int[] numArray = new int[3];
    if (this.m_RewardType == PachinSlotGameController.emRewardType.特殊一連 || this.m_RewardType == PachinSlotGameController.emRewardType.特殊二連)
      return this.CheckSpecialWin(rz);
    for (int btnIdx = 0; btnIdx < rz.Length; ++btnIdx)
    {
      int scrollMidIndex = this.GetScrollMidIndex(rz, btnIdx);
      int index = this.OffsetIdx(scrollMidIndex, this.m_CheckWinIdx[btnIdx]);
      numArray[btnIdx] = index;
    }
    return numArray;
  }

  /// <summary>
  /// For special rewards, finds on each reel the visible cell holding the win symbol (rows checked
  /// −1, 0, +1, so a later match replaces an earlier one), then sets reels without the symbol to
  /// −1.
  /// </summary>
  private int[] CheckSpecialWin(float[] rz)
  {
    int length = rz.GetLength(0);
    int[] numArray1 = new int[3]{ -1, 0, 1 };
    int[] numArray2 = new int[3];
    for (int btnIdx = 0; btnIdx < length; ++btnIdx)
    {
      int scrollMidIndex = this.GetScrollMidIndex(rz, btnIdx);
      for (int index = 0; index < 3; ++index)
      {
        int index1 = this.OffsetIdx(scrollMidIndex, numArray1[index]);
        if (this.m_ScrollData[btnIdx, index1] == this.m_WinSymbol)
          numArray2[btnIdx] = index1;
      }
    }
    // 特殊二連 has the symbol only on reels 0 and 1, 特殊一連 only on reel 0.
    if (this.m_RewardType == PachinSlotGameController.emRewardType.特殊二連)
      numArray2[2] = -1;
    else if (this.m_RewardType == PachinSlotGameController.emRewardType.特殊一連)
    {
      numArray2[1] = -1;
      numArray2[2] = -1;
    }
    return numArray2;
  }

  /// <summary>
  /// Starts the pressed reel one index below its rounded middle and steps it down until
  /// CheckNoWinResult accepts the screen, and with avoidSpec also until that reel shows no 5.
  /// </summary>
  public int GetNoWinTarget(int btnIdx, float[] rz, bool special = true, bool avoidSpec = false)
  {
    int[,] symbol = new int[3, 3];
    int now = 0;
    for (int idx = 0; idx < 3; ++idx)
    {
      int scrollMidIndex = this.GetScrollMidIndex(rz, idx);
      // Only the pressed reel moves during the search; the others stay at their current middle
      // indices.
      if (btnIdx == idx)
      {
        scrollMidIndex = this.OffsetIdx(scrollMidIndex, -1);
        now = scrollMidIndex;
      }
      symbol = this.SetTempBingoSymbol(idx, symbol, ref scrollMidIndex);
    }
    for (int index = 0; index < this.m_SymbolMax; ++index)
    {
      bool flag = this.CheckNoWinResult(symbol, special);
      if (avoidSpec)
      {
        for (int index1 = 0; index1 < 3; ++index1)
        {
          if (symbol[btnIdx, index1] == 5)
            flag = false;
        }
      }
      if (flag)
        break;
      // Decrementing past 0 gives −1, which SetTempBingoSymbol wraps to m_SymbolMax through the
      // ref argument, so now also wraps.
      --now;
      symbol = this.SetTempBingoSymbol(btnIdx, symbol, ref now);
    }
    return now;
  }

  /// <summary>
  /// Fills one reel's column of the 3x3 grid in place and returns the same array; a −1 index is
  /// wrapped first and written back to the caller.
  /// </summary>
  private int[,] SetTempBingoSymbol(int idx, int[,] symbol, ref int now)
  {
    if (now < 0)
      now = this.m_SymbolMax;
    symbol[idx, 1] = this.m_ScrollData[idx, now];
    int index1 = this.OffsetIdx(now, 1);
    symbol[idx, 2] = this.m_ScrollData[idx, index1];
    int index2 = this.OffsetIdx(now, -1);
    symbol[idx, 0] = this.m_ScrollData[idx, index2];
    return symbol;
  }

  /// <summary>
  /// True when no row or diagonal forms a line; with special, reel 0 must also show no 5, and reel
  /// 0 must not show two or more 1s.
  /// </summary>
  public bool CheckNoWinResult(int[,] symbol, bool special = true, bool specLink = false)
  {
    for (int index = 0; index < 3; ++index)
    {
      // With specLink set, a line whose first symbol is 5 is tolerated, e.g. row 5,5,5 does not
      // reject the screen.
      if (this.CheckBonusSymbol(symbol[0, index], symbol[1, index], symbol[2, index]) && (symbol[0, index] != 5 || symbol[0, index] == 5 && !specLink))
        return false;
    }
    if (this.CheckBonusSymbol(symbol[0, 0], symbol[1, 1], symbol[2, 2]) && (symbol[0, 0] != 5 || symbol[0, 0] == 5 && !specLink))
      return false;
    if (this.CheckBonusSymbol(symbol[0, 2], symbol[1, 1], symbol[2, 0]) && (symbol[0, 2] != 5 || symbol[0, 2] == 5 && !specLink))
      return false;
    if (special && (symbol[0, 0] == 5 || symbol[0, 1] == 5 || symbol[0, 2] == 5))
      return false;
    int num = 0;
    if (symbol[0, 0] == 1)
      ++num;
    if (symbol[0, 1] == 1)
      ++num;
    if (symbol[0, 2] == 1)
      ++num;
    if (num >= 2)
      return false;
    return true;
  }

  /// <summary>
  /// A line is three equal symbols or any mix of 1s and 2s, e.g. (1,2,1) is a line and (2,2,3) is
  /// not.
  /// </summary>
  private bool CheckBonusSymbol(int idx1, int idx2, int idx3)
  {
    return idx1 == idx2 && idx1 == idx3 || (idx1 == 1 || idx1 == 2) && (idx2 == 1 || idx2 == 2) && (idx3 == 1 || idx3 == 2);
  }

  /// <summary>
  /// Runs the no-win check on the screen at the reels' current rounded positions.
  /// </summary>
  public bool FinalCheckNoWin(float[] rz, bool spceial = true)
  {
    int[,] symbol = new int[3, 3];
    for (int idx = 0; idx < 3; ++idx)
    {
      int scrollMidIndex = this.GetScrollMidIndex(rz, idx);
      symbol = this.SetTempBingoSymbol(idx, symbol, ref scrollMidIndex);
    }
    return this.CheckNoWinResult(symbol, spceial);
  }

  /// <summary>
  /// Flattens the current screen into nine values, reel by reel and row 0 to 2 within each reel.
  /// </summary>
  public List<int> GetScreenToList(float[] rz)
  {
    List<int> intList = new List<int>();
    int[,] symbol = new int[3, 3];
    for (int idx = 0; idx < 3; ++idx)
    {
      int scrollMidIndex = this.GetScrollMidIndex(rz, idx);
      symbol = this.SetTempBingoSymbol(idx, symbol, ref scrollMidIndex);
    }
    for (int index1 = 0; index1 < 3; ++index1)
    {
      for (int index2 = 0; index2 < 3; ++index2)
        intList.Add(symbol[index1, index2]);
    }
    return intList;
  }

  /// <summary>
  /// Wraps a stepped index: anything above m_SymbolMax becomes 0 and anything below 0 becomes
  /// m_SymbolMax, e.g. 20+1 gives 0 and 0−1 gives 20.
  /// </summary>
  private int OffsetIdx(int now, int set)
  {
    now += set;
    if (now > this.m_SymbolMax)
      now = 0;
    else if (now < 0)
      now = this.m_SymbolMax;
    return now;
  }

  /// <summary>
  /// Returns the lowest-index reel with a nonzero mark, or −1 when none has stopped since
  /// SetServerResult.
  /// </summary>
  private int CheckLastStop()
  {
    for (int index = 0; index < this.m_BingoIdx.Length; ++index)
    {
      if (this.m_BingoIdx[index] > 0)
        return index;
    }
    return -1;
  }

  /// <summary>
  /// Rounds angle to the nearest index and wraps it, e.g. z 355 / 17.14 ≈ 20.7 rounds to 21 and
  /// wraps to 0.
  /// </summary>
  private int GetScrollMidIndex(float[] scrollZ, int btnIdx)
  {
    float z = this.AdjustPosZ(btnIdx, ref scrollZ);
    int num = Mathf.RoundToInt(z / this.m_SymbolAngle);
    return this.OffsetIdx(num, 0);
  }

  /// <summary>
  /// Same window as SetTempBingoSymbol (rows i−1, i, i+1), returned as a new array without changing
  /// any grid.
  /// </summary>
  private int[] GetScrollSymbol(int idx, int now)
  {
    int[] numArray = new int[3];
    if (now < 0)
      now = this.m_SymbolMax;
    numArray[1] = this.m_ScrollData[idx, now];
    int index1 = this.OffsetIdx(now, 1);
    numArray[2] = this.m_ScrollData[idx, index1];
    int index2 = this.OffsetIdx(now, -1);
    numArray[0] = this.m_ScrollData[idx, index2];
    return numArray;
  }

  private void RandomAssignPos(int btnIdx)
  {
    int num = Random.Range(0, 5);
    if (btnIdx == 2)
      num = 1;
    num = 1;
    this.m_AssignPos = new int[3, 3];
    // Pattern numbers map to rows: 0 top, 1 middle, 2 bottom, 3 the diagonal from reel 0 row 0, 4
    // the diagonal from reel 0 row 2.
    if (num == 0)
    {
      this.m_AssignPos[0, 0] = 1;
      this.m_AssignPos[1, 0] = 1;
      this.m_AssignPos[2, 0] = 1;
    }
    else if (num == 1)
    {
      this.m_AssignPos[0, 1] = 1;
      this.m_AssignPos[1, 1] = 1;
      this.m_AssignPos[2, 1] = 1;
    }
    else if (num == 2)
    {
      this.m_AssignPos[0, 2] = 1;
      this.m_AssignPos[1, 2] = 1;
      this.m_AssignPos[2, 2] = 1;
    }
    else if (num == 3)
    {
      this.m_AssignPos[0, 0] = 1;
      this.m_AssignPos[1, 1] = 1;
      this.m_AssignPos[2, 2] = 1;
    }
    else if (num == 4)
    {
      this.m_AssignPos[0, 2] = 1;
      this.m_AssignPos[1, 1] = 1;
      this.m_AssignPos[2, 0] = 1;
    }
  }

  /// <summary>
  /// Searches downward from the reel's rounded middle index.
  /// </summary>
  private int GetTargetSymbol(int btnIdx, float[] scrollZ, int tSymbol)
  {
    int scrollMidIndex = this.GetScrollMidIndex(scrollZ, btnIdx);
    return this.GetTargetSymbol(btnIdx, scrollMidIndex, tSymbol);
  }

  /// <summary>
  /// Returns the first index at or below now holding tSymbol, checking m_SymbolMax positions, or −1
  /// if none is found.
  /// </summary>
  private int GetTargetSymbol(int btnIdx, int now, int tSymbol)
  {
    for (int index = 0; index < this.m_SymbolMax; ++index)
    {
      if (this.m_ScrollData[btnIdx, now] == tSymbol)
        return now;
      now = this.OffsetIdx(now, -1);
    }
    return -1;
  }

  /// <summary>
  /// Finds the reel's assigned row and shifts the stop so the symbol at now lands there (row 0 +1,
  /// row 1 0, row 2 −1), marking the reel 10; returns −1 if the reel has no assigned row.
  /// </summary>
  private int GetAssignIndex(int btnIdx, int now, int open)
  {
    int[] numArray = new int[3]{ 1, 0, -1 };
    for (int index = 0; index < this.m_AssignPos.GetLength(0); ++index)
    {
      if (this.m_AssignPos[btnIdx, index] == open)
      {
        int idx = numArray[index];
        if (numArray[index] != 0)
          now = this.OffsetIdx(now, idx);
        this.m_BingoIdx[btnIdx] = 10;
        return now;
      }
    }
    return -1;
  }

  /// <summary>
  /// Moves this reel down from its middle until no symbol it would show matches a symbol on the
  /// first stopped reel at cells that appear together in one m_LinkRule row; reel 0 returns −1.
  /// </summary>
  private int FindNoLinkSymbol(int btnIdx, float[] rz)
  {
    if (btnIdx == 0)
      return -1;
    int num1 = this.CheckLastStop();
    int scrollMidIndex1 = this.GetScrollMidIndex(rz, num1);
    int[] scrollSymbol1 = this.GetScrollSymbol(num1, scrollMidIndex1);
    int now = this.GetScrollMidIndex(rz, btnIdx);
    bool flag = false;
    for (int index1 = 0; index1 < this.m_SymbolMax; ++index1)
    {
      now = this.OffsetIdx(now, -1);
      int[] scrollSymbol2 = this.GetScrollSymbol(btnIdx, now);
      for (int index2 = 0; index2 < scrollSymbol1.Length; ++index2)
      {
        for (int index3 = 0; index3 < scrollSymbol2.Length; ++index3)
        {
          if (scrollSymbol1[index2] == scrollSymbol2[index3])
          {
            for (int index4 = 0; index4 < this.m_LinkRule.GetLength(0); ++index4)
            {
              // Cells are numbered reel × 3 + row, so reel 1 row 2 is cell 5.
              int num2 = index2 + num1 * 3;
              int num3 = index3 + btnIdx * 3;
              int num4 = 0;
              for (int index5 = 0; index5 < this.m_LinkRule.GetLength(1); ++index5)
              {
                if (this.m_LinkRule[index4, index5] == num2 || this.m_LinkRule[index4, index5] == num3)
                  ++num4;
              }
              // Both cell numbers appear in the same rule row, so this candidate could link and
              // the search continues.
              if (num4 >= 2)
              {
                flag = true;
                break;
              }
            }
          }
          if (flag)
            break;
        }
        if (flag)
          break;
      }
      // The flag is cleared for the next candidate; a candidate with no link ends the search.
      if (flag)
        flag = false;
      else
        break;
    }
    return now;
  }

  /// <summary>
  /// Chooses the third reel's stop for a special: second stop avoids links with the first stopped
  /// reel, last stop uses GetNoWinTarget without 5s, otherwise it steps down past windows with 3 on
  /// row 0, 5 on row 1 or 6 on row 2.
  /// </summary>
  private int SpecialThirdScroll(int btnIdx, float[] rz, int now, bool noSpec, int live)
  {
    if (live == 2)
      return this.FindNoLinkSymbol(btnIdx, rz);
    if (live == 1)
      return this.GetNoWinTarget(btnIdx, rz, false, true);
    for (int index = 0; index < this.m_SymbolMax; ++index)
    {
      int[] scrollSymbol = this.GetScrollSymbol(btnIdx, now);
      bool flag = false;
      if (scrollSymbol[0] == 3 || scrollSymbol[1] == 5 || scrollSymbol[2] == 6)
        flag = true;
      if (!flag)
        break;
      now = this.OffsetIdx(now, -1);
    }
    return now;
  }

  /// <summary>
  /// Builds the screen that would result if the pressed reel stopped at btnNow, using the others'
  /// current rounded positions.
  /// </summary>
  private int[,] GetTempBingo(int btnIdx, float[] rz, int btnNow)
  {
    int[,] symbol = new int[3, 3];
    for (int idx = 0; idx < 3; ++idx)
    {
      int now = btnNow;
      if (btnIdx != idx)
        now = this.GetScrollMidIndex(rz, idx);
      symbol = this.SetTempBingoSymbol(idx, symbol, ref now);
    }
    return symbol;
  }

  /// <summary>
  /// Tries target−1, target and target+1 in that order and returns the first with no line; if all
  /// fail it returns target+1.
  /// </summary>
  private int BreakLink(int btnIdx, float[] rz, int target)
  {
    int[] numArray = new int[3]{ -1, 0, 1 };
    int now = 0;
    for (int index = 0; index < rz.GetLength(0); ++index)
    {
      now = this.OffsetIdx(target, numArray[index]);
      if (this.CheckNoWinResult(this.GetTempBingo(btnIdx, rz, now), false))
        break;
    }
    return now;
  }

  /// <summary>
  /// Normalizes a reel angle to [0, 360): values of magnitude 360 or more are reduced in the
  /// caller's array, and negatives are shifted only in the return value, e.g. −370 becomes −10 in
  /// rz and 350 is returned.
  /// </summary>
  private float AdjustPosZ(int btnIdx, ref float[] rz)
  {
    if ((double) rz[btnIdx] <= -360.0 || (double) rz[btnIdx] >= 360.0)
      rz[btnIdx] %= 360f;
    float num = rz[btnIdx];
    if ((double) rz[btnIdx] < 0.0)
      num = 360f + rz[btnIdx];
    return num;
  }

  /// <summary>
  /// For each reel, stores the first index whose window matches the three requested symbols (idx
  /// reel-major, as in GetScreenToList) and flags that assigned stops are pending.
  /// </summary>
  public void AssignSymbol(int[] idx)
  {
    this.m_AssignIndex = new int[3];
    int length = this.m_ScrollData.GetLength(1);
    for (int index1 = 0; index1 < 3; ++index1)
    {
      for (int index2 = 0; index2 < length; ++index2)
      {
        if (this.m_ScrollData[index1, this.OffsetIdx(index2, -1)] == idx[index1 * 3] && this.m_ScrollData[index1, index2] == idx[1 + index1 * 3] && this.m_ScrollData[index1, this.OffsetIdx(index2, 1)] == idx[2 + index1 * 3])
        {
          this.m_AssignIndex[index1] = index2;
          break;
        }
      }
    }
    this.m_IsAssignSymbol = true;
  }

  /// <summary>
  /// True for symbol 7, the m_ReplaySymbol value, outside the bonus round.
  /// </summary>
  public bool IsReplay()
  {
    return this.m_WinSymbol == 7 && !this.m_IsBonusRound;
  }

  /// <summary>
  /// Returns the parsed target symbol, 0 after a no-win or unparsed result.
  /// </summary>
  public int BigWinType()
  {
    return this.m_WinSymbol;
  }

  /// <summary>
  /// Lists each reel's three visible cells encoded as reel × 100 + index, e.g. reel 2 index 7 gives
  /// 207, then shuffles them.
  /// </summary>
  protected List<int> WinReplayPos(float[] rz)
  {
    List<int> intList = new List<int>();
    for (int btnIdx = 0; btnIdx < rz.Length; ++btnIdx)
    {
      int scrollMidIndex = this.GetScrollMidIndex(rz, btnIdx);
      intList.Add(scrollMidIndex + 100 * btnIdx);
      intList.Add(this.OffsetIdx(scrollMidIndex, 1) + 100 * btnIdx);
      intList.Add(this.OffsetIdx(scrollMidIndex, -1) + 100 * btnIdx);
    }
    // Each slot swaps with a uniformly random slot; Random.Range with ints excludes the upper
    // bound.
    for (int index1 = 0; index1 < intList.Count; ++index1)
    {
      int index2 = Random.Range(0, intList.Count);
      int num = intList[index1];
      intList[index1] = intList[index2];
      intList[index2] = num;
    }
    return intList;
  }

  /// <summary>
  /// Returns a copy of one randomly chosen row of m_ListenBingo and logs its row number.
  /// </summary>
  protected int[] GetListenBingo()
  {
    int index1 = Random.Range(0, this.m_ListenBingo.GetLength(0));
    Debug.LogError((object) ("指定牌面: " + index1.ToString()));
    int[] numArray = new int[this.m_ListenBingo.GetLength(1)];
    for (int index2 = 0; index2 < this.m_ListenBingo.GetLength(1); ++index2)
      numArray[index2] = this.m_ListenBingo[index1, index2];
    return numArray;
  }

  /// <summary>
  /// Calls to this method are removed at compile time unless PACHINSLOT_LOG is defined; the message
  /// is wrapped in a rich-text color tag.
  /// </summary>
  [Conditional("PACHINSLOT_LOG")]
  protected void ShowLog(string s)
  {
    Debug.Log((object) ("<color=#13cdffff>" + s + "</color>"));
  }
}
