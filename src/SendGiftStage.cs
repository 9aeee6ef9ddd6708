/// <summary>
/// 轉贈禮金的Flow Stage 的顯示
/// </summary>
public enum SendGiftStage {
    /// <summary>
    /// 1. 建立(第一次轉贈-禮金扣除)
    /// </summary>
    FIRST_CREATE = 1,
    /// <summary>
    /// 2. 受贈人接受
    /// </summary>
    SECOND_ACCEPT = 2,
    /// <summary>
    /// 3. 轉贈人取回
    /// </summary>
    FINIAL_SEND = 3,
    /// <summary>
    /// 4. 受贈人取回
    /// </summary>
    FINAL_TAKEN = 4,
    /// <summary>
    /// 5. 轉贈人第一次取消
    /// </summary>
    FIRST_CANCEL = 5,
    /// <summary>
    /// 6. 受贈人拒收
    /// </summary>
    SECOND_REJECT = 6,
    /// <summary>
    /// 7. 轉贈人拒絕接受禮金
    /// </summary>
    SENDER_REJECT_TAKEN = 7,
    /// <summary>
    /// 8. 禮物超時退還(Scheduler執行的)
    /// </summary>
    TIME_OUT_ORDER_RETURN = 8,
    /// <summary>
    /// 9. 禮物超時關閉(Scheduler執行的)
    /// </summary>
    TIME_OUT_OREDER_TAKEN = 9,
    /// <summary>
    /// 10. GMTool 把單子 Disable 不讓 Sender 再繼續 Follow
    /// </summary>
    DISABLE_SEND_BY_GMTOOL = 10,
    /// <summary>
    /// 11. GMTool 把單子 Disable 不讓 Sender 再繼續 Follow 且多了錢退給Sender
    /// </summary>
    FORCE_SEND_GIFT_RETURN_BY_GMTOOL = 11,
    /// <summary>
    /// 12. 金流異常單由GM Tool直接退款後Disable。
    /// </summary>
    GMTOOL_RETURN_ORDER_TAKEN = 12,
}
