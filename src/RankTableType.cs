#region 2014 暫時使用 之後會移置後台管理後台管理 上線後會連(都可以重設) 

/// <summary>
/// 會跟室內表情與大小圖 在語系->領域列表
/// </summary>
public enum RankTableType
{
    /// <summary>
    /// Each member carries a distinct page-name string. Values start at 1, so a rank table value of
    /// 0 matches no member.
    /// </summary>
    [StringValue("TopRichPage")]
    TOP_RICHMAN_TABLE = 1,
    [StringValue("TopScorePage")]
    TOP_WIN_SCORE_TABLE = 2,
    [StringValue("TopJPPage")]
    TOP_JP_TABLE = 3,
    [StringValue("TopSingleScorePage")]
    TOP_ONE_GAME_SCORE_TABLE = 4,
    [StringValue("TopRedMoneyPage")]
    TOP_HONBO_SPONSOR = 5,
    [StringValue("TopMGDHContinuePage")]
    TOP_MGDH_CONTINUOUS_TABLE = 6,
    [StringValue("TopKowcComboPage")]
    TOP_KOWC_COMBO_TABLE = 7,
    [StringValue("TopBacrPage")]
    TOP_Bacr_Win_TABLE = 8,
	/// <summary>
	/// Numbering runs unbroken from 1 to 10, so a value outside that range names no rank table.
	/// </summary>
	[StringValue("TopPSDNPage")]
	TOP_PSDN_COMBO_TABLE = 9,
	[StringValue("TopZCJBPage")]
	TOP_ZCJB_COMBO_TABLE = 10,
}
#endregion
