/*
 * Holds the game's shared runtime values as a component: spin phase flags, bet and score figures,
 * auto-play settings and inspector-tuned timings. The state classes read and write it directly.
 * The bonus state, for example, reads IsWaitingBonus, AutoPlayData, BetCount and adjustData, and
 * writes Score, IsStartSpin and IsStopSpin. Most properties are plain pass-throughs to serialized
 * backing fields.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 遊戲數值模組，使用者可以直接查詢遊戲相關狀態變更
/// </summary>
public class YzwzGameData : MonoBehaviour
{
    public bool IsNeedTestResult;
    public bool m_isStartSpin; //是否進行開始轉動
    private bool m_isWaitingListen; //是否進行等待語音演出
    private bool m_isStopSpin; //是否進行結算演出
    private bool m_isWaitingBonus;
    private bool m_isWinTypeCallback;
    private YZWZ_Game_State m_state;
    [SerializeField] private int m_betCount;
    /// <summary>
    /// Defaults to -1 rather than 0, and ResetGameData restores -1.
    /// </summary>
    [SerializeField] private int m_tempBetCount = -1;
    [SerializeField] private int m_betMax;
    [SerializeField] private bool m_isBonus;
    [SerializeField] private int m_score;
    [SerializeField] private int m_tempScore;
    [SerializeField] private AutoPlayData m_autoPlayData = new AutoPlayData();

    //以INSPECTOR可調整的數值
    public AdjustData adjustData;

    #region Property

    public bool IsStartSpin
    {
        get { return m_isStartSpin; }
        set { m_isStartSpin = value; }
    }

    public bool IsWaitingListen
    {
        get { return m_isWaitingListen; }
        set { m_isWaitingListen = value; }
    }

    public bool IsStopSpin
    {
        get { return m_isStopSpin; }
        set { m_isStopSpin = value; }
    }

    public bool IsWaitingBonus
    {
        get { return m_isWaitingBonus; }
        set { m_isWaitingBonus = value; }
    }

    public bool IsWinTypeCallback
    {
        get { return m_isWinTypeCallback; }
        set { m_isWinTypeCallback = value; }
    }

    public YZWZ_Game_State State
    {
        get { return m_state; }
        set { m_state = value; }
    }

    public int BetCount
    {
        get { return m_betCount; }
        set { m_betCount = value; }
    }

    public int TempBetCount
    {
        get { return m_tempBetCount; }
        set { m_tempBetCount = value; }
    }

    public int BetMax
    {
        get { return m_betMax; }
        set { m_betMax = value; }
    }

    public bool IsBonus
    {
        get { return m_isBonus; }
        set { m_isBonus = value; }
    }

    public int Score
    {
        get { return m_score; }
        set { m_score = value; }
    }

    /// <summary>
    /// 用來暫存原分數做演出
    /// </summary>
    public int TempScore
    {
        get { return m_tempScore; }
        set { m_tempScore = value; }
    }
    public AutoPlayData AutoPlayData
    {
        get { return m_autoPlayData; }
        set { m_autoPlayData = value; }
    }

    public bool IsAutoPlay { get; internal set; }
    public bool IsKeepShow { get; internal set; }

    #endregion Property

    /// <summary>
    /// Returns bet, score, bonus and auto-play values to their defaults with a fresh AutoPlayData,
    /// sets IsKeepShow to true and sets the state to NOT_STARTED. The spin phase flags,
    /// IsWinTypeCallback and adjustData are left as they are.
    /// </summary>
    public void ResetGameData()
    {
        IsNeedTestResult = false;
        m_isWaitingBonus = false;
        m_state = YZWZ_Game_State.NOT_STARTED;
        m_betCount = 0;
        m_tempBetCount = -1;
        m_betMax = 0;
        m_isBonus = false;
        m_score = 0;
        m_tempScore = 0;
        m_autoPlayData = new AutoPlayData();
        IsAutoPlay = false;
        IsKeepShow = true;
    }

    /// <summary>
    /// Timings tuned in the inspector, in seconds where they feed WaitForSeconds. In the bonus
    /// state, bonus_DrawLineRate times the number of paid lines sets the score roll time.
    /// alpha_mask_IntervalTime is the mask fade time, and before_bonus_startspin_IntervalTime is
    /// the pause before the first free spin.
    /// </summary>
    [System.Serializable]
    public struct AdjustData
    {
        /// <summary>
        /// 是否讓連線演出播完
        /// </summary>
        public bool IsDrawLineToEnd;
        /// <summary>
        /// 全部Slot轉動後 到 依序停止Slot轉動的間隔時間
        /// </summary>
        public float before_StopSlot_IntervalTime;
        /// <summary>
        /// 有中線則在計算完分數後等待並播放其他演出
        /// </summary>
        public float before_Show_IntervalTime;
        /// <summary>
        /// 沒有中線則在計算完分數後等待並播放其他演出
        /// </summary>
        public float before_NoShow_IntervalTime;
        /// <summary>
        /// 單一停止轉動Slot到下一個Slot開始轉動的間隔時間
        /// </summary>
        public List<float> eachStopSlot_IntervalTime;
        public float normal_DrawLineRate;
        public float bonus_DrawLineRate;
        public float between_Bonus_Open_Close_IntervalTime;
        public float alpha_mask_IntervalTime;
        public float before_bonus_startspin_IntervalTime;
    }
}
