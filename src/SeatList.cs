/*
 * Lobby seat list for one game hall. Show binds a SeatListData, starts its broadcast listeners,
 * loads the first two server pages into a LoopScrollRect and requests the player's kept seats.
 * When scrolling ends, OnValueChangeEnd maps the horizontal position to a page and reloads that
 * pair of pages only when the page changes. seatHistoryIndex remembers which seat's SeatHistory
 * panel is open, so a page reload or a broadcast update can reopen it with fresh data. OnDisable
 * clears the Esc hot-key list and stops the listeners, and may drop the seat cache.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using StringTable_BRITEREXConfig = StringTable_AMFConfig;

public class SeatList : MonoBehaviour
{
    /// <summary>
    /// Seats per server page. SeatListData.SetSeats uses the same value to place each page in the
    /// seats array, so page math here and storage there agree only through this field.
    /// </summary>
    public static int seatCountOfPage = 30;
    #region Inspector List
    public LoopScrollRect loopScroll; // 滾動設定
    public RectTransform seatInfoMsgBox; // 顯示marquee目標
    public Text seatInfoMsg; // 顯示封鎖與維修marquee字樣.
    public SeatHistory seatHistory; // 座位資訊
    public KeepSeat keepSeat; // 保留座位顯示
    public GearsGameObject gearsKeep; // 可保訤的機台
    public GearsSprite gearsHall; // 廳別
    public GameObject jackpots; // DNA彩金
    public ExtraBonusSeatBanner bonusBanner;//額外紅利彩金

    public BonusDetail bonusDetail;
    [SerializeField]
    private SeatListGainRate gainRate;
    #endregion
    #region Fields
    public SeatListData seatListData { get; private set; } // 可在搜尋區提取資料的清單
    [HideInInspector]
    public int seatHistoryIndex = -1; // 有需要重整可提取資料的清單(seatListData)
    string lastGameName; // 記錄分類紀錄
    string lastGameType; // 記錄分類紀錄
    int lastGainRateID;
    /// <summary>
    /// These two are read only by OnValueChangeEnd, which resets both to false after every scroll
    /// end.
    /// </summary>
    bool isOpenTemp;
    bool openKeepTemp;
    IEnumerator CloseMaskOpenWait;
    /// <summary>
    /// -1 means no page is loaded yet, so the next ValueChange always sends a request.
    /// </summary>
    int currentPage = -1;
    #endregion

    /// <summary>
    /// Shows the list of seatListData for a hall (hall icon index, -1 for none); openKeep also opens the kept seats.
    /// </summary>
    public void Show(SeatListData seatListData, bool openKeep, int hall)
    {
        seatHistoryIndex = -1;
        gameObject.SetActive(true);
        seatHistory.gameObject.SetActive(false);
        // Any status box left from a previous hall is hidden before the new data is bound.
        CloseSeatInfo();
        SetHall(hall);
        SetSeatListData(seatListData);
        // The scroll rect gets this SeatList through its argument array.
        loopScroll.m_args = new object[] { this };
        // Page 0 matches the server pages 1 and 2 requested next, so a scroll end at the start
        // sends no second request.
        currentPage = 0;
        seatListData.UpdateSeat(1, 2, (machine, giriData, totalNum, totalW) =>
        {
            gainRate.Init(giriData, totalNum, totalW);
            // totalSeat was just updated by SetSeats inside UpdateSeat. Before the first reply it
            // is int.MaxValue, so the cell count is set only here.
            loopScroll.totalCount = seatListData.totalSeat;
            loopScroll.RefillCells();
        });
        SeatListData.GetMyKeepSeats((keeps) =>
        {
            // The kept seats are stored on the user before KeepUpdate reads them.
            User.instance.seatData.KeepSeatList = keeps;
            KeepUpdate(openKeep);
        });
    }

    public void OpenSeatHistory(int index)
    {
        // The assignment inside the indexer also records the index, so later page reloads and
        // broadcasts reopen the same seat.
        seatHistory.Open((ISeatInfoHistory)seatListData.seats[seatHistoryIndex = index]);
    }

    /// <summary>
    /// 開啟機台狀態顯示
    /// </summary>
    public void OpenSeatInfo(Transform trans, ISeatInfo seatInfo)
    {
        // The status box is moved under the given transform and centred on it.
        seatInfoMsgBox.SetParent(trans);
        seatInfoMsgBox.anchoredPosition = Vector2.zero;
        seatInfoMsgBox.gameObject.SetActive(true);
        // Stat 0 formats only the machine id; stat 1 and every other value also include the seated
        // player's nickname, each with its own string.
        switch (seatInfo.getStat())
        {
            case 0:
                seatInfoMsg.text = string.Format(StringTable_BRITEREXConfig.instance.GetString(50016), seatInfo.getMachineid());
                break;
            case 1:
                seatInfoMsg.text = string.Format(StringTable_BRITEREXConfig.instance.GetString(50018), seatInfo.getMachineid(), seatInfo.getNickname());
                break;
            default:
                seatInfoMsg.text = string.Format(StringTable_BRITEREXConfig.instance.GetString(50017), seatInfo.getMachineid(), seatInfo.getNickname());
                break;
        }
    }
    public void CloseSeatInfo()
    {
        seatInfoMsgBox.gameObject.SetActive(false);
    }
    /// <summary>
    /// 按照滾動條的狀態加載座位列表
    /// </summary>
    public void OnValueChangeEnd(Vector2 vector)
    {
        if (isOpenTemp)
        {
            ValueChange(vector, isOpenTemp, openKeepTemp);
        }
        else
        {
            ValueChange(vector);
        }
        // Both flags are cleared so a later plain scroll does not reopen the seat panel.
        isOpenTemp = openKeepTemp = false;
    }

    void ValueChange(Vector2 vector, bool isOpen = false, bool openKeep = false, bool forceRefresh = false)
    {
        
        float ValueX = vector.x; //獲取水平橫軸的數值
        // Maps the scroll position to a 0-based page. With 95 seats at 30 per page and x = 0.5:
        // (int)(65 * 0.5) = 32, and 32 / 30 = 1 in integer division, so pages 2 and 3 are
        // requested.
        int page = (int)((seatListData.totalSeat - seatCountOfPage) * ValueX) / seatCountOfPage;
        // With 95 seats, ceil(95/30) = 4. Any page of 3 or more is set to 4 - 1 - 1 = 2, so the
        // pair ends at the last server page (3 and 4).
        if (page >= Mathf.Ceil((float)seatListData.totalSeat / seatCountOfPage) - 1)
        {
            page = (int)(Mathf.Ceil((float)seatListData.totalSeat / seatCountOfPage) - 1) - 1;
        }
        // Fewer seats than one page can push the page below 0. With 20 seats the cap above gives
        // -1, which is raised to 0 here.
        if (page < 0)
        {
            page = 0;
        }
        // Nothing is sent while the page is unchanged, unless forceRefresh is set.
        if (currentPage == page && !forceRefresh)
        {
            return;
        }
        currentPage = page;
        // Server pages are 1-based and two are fetched at once, so 0-based page p loads pages p+1
        // and p+2.
        seatListData.UpdateSeat(page + 1, page + 2, (machine, giriData, totalNum, totalW) =>
        {
            gainRate.Init(giriData, totalNum, totalW);
            loopScroll.RefreshCells();
            // The panel is reopened only when the caller asked and a seat is tracked.
            if (isOpen && seatHistoryIndex >= 0)
            {
                seatHistory.Open((ISeatInfoHistory)seatListData.seats[seatHistoryIndex], openKeep);

            }
        });
        Debuger.LogWarning(page);
    }
    void SetHall(int hall)
    {
        // A negative hall hides the hall icon instead of picking an index.
        if (hall < 0)
        {
            gearsHall.gameObject.SetActive(false);
        }
        else
        {
            gearsHall.index = hall; //廳別
            gearsHall.gameObject.SetActive(true);
        }
    }
    void SetSeatListData(SeatListData seatListData)
    {
        this.seatListData = seatListData;
        // Resetting the page makes the next ValueChange reload even at the same position.
        currentPage = -1;
        seatListData.StartListen(() =>
        {
            loopScroll.RefreshCells();
            // A status or history broadcast refreshes the cells in place. If the seat panel is
            // visible, it is refilled from the seat at seatHistoryIndex.
            if (seatHistory.isActiveAndEnabled) seatHistory.Open((ISeatInfoHistory)seatListData.seats[seatHistoryIndex]);
        });
    }
    /// <summary>
    /// 流程控制：跳轉保留機台
    /// </summary>
    public void KeepUpdate(bool openKeep)
    {
        // The state resets to "no kept seat" and the kept-seat area is hidden first. Only matches
        // below turn them back on.
        gearsKeep.index = 1; // 沒有保留機台
        keepSeat.gameObject.SetActive(false); // 隱藏保留機台區
        foreach (var s in keepSeat.keeps) // 將下一層關閉
        {
            s.gameObject.SetActive(false);
        }
        if (User.instance.seatData.KeepSeatList != null)
        { // 可保留且有保留機台表中資訊
            for (int i = 0; i < User.instance.seatData.KeepSeatList.Count; i++)
            {
                // Only kept entries for this list's game and hall count. Entry i is shown in
                // keepSeat.keeps[i], so keeps needs at least as many slots as KeepSeatList has
                // entries.
                if (User.instance.seatData.KeepSeatList[i].game == seatListData.gameName)
                {
                    if (User.instance.seatData.KeepSeatList[i].halltype == seatListData.hall)
                    {
                        gearsKeep.index = 0; //有保留機台
                        keepSeat.gameObject.SetActive(true); //顯示保留機台區
                        keepSeat.keeps[i].Open(User.instance.seatData.KeepSeatList[i]); // 顯示機台資訊
                    }
                }
            }
        }
        if (!openKeep)
        {
            // Without openKeep the area stays hidden, but gearsKeep still shows whether a kept
            // seat exists.
            keepSeat.gameObject.SetActive(false); //隱藏保留機台區
        }
    }

    /// <summary>
    /// 流程控制：渲染時進入
    /// </summary>
    public void OnRenderSeatClick()
    {
        UIManager.instance.SetWaitingUIshow(true, 9000155);
        // With a null seat id, DoSeat takes machine and gain rate only from cached or kept entries
        // whose seat id is also null.
        seatListData.DoSeat(null,false);
    }

    public void OnDisable()
    {
        if (seatListData != null&& !GlobalManager.m_Is3DPreload)
        {
            // Dropping the cache makes the broadcast handlers return early and makes the next
            // SetSeats allocate a fresh array. The 3D preload flag keeps the cache.
            seatListData.seats = null;
        }
        // Clear empties the whole Esc list, not only this list's handlers.
        HotKeyManager.Escmanger.Clear();
        if (seatListData != null) seatListData.StopListen();
    }
    public void OpenBonusDetail()
    {
        bonusDetail.Open(bonusBanner.infoString);
    }

}
