/*
 * Shows the current user's cash and gold transaction log for the last 30 days, caching server
 * results in the local SQLite table TradeNoteLog, where each row carries a batch number, LogFlag.
 * StartCheck fetches everything newer than the newest cached event into a new highest batch.
 * UpdateCheck fills the gap below the highest batch and then folds it into the batch beneath, one
 * step per call. Both end in a server request whose response handler writes rows to SQLite,
 * appends them to m_TradeNoteList and refreshes the loop scroll; a cell's detail button then opens
 * DetailWindow for a list index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RradeNotePage : MonoBehaviour
{
    //交易明細List用GameObject
    [SerializeField]
    private LoopVerticalScrollRect m_TradeNodeScroll;
    [SerializeField]
    private GameObject m_TradeNodeItem;
    /// <summary>
    /// SQLite row shape: the server log fields plus owner, batch number and event time. getLogData
    /// returns a fresh SSimpleCashLog, so the display list never holds these row objects.
    /// </summary>
    private class TradeNoteLog : SSimpleCashLog
    {
        public string UserID;
        public int LogFlag;
        public long LogTime;

        public TradeNoteLog()
        {
        }

        public void setLogData(SSimpleCashLog m_Log)
        {
            this.eventDate = m_Log.eventDate;
            this.cashAfterChange = m_Log.cashAfterChange;
            this.cashChangeValue = m_Log.cashChangeValue;
            this.goldAfterChange = m_Log.goldAfterChange;
            this.goldChangeValue = m_Log.goldChangeValue;
            this.changeWay = m_Log.changeWay;
            this.remark = m_Log.remark;
        }

        public SSimpleCashLog getLogData()
        {
            return new SSimpleCashLog()
            {
                eventDate = this.eventDate,
                cashAfterChange = this.cashAfterChange,
                cashChangeValue = this.cashChangeValue,
                goldAfterChange = this.goldAfterChange,
                goldChangeValue = this.goldChangeValue,
                changeWay = this.changeWay,
                remark = this.remark
            };
        }
    }

    /// <summary>
    /// Seven text fields are filled together by Open, which then activates the window.
    /// </summary>
    [System.Serializable]
    class DetailWindow
    {
        public GameObject detailWindow;
        public Text date;
        public Text name;
        public Text cashChange;
        public Text cashValue;
        public Text goldChange;
        public Text goldValue;
        public Text note;

        public void Open(string date, string name, string cashChange, string cashValue, string goldChange, string goldValue, string note)
        {
            this.date.text = date;
            this.name.text = name;
            this.cashChange.text = cashChange;
            this.cashValue.text = cashValue;
            this.goldChange.text = goldChange;
            this.goldValue.text = goldValue;
            this.note.text = note;
            detailWindow.SetActive(true);
        }
    }

    [SerializeField]
    DetailWindow detailWindow;


    /// <summary>
    /// Holds the result of the latest local query; the response handlers may append it to the
    /// display list and then clear it.
    /// </summary>
    List<TradeNoteLog> m_LocalDataList = new List<TradeNoteLog>();
    /// <summary>
    /// The scroll receives this same list through m_args, so rows appended later appear once
    /// totalCount is raised.
    /// </summary>
    List<SSimpleCashLog> m_TradeNoteList = new List<SSimpleCashLog>();

    

    /// <summary>
    /// Set once UpdateCheck has folded down to batch 0; UpdateCheck then does nothing until
    /// StartCheck resets it.
    /// </summary>
    bool IsLogUpdateFinish = false;
    /// <summary>
    /// Highest local batch number for this user, or 0 when none is cached.
    /// </summary>
    int m_NowLogFlag = 0;
    int m_LastLogFlag = 0;
    float m_lastPositionY = 0;      //紀錄上次Scroll位置Y資料
    long m_LogStartTime;
    long m_LogEndTime;

    /// <summary>
    /// Replaced by the display list's count whenever a response leaves rows to show.
    /// </summary>
    int TotalOfNodeItemCount = 20;  //Log筆數，權宜變數

    bool IsHasDetailLeft = false;
    /// <summary>
    /// Set by the first update response and never cleared here. From then on initTradeNoteItem only
    /// raises totalCount instead of clearing and refilling the cells.
    /// </summary>
    bool IsLogUpdateStart = false;

    private void OnEnable()
    {
        checkSelectData();
    }

    private void checkSelectData()
    {
        // OnDisable empties this list, so enabling the page always begins with StartCheck.
        // UpdateCheck is reached through TradeNoteListDataUpdate while rows are shown.
        if (m_TradeNoteList != null && m_TradeNoteList.Count > 0)
        {
            UpdateCheck();
        }
        else
        {
            StartCheck();
        }
    }

    private void OnDisable()
    {
        m_TradeNoteList.Clear();
        m_TradeNodeScroll.ClearCells();
    }

    private static string EscapeSqlValue(string value)
    {
        // Doubles each single quote so the value stays inside a '...' literal, e.g. a'b becomes
        // a''b; null stays null.
        return value == null ? null : value.Replace("'", "''");
    }

    //讀取玩家SQLite交易記錄，主要分為兩種狀況：1.SQLite未存任何記錄；2.SQLite已有資料
    void StartCheck()
    {
        // Clearing the finish flag lets UpdateCheck page back again after this reload.
        IsLogUpdateFinish = false;
        //遮罩搶讀使用者交易紀錄

        UIManager.instance.SetWaitingUIshow(true, 8000134,false,0);

        string m_SQLcmd = string.Empty;
        DateTime tempTime = User.instance.Game2ServerTime;
        // The "start" bound is now and the "end" bound is 30 days earlier, so the server range
        // runs from newest to oldest.
        m_LogStartTime = TimerManager.instance.transLongTime(tempTime, LoginConfig.serverTimeZone);
        m_LogEndTime = TimerManager.instance.transLongTime(tempTime.AddDays(-30), LoginConfig.serverTimeZone);
        m_NowLogFlag = 0;

        //1.取得查詢時間最舊的LogFlag(流水號)，舊的Log直接刪除
        m_SQLcmd = string.Format("DELETE FROM TradeNoteLog WHERE LogTime < '{0}' ;", m_LogEndTime);
        // The DELETE has no UserID filter, so expired rows of every user are removed; the returned
        // list is read as this user's remaining rows.
        m_SQLcmd += string.Format("SELECT * FROM TradeNoteLog WHERE UserID = '{0}';", EscapeSqlValue(User.instance.str_guid));
        m_LocalDataList = SQLiteDynamic<TradeNoteLog>.TExecuteQuery(m_SQLcmd);
        if(m_LocalDataList != null && m_LocalDataList.Count > 0)
        {
            // The highest batch wins, e.g. flags 0, 1 and 2 give 2.
            m_LocalDataList.Sort((x, y) => { return -x.LogFlag.CompareTo(y.LogFlag); });  //大到小
            m_NowLogFlag = m_LocalDataList[0].LogFlag;
        }

        //2.比較本地資料中Log的最新紀錄，作為給Server去取Log的起始時間
        m_SQLcmd = string.Format("SELECT * FROM TradeNoteLog WHERE UserID = '{0}' AND LogFlag = '{1}' ;", EscapeSqlValue(User.instance.str_guid), m_NowLogFlag);
        // The newest event in that batch becomes the end bound, so only newer server records are
        // requested. With nothing cached this query finds no rows and the whole 30 days are
        // requested.
        m_LocalDataList = SQLiteDynamic<TradeNoteLog>.TExecuteQuery(m_SQLcmd);
        if (m_LocalDataList != null && m_LocalDataList.Count > 0)
        {
            m_LocalDataList.Sort((x, y) => { return -x.eventDate.CompareTo(y.eventDate); });  //大到小
            m_LogEndTime = m_LocalDataList[0].eventDate;
        }

        // isStart routes the reply to RecvTradeNoteData_Start.
        T_ReqTradeNoteData(m_LogStartTime, m_LogEndTime, true);
    }

    //讀取玩家SQLite交易記錄
    void UpdateCheck()
    {
        // Returns before the mask is shown, so a finished update leaves the screen as it is.
        if (IsLogUpdateFinish)
        {
            return;
        }
        //遮罩搶讀使用者交易紀錄
        UIManager.instance.SetWaitingUIshow(true, 8000135, false, 0);

        string m_SQLcmd = string.Empty;
        DateTime tempTime = User.instance.Game2ServerTime;
        m_LogStartTime = TimerManager.instance.transLongTime(tempTime, LoginConfig.serverTimeZone);
        m_LogEndTime = TimerManager.instance.transLongTime(tempTime.AddDays(-30), LoginConfig.serverTimeZone);
        m_NowLogFlag = 0;

        //1.取得查詢時間最舊的LogFlag(流水號)，舊的Log直接刪除
        m_SQLcmd = string.Format("DELETE FROM TradeNoteLog WHERE LogTime < '{0}' ;", m_LogEndTime);
        m_SQLcmd += string.Format("SELECT * FROM TradeNoteLog WHERE UserID = '{0}';", EscapeSqlValue(User.instance.str_guid));
        m_LocalDataList = SQLiteDynamic<TradeNoteLog>.TExecuteQuery(m_SQLcmd);
        if (m_LocalDataList != null && m_LocalDataList.Count > 0)
        {
            m_LocalDataList.Sort((x, y) => { return -x.LogFlag.CompareTo(y.LogFlag); });  //大到小
            m_NowLogFlag = m_LocalDataList[0].LogFlag;
        }

        //2.比較本地資料中Log的最新紀錄，作為給Server去取Log的起始時間
        m_SQLcmd = string.Format("SELECT * FROM TradeNoteLog WHERE UserID = '{0}' AND LogFlag = '{1}' ;", EscapeSqlValue(User.instance.str_guid), m_NowLogFlag);
        m_LocalDataList = SQLiteDynamic<TradeNoteLog>.TExecuteQuery(m_SQLcmd);
        if (m_LocalDataList != null && m_LocalDataList.Count > 0)
        {
            m_LocalDataList.Sort((x, y) => { return -x.eventDate.CompareTo(y.eventDate); });  //大到小
            // The oldest event of the highest batch N becomes the start bound.
            m_LogStartTime = m_LocalDataList[m_LocalDataList.Count-1].eventDate;
        }

        //3.比較本地資料中，作為給Server取Log的結束時間
        m_SQLcmd = string.Format("SELECT * FROM TradeNoteLog WHERE UserID = '{0}' AND LogFlag = '{1}' ;", EscapeSqlValue(User.instance.str_guid), (m_NowLogFlag-1));
        // The newest event of batch N-1 becomes the end bound, so the request covers the gap
        // between the two batches: batch 2 reaching back to 900 and batch 1 ending at 500 give 900
        // down to 500. With no rows in N-1 the end stays 30 days back. This query also leaves
        // batch N-1's rows in m_LocalDataList for the handler.
        m_LocalDataList = SQLiteDynamic<TradeNoteLog>.TExecuteQuery(m_SQLcmd);
        if (m_LocalDataList != null && m_LocalDataList.Count > 0)
        {
            m_LocalDataList.Sort((x, y) => { return -x.eventDate.CompareTo(y.eventDate); });  //大到小
            m_LogEndTime = m_LocalDataList[0].eventDate;
        }

        T_ReqTradeNoteData(m_LogStartTime, m_LogEndTime, false);
    }

    private void T_ReqTradeNoteData(long startTime,long endTime,bool isStart)
    {
        CCashGoldTransactionDetailsRequest req = new CCashGoldTransactionDetailsRequest();
        req.setStartTime(startTime);
        req.setEndTime(endTime);

        if (isStart)
        {
            MessageHandler.instance.send(MessageTypeID.C_ZONE_CASH_GOLD_TRANSACTION_DETAIL_REQUEST, MessageTypeID.S_ZONE_CASH_GOLD_TRANSACTION_DETAIL_RESPONSE,
                                     req, RecvTradeNoteData_Start, null, true);
        }
        else
        {
            MessageHandler.instance.send(MessageTypeID.C_ZONE_CASH_GOLD_TRANSACTION_DETAIL_REQUEST, MessageTypeID.S_ZONE_CASH_GOLD_TRANSACTION_DETAIL_RESPONSE,
                                     req, RecvTradeNoteData_Update, null, true);
        }
    }

    private void RecvTradeNoteData_Start(object obj)
    {
        SCashGoldTransactionDetailsResponse msg = obj as SCashGoldTransactionDetailsResponse;
        // Missing or failed responses return early without changing the list.
        if (null == msg)
        {
            return;
        }
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(msg.errorCode.ToString()))
        {
            return;
        }

        IsHasDetailLeft = msg.hasDetailLeft;    //是否有資料要繼續讀取
        //找尋Server回傳最近到最久遠的交易記錄
        List<SSimpleCashLog> tempTradeNoteList = msg.transactionDetails;

        if (tempTradeNoteList != null)
        {
            // Sorted newest first, so the display list runs from most recent to oldest.
            tempTradeNoteList.Sort((x, y) => { return -x.eventDate.CompareTo(y.eventDate); });  //大到小

            //衡金幣Server交易記錄流水號都是在玩家身上，要求Client查詢時，流水號應定義與Server一致
            //本資料初次查詢的流水號為Local流水號 + 1
            int m_NowLogFlagStart = m_NowLogFlag + 1;

            // Each record goes both to the display list and into SQLite. For example, a highest
            // local batch of 2 makes this batch 3, and with no local rows the batch is 1.
            for (int i = 0; i < tempTradeNoteList.Count; i++)
            {
                TradeNoteLog m_TradeNoteLog = new TradeNoteLog();
                m_TradeNoteLog.UserID = User.instance.str_guid;
                m_TradeNoteLog.LogFlag = m_NowLogFlagStart;
                m_TradeNoteLog.LogTime = tempTradeNoteList[i].eventDate;
                m_TradeNoteLog.setLogData(tempTradeNoteList[i]);

                m_TradeNoteList.Add(m_TradeNoteLog.getLogData());

                // SQlite Insert
                SQLiteDynamic<TradeNoteLog>.Insert(m_TradeNoteLog);
            }
        }
        else
        {
            // Cached rows join the display only when the server sent a null list and nothing is
            // left; a non-null list shows the server rows alone.
            if (!IsHasDetailLeft)//沒撈到資料且目前沒有資料剩餘要繼續讀取
            {
                //將本地端交易記錄加入Server發送過後的的交易資料
                for (int i = 0; i < m_LocalDataList.Count; i++)
                {
                    m_TradeNoteList.Add(m_LocalDataList[i].getLogData());
                }
            }
        }

        // Emptied so a later handler cannot append the same local rows again.
        m_LocalDataList.Clear();

        // initTradeNoteScroll also hides the mask; when nothing is shown, only the mask is hidden.
        if (m_TradeNoteList.Count > 0)
        {
            TotalOfNodeItemCount = m_TradeNoteList.Count;
            initTradeNoteScroll();
        }
        else
        {
            UIManager.instance.SetWaitingUIshow(false, 0, false, 0);
        }
    }

    private void RecvTradeNoteData_Update(object obj)
    {
        // Set before the null and error checks, so even a failed reply switches initTradeNoteItem
        // to count-only refreshes.
        IsLogUpdateStart = true;

        SCashGoldTransactionDetailsResponse msg = obj as SCashGoldTransactionDetailsResponse;
        if (null == msg)
        {
            return;
        }
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(msg.errorCode.ToString()))
        {
            return;
        }

        IsHasDetailLeft = msg.hasDetailLeft;    //是否有資料要繼續讀取
        //找尋Server回傳最近到最久遠的交易記錄
        List<SSimpleCashLog> tempTradeNoteList = msg.transactionDetails;

        // Rows join batch N. While more is left, the next UpdateCheck therefore finds an older
        // oldest event in batch N and asks for the next part of the same gap.
        if (tempTradeNoteList != null)
        {
            tempTradeNoteList.Sort((x, y) => { return -x.eventDate.CompareTo(y.eventDate); });  //大到小

            //衡金幣Server交易記錄流水號都是在玩家身上，要求Client查詢時，流水號應定義與Server一致
            //因Server此筆送的資料均已吻合Client查詢的時間區域，所以流水號不需要加一
            int m_NowLogFlagStart = m_NowLogFlag;

            //注意：因新資料流水號都會給 m_NowLogFlagStart，再加入舊資料，故這裡Insert新資料無需考慮覆蓋問題

            for (int i = 0; i < tempTradeNoteList.Count; i++)
            {
                TradeNoteLog m_TradeNoteLog = new TradeNoteLog();
                m_TradeNoteLog.UserID = User.instance.str_guid;
                m_TradeNoteLog.LogFlag = m_NowLogFlagStart;
                m_TradeNoteLog.LogTime = tempTradeNoteList[i].eventDate;
                m_TradeNoteLog.setLogData(tempTradeNoteList[i]);

                m_TradeNoteList.Add(m_TradeNoteLog.getLogData());

                // SQlite Insert
                SQLiteDynamic<TradeNoteLog>.Insert(m_TradeNoteLog);
            }

            if (!IsHasDetailLeft)//撈到最近的資料，剩餘一次性發送給Client端
            {
                //將本地端交易記錄加入Server發送過後的的交易資料
                for (int i = 0; i < m_LocalDataList.Count; i++)
                {
                    // Batch N-1's rows, loaded by UpdateCheck's third query, follow the new rows.
                    m_TradeNoteList.Add(m_LocalDataList[i].getLogData());
                }

                //修改已撈取過的資料中流水號 (NowLogFlag-1)
                int m_NowLogFlagUpdate = (m_NowLogFlag - 1);
                // Batch N is renumbered into N-1, so the next UpdateCheck looks one gap further
                // back. For example, batch 2 becomes 1, and the next request spans batch 1's
                // oldest event to batch 0's newest. At batch 0 there is nothing below, so the
                // update is marked finished.
                if (m_NowLogFlagUpdate >= 0)
                {
                    string m_SQLcmd = string.Format("UPDATE TradeNoteLog SET LogFlag = '{0}' WHERE UserID = '{1}' AND LogFlag = '{2}';", 
                        m_NowLogFlagUpdate, EscapeSqlValue(User.instance.str_guid), m_NowLogFlag);
                    SQLiteDynamic<TradeNoteLog>.TExecuteQuery(m_SQLcmd);
                }
                else
                {
                    IsLogUpdateFinish = true;
                }
            }
        }
        else
        {
            if (!IsHasDetailLeft)//沒撈到資料且目前沒有資料剩餘要繼續讀取
            {
                //將本地端交易記錄加入Server發送過後的的交易資料
                for (int i = 0; i < m_LocalDataList.Count; i++)
                {
                    m_TradeNoteList.Add(m_LocalDataList[i].getLogData());
                }

                // The same fold-down as in the non-null branch.
                int m_NowLogFlagUpdate = (m_NowLogFlag - 1);
                if(m_NowLogFlagUpdate >= 0)
                {
                    //修改已撈取過的資料中流水號 (NowLogFlag-1)
                    string m_SQLcmd = string.Format("UPDATE TradeNoteLog SET LogFlag = '{0}' WHERE UserID = '{1}' AND LogFlag = '{2}';",
                        m_NowLogFlagUpdate, EscapeSqlValue(User.instance.str_guid), m_NowLogFlag);
                    SQLiteDynamic<TradeNoteLog>.TExecuteQuery(m_SQLcmd);
                }
                else
                {
                    IsLogUpdateFinish = true;       //本地查詢需查詢的資料都已更新，如需重啟遊戲查詢Server最新交易記錄
                }
            }
        }

        m_LocalDataList.Clear();

        if (m_TradeNoteList.Count > 0)
        {
            TotalOfNodeItemCount = m_TradeNoteList.Count;
            initTradeNoteScroll();
        }
        else
        {
            UIManager.instance.SetWaitingUIshow(false, 0, false, 0);
        }
    }

    //顯示交易記錄
    void initTradeNoteScroll()
    {
        initTradeNoteItem();
        UIManager.instance.SetWaitingUIshow(false, 0, false, 0);
    }

    void initTradeNoteItem()
    {
        // Cells get the prefab's name and, through m_args, this list and this page.
        m_TradeNodeScroll.prefabName = m_TradeNodeItem.name;
        m_TradeNodeScroll.m_args = new object[] { m_TradeNoteList, this };

        // Before any update reply the cells are cleared and rebuilt; afterwards only the count
        // changes.
        if (!IsLogUpdateStart)
        {
            m_TradeNodeScroll.ClearCells();
        }
        m_TradeNodeScroll.totalCount = m_TradeNoteList.Count;

        if (!IsLogUpdateStart)
        {
            m_TradeNodeScroll.RefillCells();
        }
    }

    public void TradeNoteListDataUpdate()
    {
        // Public entry that reruns the enable-time choice, paging back through UpdateCheck while
        // rows are shown.
        checkSelectData();
    }

    public void TradeNoteDetailBtn(int itemIndex)
    {
        // itemIndex is a position in m_TradeNoteList.
        ClickTradeNoteDetailBtn(itemIndex);
    }

    private void ClickTradeNoteDetailBtn(int itemIndex)
    {
        setDetailWindowData(itemIndex);
    }

    void setDetailWindowData(int index)
    {
        SSimpleCashLog cashLog;
        if (!GetCashLogData(index, out cashLog))
        {
            return;
        }

        string cashChange;
        string goldChange;
        // Cash stays a long, while gold is parsed to a decimal by CoinConversion.
        long tempChashValue = cashLog.cashChangeValue;
        decimal tempGoldValue = CoinConversion.Parse(cashLog.goldChangeValue);

        #region 衡量金幣顯示都是以統一格式呈現 #,##0，並決定文字顏色
        // Negative amounts are wrapped in red rich text, positive ones in light blue, and zero is
        // left plain.
        if (tempChashValue < 0)
            cashChange = string.Format("<color=#FF2C2C>{0}</color>", CoinConversion.NumbToNoPointStr(tempChashValue));
        else if (tempChashValue > 0)
            cashChange = string.Format("<color=#00DEFF>{0}</color>", CoinConversion.NumbToNoPointStr(tempChashValue));
        else
            cashChange = CoinConversion.NumbToNoPointStr(tempChashValue);

        if (tempGoldValue < 0)
            goldChange = string.Format("<color=#FF2C2C>{0}</color>", CoinConversion.NumbToNoPointStr(tempGoldValue));
        else if (tempGoldValue > 0)
            goldChange = string.Format("<color=#00DEFF>{0}</color>", CoinConversion.NumbToNoPointStr(tempGoldValue));
        else
            goldChange = CoinConversion.NumbToNoPointStr(tempGoldValue);
        #endregion

        CashChangeWayType chgWay = (CashChangeWayType)cashLog.changeWay;
        int keyValue = 0;

        // The change type's string value is used as a string-table key when it parses as an
        // integer, e.g. "123" shows GetString(123); otherwise it is shown as it is. The resulting
        // gold balance uses NumbToStr, while the other amounts use NumbToNoPointStr.
        detailWindow.Open(
            TimerManager.instance.TransStringTimeTotal(cashLog.eventDate),      // date
            (int.TryParse(CommonFunc.GetStringValue(chgWay), out keyValue) ? StringTable_AMFConfig.instance.GetString(keyValue) : CommonFunc.GetStringValue(chgWay)),         // name
            cashChange,                                                         // cashChange
            CoinConversion.NumbToNoPointStr(cashLog.cashAfterChange),           // cashValue
            goldChange,                                                         // goldChange
            CoinConversion.NumbToStr(CoinConversion.Parse(cashLog.goldAfterChange)),           // goldValue
            cashLog.remark                                                      // note
        );
    }

    public bool GetCashLogData(int index, out SSimpleCashLog cashLog)
    {
        cashLog = null;
        // An index at or past the end gives false and a null log, and setDetailWindowData then
        // opens nothing.
        if (index >= m_TradeNoteList.Count)
        {
            return false;
        }

        cashLog = m_TradeNoteList[index];
        return true;
    }
}
