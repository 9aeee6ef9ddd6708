/// <summary>
/// Classifies changes to an amount of money: every member in the first region has a positive value
/// and every member in the second region a negative one, so the sign separates adding from
/// deducting. Each member carries a StringValue string, a numeric code except on the four test
/// members. Most values are explicit and leave gaps, but a few follow their predecessor:
/// ADD_TEST_COMMAND = 2 and ADD_INVITE_CODE = 3 after ADD_TEST = 1, and ADD_GIFT_RETURN = 11 and
/// ADD_GIFT_TIME_OUT_RETURN = 12 after ADD_SEND_GIFT = 10. Inserting a member before them shifts
/// those implicit values.
/// </summary>
public enum DailyRevExpChangeWayType
{
	#region 加錢相關
	//增加測試
	[StringValue("增加測試")] ADD_TEST = 1,
    [StringValue("加錢測試命令")] ADD_TEST_COMMAND,

	/// <summary>
	/// 輸入邀請碼
	/// </summary>
	[StringValue("6010703")] ADD_INVITE_CODE,
	
	/// <summary>
	/// 財神幸運禮
	/// </summary>
	[StringValue("6010704")] ADD_SEND_GIFT = 10,
	[StringValue("6010705")] ADD_GIFT_RETURN,

	[StringValue("6010706")] ADD_GIFT_TIME_OUT_RETURN,

	/// <summary>
	/// 入金轉遊戲幣
	/// </summary>
	[StringValue("6010707")] ADD_BANK_GET_CASH = 20,
	[StringValue("6010708")] ADD_MONTHLY_FEE_DAILY_PAY = 21,
	[StringValue("6010709")] ADD_MONTHLY_FEE_FIRST_PAY = 22,
    [StringValue("6010710")] ADD_BANK_CHANGE_POINT_TO_GOLD = 23,
    /// <summary>
    /// 自動回收
    /// </summary>
	[StringValue("6010711")] ADD_GET_AUTO_RECOVER_LUCKY_COIN = 24,

	/// <summary>
	/// 紅包雨
	/// </summary>
	[StringValue("6010712")] ADD_USE_BONUS_PACK = 25,

	/// <summary>
	/// 連續登入獎勵
	/// </summary>
	[StringValue("6010713")] ADD_CONTINUE_REWARD = 26,

	/// <summary>
	/// 仟發回饋
	/// </summary>
	[StringValue("6010714")] ADD_REBATE_COIN = 28,
	/// <summary>
	/// 雞仔加彩金
	/// </summary>
	[StringValue("6010715")] ADD_ROBOT_ADD_TRIAL = 29,

	/// <summary>
	/// 幸鑌幣卡
	/// </summary>
	[StringValue("6010716")] ADD_USE_GOLDCOIN_CARD = 30,

	// 儲值换彩金 2016-06-30.
	[StringValue("60200641")] ADD_DEPOSIT_EXCHANGE = 31,

	[StringValue("60200642")] ADD_EXCHANGE_ACTIVITY = 32,

	/// <summary>
	/// 做紅包類型
	/// </summary>
	[StringValue("6010717")] ADD_SCORE_HONBO = 101,

	/// <summary>
	/// 增加自訂義紅包金額
	/// </summary>
	[StringValue("6010718")] ADD_SCORE_CUSTOMHONBO = 102,

	/// <summary>
	/// 增加最後一顆紅包金額
	/// </summary>
	[StringValue("6010719")] ADD_SCORE_LASTHONBOMONEY = 103,

	[StringValue("41307")] ADD_SCORE = 1000,
	[StringValue("6010720")] ADD_JPSCORE = 1001,
	[StringValue("6010721")] ADD_SCORE_COMMAND = 2002,
	#endregion

	#region 扣錢相關
	[StringValue("減少測試")] SUB_TEST = -1,
    [StringValue("扣錢測試命令")] SUB_TEST_COMMAND = -2,

	//財神幸運禮
	[StringValue("6010726")] SUB_SEND_GIFT = -10,

	//遊戲幣存入現金鍋
	[StringValue("6010722")] SUB_BANK_DEPOSIT = -20,

	//重置系統任務
	[StringValue("6010723")] SUB_RESET_MISSION = -31,

	[StringValue("60200170")] QUANOTRA_SHOP = -32,
    [StringValue("1308016")]  SUB_FROM_GMTOOL = -33,

    [StringValue("60200495")]  SUB_BY_CHANGE_FACE_PHOTO = -34,

	[StringValue("6010724")] SUB_SCORE_MAKEHONBO = -100,
	/// <summary>
	/// 投注
	/// </summary>
	[StringValue("21305")] SUB_BET = -1000,
	#endregion
}
