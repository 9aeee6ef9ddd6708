/// <summary>
/// 【注意】
/// 此物件僅供公司內部研發使用
/// 所有的錯誤訊息說明，都要在sheet上打說明【exceptions_for_err.xlsx】
/// 匯出 messagerrorcode.txt 轉拋祥檔
/// </summary>

public enum MessageErrorCode
{
    /// <summary>
    /// 沒有定義的錯誤訊息
    /// </summary>
    [StringValue("9000001")]
    NULL = 0,
    /// <summary>
    /// 執行成功
    /// </summary>
    [StringValue("9000002")]
    SUCCESS,
    /// <summary>
    /// DB操作失敗
    /// </summary>
    [StringValue("9000003")]
    DB_OPERATION_FAIL,
    /// <summary>
    /// 找不到玩家的error
    /// </summary>
    [StringValue("9000004")]
    PLAYER_NOT_FOUND,
    /// <summary>
    /// 找不到資料
    /// </summary>
    [StringValue("9000005")]
    DATA_NOT_FOUND,
    /// <summary>
    /// 玩家等級不足
    /// </summary>
    [StringValue("11000")]
    PLAYER_LEVEL_NOT_ENOUGH,
    /// <summary>
    /// 沒有玩家的資料
    /// </summary>
    [StringValue("11001")]
    NO_PLAYER_DATA,
    /// <summary>
    /// 對換物品中對方no有你的data
    /// </summary>
    [StringValue("11002")]
    NO_TARGET_DATA,

    /// <summary>
    /// 无效的参数列
    /// </summary>
    [StringValue("9000006")]
    INVALID_PARAM,
    /// <summary>
    /// 對象玩家等级不足
    /// </summary>
    [StringValue("9000007")]
    TARGET_LEVEL_NOT_ENOUGH,
    /// <summary>
    /// 修改彩金池的數值錯誤
    /// </summary>
    [StringValue("9000008")]
    JACKPOT_MODIFY_ERR,
    /// <summary>
    /// 彩金中獎的中獎訊息儲存錯誤
    /// </summary>
    [StringValue("9000009")]
    JACKPOT_MSG_ERR,
    /// <summary>
    /// 彩金池沒找到
    /// </summary>
    [StringValue("9000010")]
    JACKPOT_NOT_FOUND,
    /// <summary>
    /// 顧客端發送的command中沒有orderId
    /// </summary>
    [StringValue("9000011")]
    NO_ORDER_ID,

    /// <summary>
    /// 玩家沒有足夠的金額
    /// </summary>
    [StringValue("11200")]
    MONEY_NOT_ENOUGH,
    /// <summary>
    /// 玩家沒有足夠的點數
    /// </summary>
    [StringValue("11201")]
    CASH_POINT_NOT_ENOUGH,
    /// <summary>
    /// 沒有account資料
    /// </summary>
    [StringValue("11202")]
    NO_ACCOUNT_DATA,
    /// <summary>
    /// 更新keepdata錯誤
    /// </summary>
    [StringValue("11210")]
    UPDATE_KEEPDATA_ERR,
    /// <summary>
    /// keepdata數量超過上限
    /// </summary>
    [StringValue("11211")]
    KEEPDATA_MAX,
    /// <summary>
    /// 有掉線keepdata
    /// </summary>
    [StringValue("11212")]
    HAVE_OFFLINEKEEPDATA,
    /// <summary>
    /// 已經keepseat，不可以重複keep
    /// </summary>
    [StringValue("11213")]
    ALREADY_KEEPSEAT,
    /// <summary>
    /// vip等級未達標
    /// </summary>
    [StringValue("11214")]
    VIP_NOENOUGH,
    /// <summary>
    /// 更新keepdatalog錯誤(add錯誤)
    /// </summary>
    [StringValue("11215")]
    ADD_KEEPDATA_LOG_ERR,
    /// <summary>
    /// 刪除keepdata失敗
    /// </summary>
    [StringValue("11334")]
    CANCEL_KEEPDATA_ERR,
    /// <summary>
    /// 玩家在開keep的時候被刪除了(玩家playerdata加入該keepdata硬幣時發現有NULL值)
    /// </summary>
    [StringValue("11335")]
    KEEPDATA_DISAPPEAR,

    /// <summary>
    /// 找不到區域
    /// </summary>
    [StringValue("9000012")]
    ZONE_NOT_FOUND,
    /// <summary>
    /// 找不到大廳
    /// </summary>
    [StringValue("9000013")]
    HALL_DATA_NOTFIND,
    /// <summary>
    /// 非已認證會員
    /// </summary>
    [StringValue("9000014")]
    NOT_VERIFIED_MEMBER,
    /// <summary>
    /// 洗點變點數選項不足
    /// </summary>
    [StringValue("9000015")]
    CANT_CHANGE_POINT_TO_GOLD = 29,
    /// <summary>
    /// 玩家身上遊戲的count大於所選遊戲的MaxBetLimit(廣播卡判斷)
    /// </summary>
    [StringValue("9000016")]
    INVALID_GAME_NAME,
    /// <summary>
    /// 碰碰樂遊戲類型不在範圍內
    /// </summary>
    [StringValue("9000017")]
    INVALID_HALL_TYPE,
    /// <summary>
    /// 全部座位已客滿無法進入遊戲
    /// </summary>
    [StringValue("9000018")]
    ALL_SEAT_FULL,
    /// <summary>
    /// 揪出有可能有人已經逃跑了，麻煩你請重新推薦殺鳥遊戲給我 :) - 座位上沒有玩家
    /// </summary>
    [StringValue("9000019")]
    SEAT_IS_EMPTY,
    /// <summary>
    /// 未完成註冊
    /// </summary>
    [StringValue("9000020")]
    NOT_REGISTERED,
    /// <summary>
    /// 需完成首儲
    /// </summary>
    [StringValue("9000021")]
    NEED_FIRST_STORE,
    /// <summary>
    /// 非已認證會員
    /// </summary>
    [StringValue("9000022")]
    NOT_VERIFIED,
    /// <summary>
    /// 非已認證會員且需完成首儲
    /// </summary>
    [StringValue("9000023")]
    NOT_VERIFIED_AND_NEED_FIRST_STORE,
    /// <summary>
    /// 等級需達50級
    /// </summary>
    [StringValue("9000024")]
    LEVEL_NEED_FIFTY,
    /// <summary>
    /// 找不到額度表
    /// </summary>
    [StringValue("9000025")]
    LIMIT_NOT_FOUND,
    /// <summary>
    /// 在「Bin」中找不到此物品[限制框]
    /// </summary>
    [StringValue("9000026")]
    ITEM_NOT_FOUND_FROM_BIN,
    /// <summary>
    /// 找不到您的物品[限制框]
    /// </summary>
    [StringValue("9000027")]
    ITEM_NOT_FOUND_FROM_PLAYER,
    /// <summary>
    /// 水晶不足
    /// </summary>
    [StringValue("9000028")]
    CRYSTAL_NOT_ENOUGH,
    /// <summary>
    /// 從 DB 載入物品資料失敗
    /// </summary>
    [StringValue("9000029")]
    LOAD_ITEM_DATA_FROM_DB_FAIL,
    /// <summary>
    /// 訂單已過期
    /// </summary>
    [StringValue("9000030")]
    ORDER_HAS_EXPIRED,
    /// <summary>
    /// 找不到訂單
    /// </summary>
    [StringValue("9000031")]
    ORDER_NOT_FOUND,
    /// <summary>
    /// 認證失敗
    /// </summary>
    [StringValue("9000032")]
    VERIFICATION_FAILED,
    /// <summary>
    /// SYSTEM IS BUSY, CLIENT SHOULD RECONNECT OR TRY AGAIN
    /// </summary>
    [StringValue("9000033")]
    GAME_SERVER_BUSY,
    /// <summary>
    /// GAME SERVER WILL CLOSE IN 5 MIN
    /// </summary>
    [StringValue("1100003")]
    GAME_SERVER_WAIT_TO_CLOSE,
    /// <summary>
    /// CLIENT DATA 解密失敗
    /// </summary>
    [StringValue("9000152")]
    DECRYPTION_FAILED,
    /// <summary>
    /// 下注倍率不符合大廳無效
    /// </summary>
    [StringValue("1901001")]
    INVALID_BET_MONEY = 50,
    /// <summary>
    /// 传过来的PlayerId無效
    /// </summary>
    INVALID_PLAYER_ID,


    // SLOT
    /// <summary>
    /// 您尚有上局未結算完畢的注單，請待結算後再進下一局
    /// </summary>
    SLOT_PLAYING_SPIN = 59,
    /// <summary>
    /// 體驗金不可投注-燈金卻選為體驗金(第三方 launch game 過期呼叫api參數 istestmoney = true)
    /// </summary>
    [StringValue("8000215")]
    CAN_NOT_USE_TRIAL_COIN_TO_BET,
    /// <summary>
    /// 二級驗證是正式會員金卻選燈金(ex:進遊戲電話沒填(istestmoney=false ),但投注卻選綠金)
    /// </summary>
    [StringValue("8000216")]
    CAN_NOT_USE_GOLD_COIN_TO_BET,
    /// <summary>
    /// 月費卡使用失敗
    /// </summary>
    [StringValue("8000217")]
    CANT_MONTHLY_FEE,
    /// <summary>
    /// 與WEB API連接發生問題，建議稍後再試一遍
    /// </summary>
    [StringValue("8000218")]
    WEB_RESPONSE_ERROR,
    /// <summary>
    /// 無法扣款
    /// </summary>
    [StringValue("8000219")]
    SLOT_DC_UPDATE_PLAYER_DATA_ERROR = 66,

    /// <summary>
    /// 重複入座
    /// </summary>
    [StringValue("重複入座")]
    SLOT_DOUBLE_DO_SEAT = 70,

    /// <summary>
    /// <![CDATA[ 
    /// Truffle前台使用
    /// 此Server已被各方Server統一封鎖，目前連線的Server是由 ServerOfAll 統一封鎖，而非 OauthServer 進行封鎖。
    /// ]]>
    /// </summary>
    [StringValue("60200261")]
    CLIENT_IP_IS_BLOCKED = 605,


    // Login
    /// <summary>
    /// 玩家更改名稱為空值。
    /// </summary>
    [StringValue("9000038")]
    LOGIN_NAME_VERIFY_CANNOT_BE_NULL = 10000,
    /// <summary>
    /// 玩家更改名稱自身名稱一致
    /// </summary>
    [StringValue("9000039")]
    LOGIN_NAME_VERIFY_SAME_AS_ORG_NAME = 10001,
    /// <summary>
    /// 名字開始/结尾有不正確的字元
    /// </summary>
    [StringValue("6003109")]
    LOGIN_NAME_VERIFY_CAN_NOT_START_OR_END_WITH_ILLEGAL_CHARACTER = 10002,
    /// <summary>
    /// 玩家所輸入的字數超過20字
    /// </summary>
    [StringValue("9000041")]
    LOGIN_NAME_VERIFY_MORE_THAN_NAME_LENGTH = 10003,
    /// <summary>
    /// 玩家更改名稱在資料庫已存在
    /// </summary>
    [StringValue("9000042")]
    LOGIN_NAME_VERIFY_CHARACTER_NAME_USED = 10004,
    /// <summary>
    /// 玩家更改名稱為不可再次更改
    /// </summary>
    [StringValue("9000043")]
    LOGIN_NAME_VERIFY_CANT_CHANGE_AGAIN = 10005,
    /// <summary>
    /// 從Web移過來的Zone資訊有誤
    /// </summary>
    [StringValue("9000044")]
    LOGIN_ZONE_VERIFY_INFO_ERROR = 10006,
    /// <summary>
    /// ZONE找不到對應的玩家資料
    /// </summary>
    [StringValue("9000045")]
    LOGIN_ZONE_PLAYER_DATA_NOT_FOUND = 10007,
    /// <summary>
    /// 玩家還在ZONE
    /// </summary>
    [StringValue("9000046")]
    LOGIN_ZONE_PLAYER_STILL_LOGIN_ZONE = 10008,
    /// <summary>
    /// proxygroup中为空
    /// </summary>
    [StringValue("9000047")]
    LOGIN_PROXY_GROUP_IS_EMPTY = 10009,
    /// <summary>
    /// 无效邀请码
    /// </summary>
    [StringValue("1205005")]
    LOGIN_INVITE_CODE_IS_LOCKED = 10010,
    /// <summary>
    /// 目前Player名在Login的PlayerCreate區域正在設定中
    /// </summary>
    LOGIN_PLAYER_NAME_IN_CURRENTSET = 10011,
    /// <summary>
    /// 玩家名稱已經在認證map中
    /// </summary>
    LOGIN_PLAYER_NAME_IN_VERIFYMAP = 10012,

    /// <summary>
    /// 可用余额不足
    /// </summary>
    [StringValue("11100")]
    SEND_GIFT_MONEY_NOT_ENOUGH = 20010,
    /// <summary>
    /// 尚未成為好友玩家
    /// </summary>
    [StringValue("11101")]
    SEND_GIFT_NOT_TRUE_FRIEND,
    /// <summary>
    /// 儲存新訂單時發生錯誤
    /// </summary>
    [StringValue("11102")]
    SEND_GIFT_SAVE_ERROR,
    /// <summary>
    /// 聜法訂單編號
    /// </summary>
    [StringValue("11103")]
    SEND_GIFT_ORDER_NULL,
    /// <summary>
    /// 答題訂單錯誤
    /// </summary>
    [StringValue("11104")]
    SEND_GIFT_ANSWER_ID_ERROR,
    /// <summary>
    /// 本關已有玩家答對
    /// </summary>
    [StringValue("11105")]
    SEND_GIFT_THIS_STAGE_FINISH,
    /// <summary>
    /// 已結束遊戲不可回答
    /// </summary>
    [StringValue("11106")]
    SEND_GIFT_IS_FINISH,
    /// <summary>
    /// 未知
    /// </summary>
    [StringValue("1312023")]
    SEND_GIFT_THIS_STAGE_ERROR,
    /// <summary>
    /// 道具數量不足以贈送禮物
    /// </summary>
    [StringValue("11108")]
    SEND_GIFT_ITEM_NOT_ENOUGH,
    /// <summary>
    /// 道具數量超出上限，無法贈送
    /// </summary>
    [StringValue("11109")]
    SEND_GIFT_ITEM_OVERFLOW,
    /// <summary>
    /// 個人資料尚未完善不可贈送禮物
    /// </summary>
    [StringValue("1312019")]
    SEND_GIFT_DISABLE,
    /// <summary>
    /// 贈送禮物時間為9:00~21:00
    /// </summary>
    [StringValue("1312023")]
    SEND_GIFT_OVER_TIME,
    /// <summary>
    /// 昵称错误
    /// </summary>
    SEND_GIFT_NICKNAME_ERROR,
    /// <summary>
    /// 禮物已被領取
    /// </summary>
    SEND_GIFT_TAKEN_ERROR,
    /// <summary>
    /// 對方設定不收到禮物
    /// </summary>
    [StringValue("1312025")]
    TARGET_PLAYER_IS_DISABLE_SEND_GIFT = 202022,
    /// <summary>
    /// 密碼不得小於8個字元
    /// </summary>
    [StringValue("11205")]
    PASSWORD_NUM_NOT_ENOUGH = 20040,
    /// <summary>
    /// 兩次密碼不相同
    /// </summary>
    [StringValue("11204")]
    REPASSWORD_NOT_SAME = 20041,
    /// <summary>
    /// 限英文字母與數字
    /// </summary>
    [StringValue("11205")]
    PASSWORD_NEED_EN_AND_NUMBER = 20042,
    /// <summary>
    /// 與原始密碼相同, 僅此次建立密碼時可使用原始密碼
    /// </summary>
    [StringValue("11206")]
    PASSWORD_ERROR = 20043,
    /// <summary>
    /// 目前未設定密碼。
    /// </summary>
    [StringValue("11207")]
    PASSWORD_CREATE_NOT_YET = 20044,
    /// <summary>
    /// 您已設定過取款密碼。原取款密碼將保存不會被砍掉
    /// </summary>
    [StringValue("11208")]
    PASSWORD_CREATE_ALREADY = 20045,
    /// <summary>
    /// 密碼儲存失敗。
    /// </summary>
    [StringValue("11209")]
    PASSWORD_SAVE_ERROR = 20046,
    /// <summary>
    /// 您沒有足夠的購物點。48小時內暫時不允許提領現金
    /// </summary>
    [StringValue("9000048")]
    NO_CASH_POINT = 20047,
    /// <summary>
    /// (目前不使用此邏輯) 総月費卡天數已經超過30天了
    /// </summary>
    [StringValue("11218")]
    MONTHLY_FEE_TOTAL_DAY_OVERFLOW = 20048,
    /// <summary>
    /// (目前不使用此邏輯) 初次兌換購物幣不足
    /// </summary>
    [StringValue("11216")]
    FIRST_CHANGE_CASH_NOT_ENOUGH = 20049,
    /// <summary>
    /// 输入已达6次锁定cd中
    /// </summary>
    [StringValue("9000049")]
    PASSWORD_ERROR_DISABLE_TIME = 20050,
    /// <summary>
    /// 取款密碼不正確
    /// </summary>
    [StringValue("11219")]
    CHANGE_PASSWORD_ERROR = 20051,
    /// <summary>
    /// 探索返点资料错误
    /// </summary>
    [StringValue("9000050")]
    REBATE_COIN_DATA_ERROR = 20052,
    /// <summary>
    /// 玩家没有设定要转换的钱包类型，或者不存在该钱包类型
    /// </summary>
    [StringValue("9000051")]
    COIN_TYPES_ERROR = 20070,

    /// <summary>
    /// 错误的邀请码后四码
    /// </summary>
    [StringValue("9000154")]
    INVALID_INVITE_CODE_NUM = 20080,
    /// <summary>
    /// 玩家不是代理
    /// </summary>
    [StringValue("1404001")]
    PLAYER_NOT_DISTRIBUTOR,
    /// <summary>
    /// 玩家不是副邀请码
    /// </summary>
    [StringValue("1404002")]
    PLAYER_NOT_SUB_DISTRIBUTOR,
    /// <summary>
    /// 目标玩家不是副邀请码
    /// </summary>
    [StringValue("1404003")]
    TARGET_NOT_SUB_DISTRIBUTOR,
    /// <summary>
    /// 玩家邀请码次数不足
    /// </summary>
    [StringValue("1404004")]
    INVITE_CODE_NOT_ENOUGH,
    /// <summary>
    ///修改邀请码设定的邀请码次数失败
    /// </summary>
    [StringValue("1404005")]
    MODIFY_SUB_DISTRIBUTOR_INVITE_CODE_NUM_ERROR,
    /// <summary>
    /// 修改邀请码设定的邀请码升级获得货币数量失败
    /// </summary>
    [StringValue("1404006")]
    MODIFY_LEVEL_UP_MONEY_COMM_ERROR,
    /// <summary>
    /// 修改邀请码升级过中段完成的次数奖金失败
    /// </summary>
    [StringValue("1404007")]
    MODIFY_DESIGNATED_LEVEL_MONEY_ERROR,
    /// <summary>
    /// 修改时玩家想更改的值和原本设定的是相同的
    /// </summary>
    [StringValue("1404008")]
    SAME_MODIFY_VALUE,
    /// <summary>
    /// 玩家现在不能对邀请码进行设定
    /// </summary>
    [StringValue("1404009")]
    CAN_NOT_MODIFY_SETTING_NOW,
    /// <summary>
    /// (客户端看不到此文字)玩家要修改对象玩家设定时，目标玩家需要通过验证且等级需50级以上
    /// </summary>
    [StringValue("1404010")]
    ARGET_PLAYER_NEED_VERIFY_AND_LEVEL_NEED_FIFTY_WHEN_MODIFY,
    /// <summary>
    /// 要修改的目标玩家剩余邀请码次数不足够
    /// </summary>
    TARGET_INVITE_CODE_NOT_ENOUGH_TO_SUBTRACT = 20091,

    // MONEY

    [StringValue("9000055")]
    CHANGE_MONEY_VALUE_DIFFERENT_WITH_DB = 30000,
    /// <summary>
    /// Each money failure gets its own text id, stepping by one alongside the value: 30000 maps to
    /// "9000055" and 30010 maps to "9000065". Renumbering one entry breaks that pairing for the
    /// rest of the block.
    /// </summary>
    [StringValue("9000056")]
    CHANGE_MONEY_RESULT_MORE_THEN_MAX_VALUE = 30001,
    /// <summary>
    /// Values in this block are set explicitly, so reordering the lines leaves each member's value
    /// unchanged.
    /// </summary>
    [StringValue("9000057")]
    CHANGE_MONEY_CHANGE_VALUE_CANT_BE_NEGATIVE = 30002,
    /// <summary>
    /// Zero and negative change amounts each have their own member (30007 and 30002), so the player
    /// sees a different text for each case.
    /// </summary>
    [StringValue("9000058")]
    CHANGE_MONEY_CURRENT_VALUE_NOT_ENOUGH = 30003,
    /// <summary>
    /// The coin type is a separate check from the amount, with its own text id, "9000059".
    /// </summary>
    [StringValue("9000059")]
    CHANGE_MONEY_INVALID_COIN_TYPE = 30004,
    [StringValue("9000060")]
    CHANGE_MONEY_COIN_ERROR = 30005,
    [StringValue("9000061")]
    CHANGE_MONEY_NO_COIN_LISTER = 30006,
    /// <summary>
    /// The zero-change member sits at 30007 even though the zero case comes up next to the negative
    /// one at 30002. Its value follows its position in the block, not the order of checks.
    /// </summary>
    [StringValue("9000062")]
    CHANGE_MONEY_CHANGE_VALUE_CANT_BE_ZERO = 30007,
    /// <summary>
    /// Values 30008 to 30010 are for game drops: an item id, a crystal count and an item count.
    /// Each has its own text id, so a drop failure can say which part was wrong.
    /// </summary>
    [StringValue("9000063")]
    CHANGE_MONEY_INVALID_GAME_DROP_ITEM_ID = 30008,
    [StringValue("9000064")]
    CHANGE_MONEY_INVALID_GAME_DROP_CRYSTAL_COUNT = 30009,
    [StringValue("9000065")]
    CHANGE_MONEY_INVALID_GAME_DROP_ITEM_COUNT = 30010,

    //FACE_MONEY_BACK_OFFER
    /// <summary>
    /// 金额不足，无法领奖
    /// </summary>
    QUANOTRA_MONEY_NOENOUGH = 310004,
    /// <summary>
    /// 正式会员才能报名
    /// </summary>
    QUANOTRA_NOT_FORMAL_MEMBER = 310005,
    /// <summary>
    /// 玩家至少需等购买步骤完成
    /// </summary>
    QUANOTRA_PLAYER_IS_BUYING,
    /// <summary>
    /// 玩家还在抽奖
    /// </summary>
    QUANOTRA_PLAYER_IS_DRAWING,
    /// <summary>
    /// 没有资格功能
    /// </summary>
    QUANOTRA_ERROR_VOCHER_ERROR,
    /// <summary>
    /// 岁数体验玩家只能抽首张卡
    /// </summary>
    QUANOTRA_ACTIVITY_ONLY_DRAW_FIRST_CARD,
    /// <summary>
    /// 抽卡完毕
    /// </summary>
    QUANOTRA_DRAW_FINISH,
    /// <summary>
    /// 抽卡次数错误
    /// </summary>
    QUANOTRA_DRAW_COUNT_ERROR,
    /// <summary>
    /// 玩家没资格奖
    /// </summary>
    QUANOTRA_VOCHER_NOT_ENOUGH,
    /// <summary>
    /// 玩家抽卡时，可能在领奖时，活动就被GM关闭了但是玩家不知道
    /// </summary>
    [StringValue("6010051")]
    QUANOTRA_NOT_ACTIVITY_TIME,
    /// <summary>
    /// 玩家抽卡状态不正确
    /// </summary>
    QUANOTRA_DRAW_STATUS_ERROR = 310016,

    // CHARACTER INFO process

    [StringValue("6010727")]
    CHARACTE_NO_DATE_TIME = 40001,
    /// <summary>
    /// Set explicitly to 40002, one above the member before it. The two character-info failures
    /// point to text ids from different ranges.
    /// </summary>
    [StringValue("9000067")]
    CHARACTE_NO_GAME_TYPE_INFO = 40002,

    // ITEM

    [StringValue("9000068")]
    CHANGE_ITEM_COUNT_DIFFERENT_WITH_DB = 50000,
    /// <summary>
    /// The item block copies the money block step for step: 50000 + k has the same meaning for item
    /// counts that 30000 + k has for money. A new member in one block should keep that offset in
    /// the other.
    /// </summary>
    [StringValue("9000069")]
    CHANGE_ITEM_RESULT_MORE_THEN_MAX_COUNT = 50001,
    /// <summary>
    /// Like 30002 for money, this member rejects a negative change count.
    /// </summary>
    [StringValue("9000070")]
    CHANGE_ITEM_CHANGE_COUNT_CANT_BE_NEGATIVE = 50002,
    /// <summary>
    /// Counterpart of 30003: the stored count is lower than the amount being taken.
    /// </summary>
    [StringValue("9000071")]
    CHANGE_ITEM_CURRENT_COUNT_NOT_ENOUGH = 50003,
    /// <summary>
    /// Counterpart of 30004, with item ids in place of coin types.
    /// </summary>
    [StringValue("9000072")]
    CHANGE_ITEM_INVALID_ITEM_ID = 50004,
    [StringValue("9000073")]
    CHANGE_ITEM_ITEM_ERROR = 50005,
    /// <summary>
    /// Counterpart of 30006, with "item lister" in place of "coin lister".
    /// </summary>
    [StringValue("9000074")]
    CHANGE_ITEM_NO_ITEM_LISTER = 50006,
    /// <summary>
    /// Counterpart of 30007: a change count of zero is rejected with its own text.
    /// </summary>
    [StringValue("9000075")]
    CHANGE_ITEM_CHANGE_COUNT_CANT_BE_ZERO = 50007,
    /// <summary>
    /// From 50008 on, the item block no longer mirrors money. These values cover serial numbers and
    /// the send-gift list.
    /// </summary>
    [StringValue("9000076")]
    CHANGE_ITEM_INVALID_ITEM_SN = 50008,
    /// <summary>
    /// Set to 50009. The serial number exists but is not in the send-gift list, which is a
    /// different case from 50008.
    /// </summary>
    [StringValue("9000077")]
    CHANGE_ITEM_SN_IS_NOT_EXIST_IN_SEND_GIFT_LIST = 50009,
    /// <summary>
    /// Set to 60001, outside both the 30000 and 50000 blocks, so it comes after 50009 without
    /// following on from it.
    /// </summary>
    [StringValue("9000078")]
    CHANGE_MONEY_ITEM_NO_DATA = 60001,

    /// <summary>
    /// 在「Bin」中找不到此物品[应用/禮物]
    /// </summary>
    [StringValue("9000079")]
    USE_ITEM_ITEM_NOT_FOUND_FROM_BIN = 70000,
    /// <summary>
    /// 找不到您的物品[應用/禮物]
    /// </summary>
    [StringValue("21704")]
    USE_ITEM_ITEM_NOT_FOUND_FROM_PLAYER = 70001,
    /// <summary>
    /// [应用/禮物][道具可使用数量不足]
    /// </summary>
    [StringValue("9000080")]
    USE_ITEM_INVALID_USE_COUNT = 70002,
    /// <summary>
    /// [应用/禮物][U]消耗品預檢查失敗[EN]Failed to pre-check consumables
    /// </summary>
    [StringValue("9000081")]
    USE_ITEM_CONSUME_ITEM_PRE_CHECK_FAIL = 70003,
    /// <summary>
    /// [应用/禮物][對象ID不正確]该道具需要指定玩家角色名[EN]Player name required
    /// </summary>
    [StringValue("9000082")]
    USE_ITEM_NEED_TARGET = 70004,
    /// <summary>
    /// [应用/禮物][U]找不到線上的目標玩家[EN]Can't find target online player
    /// </summary>
    [StringValue("21703")]
    USE_ITEM_TARGET_IS_NOT_ONLINE = 70005,
    /// <summary>
    /// [应用/禮物][道具类型与使用道具要求类型不符合]只有公告卡才可以使用
    /// </summary>
    [StringValue("9000083")]
    USE_ITEM_ITEM_IS_NOT_BROADCAST_CARD = 70006,
    /// <summary>
    /// [应用/禮物][无广播讯息]广播道具的广播內容是空的
    /// </summary>
    [StringValue("9000084")]
    USE_ITEM_BROADCAST_MESSAGE_IS_EMPTY = 70007,
    /// <summary>
    /// [U][EN]卡包爆發倍率未達需求
    /// </summary>
    [StringValue("6003108")]
    ITEM_CAN_NOT_OPEN_BONUS_PACK_NOW = 70017,
    /// <summary>
    /// [U][EN]禮包開啟時未達到應用時間
    /// </summary>
    [StringValue("6003107")]
    ITEM_NOT_OPEN_PLEASE_WAIT = 70019,
    /// <summary>
    /// [U][EN]等級未達需求
    /// </summary>
    [StringValue("6003101")]
    ITEM_USE_LEVEL_NOT_ENOUGH = 70020,
    /// <summary>
    /// [U][EN]Vip等級未達需求
    /// </summary>
    [StringValue("6003102")]
    ITEM_USE_VIP_LEVEL_NOT_ENOUGH = 70021,
    /// <summary>
    /// [U][EN]押注額需求與應用的卡片強化值等級不同
    /// </summary>
    [StringValue("押注額與卡片等級不相同")]
    ITEM_BET_COUNT_DIFFERENT_WITH_REFINE_LEVEVL = 70022,
    /// <summary>
    /// 目前封印卡不能批量使用(由於應用禮物是一次報一個名字，因資料量過大，戰鬥中是無法批量使用封印卡)
    /// </summary>
    ITEM_CAN_NOT_BATCH_CHANGE_GOLD_COIN_CARD_NOW = 70024,
    /// <summary>
    /// 玩家於同時使用兩張相同目標道具【儲值滿額送】
    /// </summary>
    ITEM_CANT_DOUBLE_USE_CARD = 70025,
    /// <summary>
    /// WEB使用
    /// 密码错误
    /// </summary>
    [StringValue("9000085")]
    ACCOUNT_FAILURE_PASSWORD_ERROR = 80001,
    /// <summary>
    /// WEB使用
    /// 账号错误
    /// </summary>
    [StringValue("9000086")]
    ACCOUNT_FAILURE_ACCOUNT_ERROR,
    /// <summary>
    /// WEB使用
    /// 帐号被其他登入踢出
    /// 允許單一登入機制開啟，應被第二人踢出的警告框
    /// </summary>
    [StringValue("9000087")]
    ACCOUNT_KICK_BEFORE_LOGIN,
    /// <summary>
    /// WEB使用
    /// 允許單一登入機制開啟，將先登入的玩家踢出的警告框。
    /// </summary>
    [StringValue("9000088")]
    ACCOUNT_KICK_BY_OTHER_LOGIN,
    /// <summary>
    /// 请填写角色名称
    /// </summary>
    [StringValue("9000089")]
    ACCOUNT_CHARACTER_NAME_CANNOT_BE_NULL = 80011,
    /// <summary>
    /// 名称已被使用，请重新选择
    /// </summary>
    [StringValue("9000090")]
    ACCOUNT_CHARACTER_NAME_USED,
    /// <summary>
    /// 名称已被使用，请重新选择
    /// </summary>
    [StringValue("9000091")]
    ACCOUNT_CHARACTER_NAME_BAN = 80013,
    /// <summary>
    /// 此帐号没有任何游戏角色，请重新选择
    /// </summary>
    [StringValue("9000092")]
    ACCOUNT_CHARACTER_NOT_EXIST = 80014,
    /// <summary>
    /// 系统随机赋予角色名失败，请重试一次，或向游戏提出反应，由专人帮您解决
    /// </summary>
    [StringValue("9000093")]
    ACCOUNT_S_RANDOM_NAMED_FAIL = 80015,
    /// <summary>
    /// 名称长度仅可20个英文字段、数字，或10个中文字元
    /// </summary>
    [StringValue("9000094")]
    ACCOUNT_S_MORE_THAN_NAME_LENGTH = 80016,
    /// <summary>
    /// 名字开始/结尾有不正确的字元
    /// </summary>
    [StringValue("9000095")]
    ACCOUNT_S_CAN_NOT_START_OR_END_WITH_ILLEGAL_CHARACTER = 80017,
    /// <summary>
    /// 密码错误，游戏角色刪除失败，请重新选择
    /// </summary>
    [StringValue("9000096")]
    ACCOUNT_DELETE_ROLE_PASSWORD_ERROR = 80018,
    /// <summary>
    /// 此市帐号/密码已被列入黑名单
    /// </summary>
    [StringValue("9000097")]
    ACCOUNT_FAILURE_BLACK_LIST_ERROR = 80019,
    /// <summary>
    /// 接续前个玩家还未登出完毕
    /// </summary>
    [StringValue("9000098")]
    ACCOUNT_FAILURE_PREVIOUS_PLAYER_NOT_LOGOUT = 80020,
    /// <summary>
    /// 该帐户已经使用过一次推荐码了
    /// </summary>
    [StringValue("9000099")]
    ACCOUNT_INVITE_CODE_CANT_USE_SECOND_INVITE_CODE_IN_SAME_ACCOUNT = 80021,
    /// <summary>
    /// 邀请码不存在
    /// </summary>
    [StringValue("9000100")]
    ACCOUNT_INVITE_CODE_NOT_EXIST = 80022,
    /// <summary>
    /// 不能使用自己的玩家邀请码
    /// </summary>
    [StringValue("9000101")]
    ACCOUNT_INVITE_CODE_CANT_USE_SELF_ACCOUNT_PLAYER_CODE = 80023,
    /// <summary>
    /// 只有新玩家能使用邀请码
    /// </summary>
    [StringValue("9000102")]
    ACCOUNT_INVITE_CODE_ONLY_FIRST_PLAYER_CAN_USE_INVITE_CODE = 80024,
    /// <summary>
    /// 网管不能使用该功能
    /// </summary>
    [StringValue("9000103")]
    ACCOUNT_INVITE_CODE_CANT_GET_CODE_TYPE = 80025,
    /// <summary>
    /// 该帐户的玩家已经达到创新人物的上限
    /// </summary>
    [StringValue("9000104")]
    ACCOUNT_CHARACTER_COUNT_REACH_MAX = 80026,
    /// <summary>
    /// 該帳號已超過最大可登入角色數，暫時無法在此登入
    /// </summary>
    [StringValue("9000105")]
    ACCOUNT_SESSION_COUNT_REACH_MAX = 80027,
    /// <summary>
    /// 邀请码已过期
    /// </summary>
    [StringValue("9000106")]
    ACCOUNT_INVITE_CODE_OUT_OF_DATE = 80028,
    /// <summary>
    /// 使用邀请码必须先绑定手机号
    /// </summary>
    [StringValue("9000151")]
    ACCOUNT_INVITE_CODE_MUST_HAVE_BIND_PHONE_NUMBER = 80029,
    /// <summary>
    /// 邀请码已被过用
    /// </summary>
    [StringValue("9000153")]
    ACCOUNT_INVITE_CODE_HAD_BEEN_USED = 80030,
    /// <summary>
    /// 未绑定第三方不给用邀请码，出去就不能创角色
    /// </summary>
    [StringValue("9000156")]
    ACCOUNT_CAN_NOT_CREATE_CHARACTER_WITH_TRAIL_ACCOUNT = 80031,

    /// <summary>
    /// 目标玩家账号不为代理账号
    /// </summary>
    [StringValue("9000160")]
    ACCOUNT_INVITE_CODE_OWNER_NOT_DISTRIBUTOR = 80032,
    /// <summary>
    ///此邀请码使用次数已达上限
    /// </summary>
    [StringValue("9000161")]
    ACCOUNT_INVITE_CODE_USE_LIMIT_IS_REACHED = 80033,
    /// <summary>
    /// 邀請碼無效
    /// </summary>
    ACCOUNT_INVITE_CODE_IS_INVALID = 80034,

    /// <summary>
    /// 「其他」类型错误，游戏将在 2 秒后直接关掉客户端
    /// </summary>
    [StringValue("9000107")]
    ACCOUNT_OTHER_ERROR = 80100,

    /// <summary>
    /// 此玩家目前無法領取燈金
    /// </summary>
    [StringValue("9000108")]
    LUCKY_COIN_NO_COIN_CAN_GET = 90001,

    /// <summary>
    /// 該會館已存在
    /// </summary>
    [StringValue("9000109")]
    HONBO_BUILDEXISTS = 100000,
    /// <summary>
    /// 玩家账户所持有的金额 小于 箵金会馆的投资金额
    /// </summary>
    [StringValue("11200")]
    HONBO_MONEY_ERROR = 100001,
    /// <summary>
    /// 聊天室不存在
    /// </summary>
    [StringValue("9000110")]
    HONBO_CHATGROUP_NOEXISTS = 100002,
    /// <summary>
    /// 该玩家没有权限
    /// </summary>
    [StringValue("9000111")]
    HONBO_ID_ERROR = 100003,
    /// <summary>
    /// 请求的权限查询发生问题
    /// </summary>
    [StringValue("9000112")]
    HONBO_VERIFY_ERROR = 100004,
    /// <summary>
    /// 无从"DB data/ Honbo / drawdata.xml"中找到合规的可能奖项
    /// </summary>
    [StringValue("9000113")]
    HONBO_DRAW_ERROR = 100005,
    /// <summary>
    /// 已过期的会馆
    /// </summary>
    [StringValue("9000114")]
    HONBO_EXPIRE_ERROR = 100006,
    /// <summary>
    /// 该会馆未开放
    /// </summary>
    [StringValue("9000115")]
    HONBO_NOACTIVE_ERROR = 100007,
    /// <summary>
    /// 会馆获益逾期
    /// </summary>
    [StringValue("9000116")]
    HONBO_ACTIVE_EXPIRE = 100008,
    /// <summary>
    /// 已经领过次月会馆红利
    /// </summary>
    [StringValue("11026")]
    HONBO_DOUBLE_DRAW = 100009,
    /// <summary>
    /// 玩家账户并无销售阶段性红利的权限
    /// </summary>
    [StringValue("9000117")]
    HONBO_BUILD_AUTH_ERROR = 100010,
    /// <summary>
    /// 您已领过会馆周红利
    /// </summary>
    [StringValue("11027")]
    HONBO_DOUBLE_DRAW_ERROR = 100011,
    /// <summary>
    /// 更新会馆资料的货币数量失败
    /// </summary>
    [StringValue("9000118")]
    HONBO_BUILD_UPDATEMONEY_ERROR = 100012,
    /// <summary>
    /// 需要输入投资会馆的取款密码
    /// </summary>
    [StringValue("9000119")]
    HONBO_BANKPWD_ISEMPTY = 100013,
    /// <summary>
    /// 取款密码错误，请重新输入
    /// </summary>
    [StringValue("11028")]
    HONBO_BANKPWD_ERROR = 100014,
    /// <summary>
    /// 投资金额与资质不符
    /// </summary>
    [StringValue("9000124")]
    HONBO_NO_CONFORM = 100015,
    /// <summary>
    /// 欲进行登入的会馆并不存在
    /// </summary>
    [StringValue("9000120")]
    HONBO_NOT_EXISTS = 100016,
    /// <summary>
    /// 个人会馆频道已达到上限
    /// </summary>
    [StringValue("11029")]
    HONOB_CUSTOM_CHANNEL_MAX = 100017,
    /// <summary>
    /// 个人会馆未激活
    /// </summary>
    [StringValue("9000121")]
    HONBO_CUSTOM_HONBONOACTIVE = 100018,
    /// <summary>
    /// 不符合投入的最低规定
    /// </summary>
    [StringValue("11030")]
    HONOB_CUSTOM_LV_ERROR = 100019,

    /// <summary>
    /// web 过期
    /// </summary>
    WEB_API_REQUEST_EXPIRED = 110001,
    /// <summary>
    /// web 验证错误
    /// </summary>
    WEB_API_SIGN_ERROR,
    /// <summary>
    /// web 該玩家還在線上
    /// </summary>
    WEB_PLAYER_STILL_ONLINE = 1100013,
    /// <summary>
    /// web 該帳號無角色
    /// </summary>
    WEB_ACCOUNT_NO_PLAYER = 110004,
    /// <summary>
    /// web 所有角色已使用
    /// </summary>
    WEB_ALL_PLAYER_USED = 110005,
    /// <summary>
    /// web 該角色尚未好友屬性
    /// </summary>
    WEB_PLAYER_NO_FRIEND = 110006,
    /// <summary>
    /// web 離線SPIN失敗
    /// </summary>
    WEB_PLAYER_IS_OFFLINE_SPIN = 110007,
    /// <summary>
    /// web 验证码在资料库中不存在或已过期
    /// </summary>
    WEB_FORGOTTEN_PASSWORD_VERIFYCODE_EXPIRE_OR_NONEXISTENCE = 110008,
    /// <summary>
    /// web 验证码错误
    /// </summary>
    WEB_FORGOTTEN_PASSWORD_VERIFYCODE_MATCH_FAILED = 110009,

    /// <summary>
    /// 工会排行榜1800前未开启
    /// </summary>
    RANK_TABLE_NOT_OPEN = 120001,
    /// <summary>
    /// 工会1800后没有排行榜信息
    /// </summary>
    [StringValue("60200305")]
    RANK_NO_RANK_DATA = 120002,

    ///////////////////
    /// Mission ///
    ///////////////////
    /// <summary>
    /// 找不到玩家的任务列
    /// </summary>
    [StringValue("8000200")]
    NO_MISSION_REWARD_DATA = 130001,
    /// <summary>
    /// 未達任務目標
    /// </summary>
    [StringValue("8000201")]
    NOT_REACH_MISSION_GOAL,
    /// <summary>
    /// 已沒有可領取的任務獎勵次數
    /// </summary>
    [StringValue("8000202")]
    NO_AVAILABLE_REWARD_TIMES,
    /// <summary>
    /// 任務領獎Item加入記錄檔失敗
    /// </summary>
    [StringValue("8000203")]
    ADD_MISSION_REWARD_FAIL,

    /// <summary>
    /// (一日任务の系统中断)玩家按重设按钮时，玩家可重设值恰好是0，因此直接返回，并且告知玩家达时间内不得重设
    /// </summary>
    [StringValue("6010105")]
    MISSION_RESET_FAIL = 130005,
    /// <summary>
    /// (一日任务の系统中断)玩家重设成功，但是扣钱失败
    /// </summary>
    [StringValue("6010106")]
    MISSION_RESET_SUB_MONEY_FAIL,
    /// <summary>
    /// (一日任务の系统中断)鎰玩家按下重设按钮且扣款成功，但又按了第二次的重设(弱网路)
    /// </summary>
    [StringValue("6010107")]
    MISSION_RESET_DOUBLE_CHECK_FAIL,
    /// <summary>
    /// (一日任务の系统中断)玩家达重设时间还不得重设
    /// </summary>
    [StringValue("6010104")]
    MISSION_RESET_IN_LIMIT_TIME,

    /// <summary>
    /// 发生未知错误(客户端不会显示此错误 MessageErrorCode 只是用来方便产生替换文字)
    /// </summary>
    FACE_PHOTO_UNKNOWN_ERROR = 150000,
    /// <summary>
    /// 功能配套表不存在(客户端不会显示此错误 MessageErrorCode 只是用来方便产生替换文字)
    /// </summary>
    FACE_PHOTO_SETTING_NOT_FOUND,
    /// <summary>
    /// 输入的内容不符合功能需求(客户端不会显示此错误 MessageErrorCode 只是用来方便产生替换文字)
    /// </summary>
    FACE_PHOTO_SERVICE_DENY,
    /// <summary>
    /// 金额不足(客户端不会显示此错误 MessageErrorCode 只是用来方便产生替换文字)
    /// </summary>
    FACE_PHOTO_MONEY_NOT_ENOUGH,
    /// <summary>
    /// 从 DB 扣钱失败(客户端不会显示此错误 MessageErrorCode 只是用来方便产生替换文字)
    /// </summary>
    FACE_PHOTO_SUB_MONEY_FAIL,
    /// <summary>
    /// 要加入的频道不存在
    /// </summary>
    [StringValue("11003")]
    CHANNEL_NOT_EXIST = 160001,
    /// <summary>
    /// 个人频道满人
    /// </summary>
    [StringValue("11004")]
    CREATE_OWN_CHANNEL_IS_FULL,
    /// <summary>
    /// 已经存在个人频道
    /// </summary>
    [StringValue("11005")]
    CREATE_OWN_CHANNEL_ALREADY,
    /// <summary>
    /// 频道命名不对
    /// </summary>
    [StringValue("11006")]
    CHANNEL_NAME_ERROR,
    /// <summary>
    /// 频道名超过长度
    /// </summary>
    [StringValue("11007")]
    CHANNEL_NAME_LENGTH_OVERFLOW,
    /// <summary>
    /// 频道密码超过长度
    /// </summary>
    [StringValue("11008")]
    CHANNEL_PASSWORD_LENGTH_OVERFLOW,
    /// <summary>
    /// 频道密码不对
    /// </summary>
    [StringValue("11009")]
    CHANNEL_PASSWORD_ERROR,
    /// <summary>
    /// 频道发送错误
    /// </summary>
    [StringValue("11010")]
    CHANNEL_SEND_ERROR,
    /// <summary>
    /// 自己的频道关闭了，应该是删人时出现的错误
    /// </summary>
    [StringValue("11011")]
    OWN_CHANNEL_CLOSE,
    /// <summary>
    /// 频道满人
    /// </summary>
    [StringValue("11012")]
    CHANNEL_MEMBER_IS_FULL,
    /// <summary>
    /// 密聊对象不在线
    /// </summary>
    [StringValue("11013")]
    PRIVATE_CHAT_NO_LISTENER,
    /// <summary>
    /// 密聊对象在被封印状态停
    /// </summary>
    [StringValue("11014")]
    LISTENER_LEVEL_NOT_ENOUGH,
    /// <summary>
    /// 自己的俱乐部满人了，无法对人线发送邀请
    /// </summary>
    [StringValue("11015")]
    FRIEND_LIST_IS_FULL,
    /// <summary>
    /// Gets 160014 because it is counted on from CHANNEL_NOT_EXIST = 160001. It uses text id
    /// "11015", the same id as FRIEND_LIST_IS_FULL just above, so both members show the same text.
    /// </summary>
    [StringValue("11015")]
    IGNORE_LIST_IS_FULL,
    /// <summary>
    /// Value 160015. Every implicit member from here up to IS_IGNORE_CONT_ADD is one above the one
    /// before it, ending at 160021, just below the explicit IS_SILENT = 160022. A member added or
    /// removed in this run moves all the following values and can collide with IS_SILENT.
    /// </summary>
    [StringValue("11017")]
    NO_FRIEND,
    /// <summary>
    /// Value 160016, with text id "11018".
    /// </summary>
    [StringValue("11018")]
    NO_IGNORE,
    /// <summary>
    /// Value 160017. Text ids in this run go up one at a time from "11017" to "11021".
    /// </summary>
    [StringValue("11019")]
    ALREADY_HAVE,
    /// <summary>
    /// Value 160018.
    /// </summary>
    [StringValue("11020")]
    NO_SOCIAL_DATA,
    /// <summary>
    /// Value 160019. SOCIAL_TARGET_NOT_SELF after it becomes 160020.
    /// </summary>
    [StringValue("11021")]
    CREATE_OWN_CHANNEL_SAME_NAME,
    /// <summary>
    /// 1. 邀请对象目标是自己
    /// 2. 邀请玩家的ID不存在 
    /// </summary>
    [StringValue("11022")]
    SOCIAL_TARGET_NOT_SELF,
    /// <summary>
    /// 加入屏蔽的列表时，该名称已经在屏蔽列表中
    /// </summary>
    [StringValue("11023")]
    IS_IGNORE_CONT_ADD,
    /// <summary>
    /// (語音插話需要的錯誤訊息)該使用者在直播間被靜音狀態
    /// </summary>
    [StringValue("30123")]
    IS_SILENT = 160022,
    /// <summary>
    /// (用敌视心理辱骂使用者是不礼貌的(WEB目前不支持此错误讯息)
    /// </summary>
    [StringValue("9000122")]
    INDECENT_WORDS,
    /// <summary>
    /// 邀请对象不存在或不在线(和新增好友对象不在线有区分)
    /// </summary>
    [StringValue("9000123")]
    INVITE_TARGET_NOT_EXIST,
    /// <summary>
    /// (web目前不支持此错误讯息)无公会所有者
    /// </summary>
    [StringValue("9000124")]
    NOT_GROUP_OWNER,
    /// <summary>
    /// 个人已加入公会
    /// </summary>
    [StringValue("9000125")]
    ALREADY_JOIN_GROUP,
    /// <summary>
    /// 个人构建公会超过上限
    /// </summary>
    [StringValue("11024")]
    CREATE_OWN_GROUP_OVERFLOW,
    /// <summary>
    /// 公会人数超过上限
    /// </summary>
    [StringValue("9000126")]
    GROUP_MEMBER_OVERFLOW,
    /// <summary>
    /// 1. 玩家未被邀请加入公会，却按接受和拒绝。
    /// </summary>
    NOT_INVITATION,

    /// <summary>
    /// GAME
    /// 呼叫SEAT_ID不存在
    /// </summary>
    [StringValue("11300")]
    SEAT_NOT_EXIST = 17001,
    /// <summary>
    /// 大厅id不存在
    /// </summary>
    [StringValue("11301")]
    HALL_NOT_EXIST,
    /// <summary>
    /// 进已经有人的座位
    /// </summary>
    [StringValue("11302")]
    SEAT_HAS_PEOPLE,
    /// <summary>
    /// 在发呆
    /// </summary>
    [StringValue("11303")]
    SEAT_HAS_KEEP,
    /// <summary>
    /// 在未悬赏的状态要求结算
    /// </summary>
    [StringValue("11304")]
    SEAT_HAS_TROUBLE,
    /// <summary>
    /// 钱太多
    /// </summary>
    [StringValue("11305")]
    HALL_MONEY_LIMIT,
    /// <summary>
    /// 座位在使用
    /// </summary>
    [StringValue("11306")]
    SEAT_NOW_USED,
    /// <summary>
    /// 玩家不能进座位的条件
    /// </summary>
    [StringValue("11307")]
    SEAT_CHECK_FAILED,
    /// <summary>
    /// 拿出版本不符
    /// </summary>
    [StringValue("11308")]
    GAME_GET_SEATDATA_FAILED,
    /// <summary>
    /// 座位id是属于这台game server
    /// </summary>
    [StringValue("11309")]
    GAME_NOT_YOURBUSINESS,
    /// <summary>
    /// 找不到座位
    /// </summary>
    [StringValue("11310")]
    HALL_SEAT_NOT_FOUND,
    /// <summary>
    /// 修改座位的动作失败
    /// </summary>
    [StringValue("11311")]
    HALL_SEAT_UPDATE_FAILED,
    /// <summary>
    /// 要求的押分太高
    /// </summary>
    [StringValue("11312")]
    GAME_MAX_BET_ERROR,
    /// <summary>
    /// 当前战斗阶段错误
    /// </summary>
    [StringValue("11313")]
    GAME_STAT_ERROR,
    /// <summary>
    /// 没legacy
    /// </summary>
    [StringValue("11314")]
    GAME_NOT_HAVEMERGE,
    /// <summary>
    /// 送错东西给player server
    /// </summary>
    [StringValue("11315")]
    GAME_INPUT_ERROR,
    /// <summary>
    /// 该合牌组合不存在
    /// </summary>
    [StringValue("11316")]
    GAME_MERGE_NOT_FOUND,
    /// <summary>
    /// 呼叫要动用武器，却没武器
    /// </summary>
    [StringValue("11317")]
    GAME_NOT_HAVEGUN,
    /// <summary>
    /// 观海龙DropData中ItemID种类太多
    /// </summary>
    [StringValue("11318")]
    GAME_DROP_DATA_ERR,
    /// <summary>
    /// 购买框不足、金额不足
    /// </summary>
    [StringValue("11319")]
    GAME_CANNOT_DO_IT,
    /// <summary>
    /// 弃哪一张，却出了没花出去的烟火
    /// </summary>
    [StringValue("11320")]
    GAME_MGDH_CANNOTHU,
    /// <summary>
    /// 这边自己玩家钱太多了
    /// </summary>
    [StringValue("11321")]
    HALL_YOU_TOO_RICH,
    /// <summary>
    /// 把钱存回机器钱不够
    /// </summary>
    [StringValue("11322")]
    HALL_NO_HAVE_MONEY,
    /// <summary>
    /// Value 17024, counted on from SEAT_NOT_EXIST = 17001. Text ids in this block follow the same
    /// count: 17001 pairs with "11300", so 17024 pairs with "11323".
    /// </summary>
    [StringValue("11323")]
    GAME_SAVE_MONEY,
    /// <summary>
    /// Value 17025, text id "11324". The implicit run goes on to SEAT_USER_EXISTS at 17044, well
    /// below HALLOWEEN_HALL_TYPE_ERROR = 18001.
    /// </summary>
    [StringValue("11324")]
    GAME_MACHINE_SAVE_DATA,
    /// <summary>
    /// 通常是这边金额太多了
    /// </summary>
    [StringValue("11325")]
    GAME_NOT_YOU_SEAT,
    /// <summary>
    /// 想听牌，其实没听
    /// </summary>
    [StringValue("11326")]
    GAME_NOT_TINGPAI,
    /// <summary>
    /// 红中麻将无法胡牌
    /// </summary>
    [StringValue("11327")]
    GAME_CANNOT_HUPAI,
    /// <summary>
    /// PK应该要赢，但却被送应该要输的群组
    /// </summary>
    [StringValue("11328")]
    GAME_PK_ISLOSE,
    /// <summary>
    /// 武器未准备好，却呼叫发射
    /// </summary>
    [StringValue("11329")]
    GAME_ONLY_GUN,
    /// <summary>
    /// 空枪
    /// </summary>
    [StringValue("11330")]
    GAME_ALREADY_TING,
    /// <summary>
    /// Value 17032, text id "11331". After GAME_PAI_NOT_FIND at 17033 the text ids skip "11334" and
    /// "11335", which belong to CANCEL_KEEPDATA_ERR and KEEPDATA_DISAPPEAR.
    /// HALL_OFFLINEKEEP_UPDATE_ERROR (17035) therefore uses "11336".
    /// </summary>
    [StringValue("11331")]
    GAME_INDEX_OUT,
    /// <summary>
    /// 找得牌，但却出了没有的麻将
    /// </summary>
    [StringValue("11332")]
    GAME_PAI_NOT_FIND,
    /// <summary>
    /// 这台与Game Server本身的的类型没有对上
    /// </summary>
    [StringValue("11333")]
    HALL_TYPE_ERROR,
    /// <summary>
    /// 掉线存回玩家身上的钱失败
    /// </summary>
    [StringValue("11336")]
    HALL_OFFLINEKEEP_UPDATE_ERROR,
    /// <summary>
    /// 聚宝盆最大投注额不对
    /// </summary>
    [StringValue("11337")]
    GAME_BET_MONEY_ERROR,
    /// <summary>
    /// 资料内容跟目前机台的投注额不合
    /// </summary>
    [StringValue("9000127")]
    GAME_ERROR_UNKNOW,
    /// <summary>
    /// (百貨館硬幣模式專用錯誤-轉換新台幣)玩家在發呆
    /// </summary>
    [StringValue("60200178")]
    SEAT_HAS_VERIFY,
    /// <summary>
    /// 玩家在发呆
    /// </summary>
    [StringValue("6010060")]
    SEAT_IS_FULL,
    /// <summary>
    /// 记录检查资料没找到
    /// </summary>
    SEAT_VERIFY_NOTFIND,
    /// <summary>
    /// 没找到每日统计
    /// </summary>
    SEAT_HISTORY_NOTFIND,
    /// <summary>
    /// 不是坐下玩家在启动游戏
    /// </summary>
    SEAT_NOTHAS_POWER,
    /// <summary>
    /// 坐下之前的验证没通过 (double enter Seat)
    /// </summary>
    [StringValue("6000030")]
    SEAT_VERIFY_ERROR,
    /// <summary>
    /// Last member of the 17001 run, with the value 17044. Unlike most of its neighbours it has no
    /// StringValue attribute.
    /// </summary>
    SEAT_USER_EXISTS,

    /// <summary>
    /// 不同类型的大厅 进入走马灯游戏
    /// </summary>
    [StringValue("11400")]
    HALLOWEEN_HALL_TYPE_ERROR = 18001,
    /// <summary>
    /// 当前位置有人，该玩家无法进入
    /// </summary>
    [StringValue("11401")]
    HALLOWEEN_SEAT_HAS_USER,
    /// <summary>
    /// 玩家已经进入了大厅/走马灯
    /// </summary>
    [StringValue("11402")]
    HALLOWEEN_DOUBLE_SEAT,
    /// <summary>
    /// 玩家不在任何座位上
    /// </summary>
    [StringValue("11403")]
    HALLOWEEN_NOT_FIND_SEAT,
    /// <summary>
    /// 玩家座位与会话认证ID不符合
    /// </summary>
    [StringValue("11404")]
    HALLOWEEN_SEAT_AUTH_ERROR,
    /// <summary>
    /// 没有进入游戏验证
    /// </summary>
    [StringValue("11405")]
    HALLOWEEN_VERIFY_NOT_FOUND,
    /// <summary>
    /// 进入游戏，玩家ID更新座位数据失败
    /// </summary>
    [StringValue("11406")]
    HALLOWEEN_DOSEAT_DBERROR,
    /// <summary>
    /// 玩家退出大厅或走马灯，Database更新玩家客户端与服务端座位id一致性错误
    /// </summary>
    [StringValue("11407")]
    HALLOWEEN_DOSEAT_RDBERROR,
    /// <summary>
    /// 当前玩家已经坐在同一个位置
    /// </summary>
    [StringValue("11408")]
    HALLOWEEN_ALREADY_THISSEAT,
    /// <summary>
    /// 走马灯没有取到玩家
    /// </summary>
    [StringValue("11409")]
    HALLOWEEN_NOT_FIND_PLAYER = 180010,
    /// <summary>
    /// 走马灯确认玩家离开不是正确的座位
    /// </summary>
    [StringValue("11410")]
    HALLOWEEN_SEAT_CANUSE,
    /// <summary>
    /// 去大厅能取到玩家座位ID异常
    /// </summary>
    [StringValue("11411")]
    HALLOWEEN_NOT_FIND_USERSEAT,
    /// <summary>
    /// (大厅服务器)(MODE_ONLY_NEWCARD) 卡比兽：BOSS_BATTLE玩家在走马灯时登出，会导致DB数据错误
    /// </summary>
    [StringValue("11412")]
    HALLOWEEN_MODIFY_DB_ERROR,
    /// <summary>
    /// (大厅服务器)(MODE_ONLY_NEWCARD) 玩家在Halloween游戏变更soul时，发现玩家没钱
    /// </summary>
    [StringValue("11413")]
    HALLOWEEN_MONEY_NOENOUGH,
    /// <summary>
    /// (大厅服务器)(REQ_HALLOWEEN_STAUTS )
    /// </summary>
    [StringValue("11414")]
    HALLOWEEN_NOTHIS_PLAYER_DATA,
    /// <summary>
    /// 走马灯游戏从spining状态到waiting状态的时候钱不够结算奖励，该信息要求玩家再花钱去spin一下
    /// </summary>
    [StringValue("11415")]
    HALLOWEEN_PLAYING_SPIN,
    /// <summary>
    /// (押分为三金币的玩家进入三金币玩法时没通过WEB验证需要等待WEB验证成功后发送此信息)
    /// </summary>
    [StringValue("11416")]
    HALLOWEEN_WAIT_VERIFY,
    /// <summary>
    /// (幽灵急速SPIN)SPIN的次数超出可兑换的次数
    /// </summary>
    [StringValue("11417")]
    HALLOWEEN_SPINCOUNT_ERROR,

    /// <summary>
    /// 投注金額不合法
    /// </summary>
    [StringValue("11417")]
    SGJS_PLAYER_BET_COUNT_INVALID = 190000,
    /// <summary>
    /// 投注倍数不符合老虎机玩法
    /// </summary>
    [StringValue("9000128")]
    SGJS_PLAYER_BET_LINE_INVALID,
    /// <summary>
    /// 老虎机现在状态无法执行SPIN游戏
    /// </summary>
    [StringValue("9000129")]
    SGJS_CURRENT_GAME_STATUS_CANT_SPIN,
    /// <summary>
    /// 玩家进入老虎机时资料库竟然没有这个机台的资料
    /// </summary>
    [StringValue("9000130")]
    SGJS_MACHINE_DATA_NOT_FOUND_ON_ZONE,
    /// <summary>
    /// 玩家要求坐下的老虎机ID不存在
    /// </summary>
    [StringValue("9000131")]
    SGJS_SEAT_NOT_EXIST,
    /// <summary>
    /// 进座位的老虎机ID已被占用
    /// </summary>
    [StringValue("9000132")]
    SGJS_SEAT_IS_NOT_EMPTY,
    /// <summary>
    /// 玩家短时间重复要求坐下的老虎机ID
    /// </summary>
    [StringValue("9000133")]
    SGJS_DUPLICATE_ENTER_SEAT_REQUEST,
    /// <summary>
    /// 占位确认身份认证错误找不到
    /// </summary>
    [StringValue("9000134")]
    SGJS_NOT_EXIST_IN_SECOND_VERIFY_LIST,
    /// <summary>
    /// (老虎机的大厅ID应该只有 1, 2, 3, 4)
    /// </summary>
    [StringValue("9000135")]
    SGJS_INVALID_HALL_ID,
    /// <summary>
    /// (老虎机的座位ID大小范围只有 1, 2, 3, 4)
    /// </summary>
    [StringValue("9000136")]
    SGJS_INVALID_SEAT_ID,
    /// <summary>
    /// 从Truffle或JP来的dataType=0或2的玩家ID错误
    /// </summary>
    [StringValue("9000137")]
    SGJS_INVALID_PLAYER_ID,
    /// <summary>
    /// 老虎机忙碌中 
    /// </summary>
    [StringValue("9000138")]
    SGJS_SEAT_BUSY,
    /// <summary>
    /// 玩家短时间重复进入
    /// </summary>
    [StringValue("9000139")]
    SGJS_PLAYER_ALREADY_IN_MACHINE,
    /// <summary>
    /// 玩家短时间重复要求坐下的老虎机ID
    /// </summary>
    [StringValue("9000140")]
    SGJS_PLAYER_ALREADY_IN_SEAT,
    /// <summary>
    /// (Game_Already_Begin()为true时该错误,联机用尚无传)
    /// </summary>
    [StringValue("9000141")]
    SGJS_MACHINE_BUSY,
    /// <summary>
    /// (当玩家发呆时,但还没被收走前不能SPIN机台)
    /// </summary>
    [StringValue("9000143")]
    SGJS_SEAT_IS_NOT_PLAYING,
    /// <summary>
    /// 呼叫玩家端发呆的数量超过上限 Server端是以Data/Macainfo/Keepdata.xml的GameLimitSetting，Player端是以会员等级表定义的发呆数量
    /// </summary>
    [StringValue("11211")]
    SGJS_KEEP_SEAT_COUNT_REACH_MAX,
    /// <summary>
    /// (玩家在发呆，可是没发呆成功)
    /// </summary>
    [StringValue("9000144")]
    SGJS_SEAT_ARE_KEEP,
    /// <summary>
    /// (玩家在发呆，可是没发呆成功)
    /// </summary>
    [StringValue("9000145")]
    SGJS_SEAT_IS_NOT_KEEP,
    /// <summary>
    /// 玩家短时间重复要求离开座位的老虎机ID
    /// </summary>
    [StringValue("9000146")]
    SGJS_DUPLICATE_LEAVE_SEAT_REQUEST,
    /// <summary>
    /// (小玩家玩太快) 如果玩家在Player Server运作中的PL被转移的话有可能有两隻PL都世界Call 二级验证
    /// </summary>
    [StringValue("9000147")]
    SGJS_SPIN_TOO_FAST,
    /// <summary>
    /// 玩家坐下后找不到此玩家资料
    /// </summary>
    [StringValue("9000155")]
    SGJS_ENTER_SEAT_SECOND_VERIFY_FAIL = 190031,
    /// <summary>
    /// 孤台清退
    /// </summary>
    SGJS_DUPLICATE_CLEAR_SEAT_REQUEST = 190030,

    /// <summary>
    /// (點數灰卡專用錯誤-轉換新台幣)道具無法強化
    /// </summary>
    [StringValue("9000148")]
    ITEM_REFINE_ITEM_CAN_NOT_REFINE = 200001,
    /// <summary>
    /// (截至舊版還在使用)道具強化剩餘時間不足
    /// </summary>
    [StringValue("9000149")]
    ITEM_REFINE_REFINE_TIME_EXPIRE,
    /// <summary>
    /// (點數灰卡專用錯誤-轉換新台幣)道具已達最大強化等級
    /// </summary>
    [StringValue("9000150")]
    ITEM_REFINE_REACH_MAX_LEVEL,

    /// <summary>
    /// 依現有邏輯尚未可領取連續儲值獎勵
    /// </summary>
    [StringValue("8000210")]
    CANT_GET_CONTINUE_REWARD_NOW = 64,
    /// <summary>
    /// 使用的道具在設定檔中是無法使用的
    /// </summary>
    [StringValue("8000160")]
    CANT_USE_ITEM_NOW = 65,

    /// <summary>
    /// 此禮物背包中的道具已被強化再去檢查使用权
    /// </summary>
    [StringValue("8000179")]
    SEND_GIFT_ITEM_NOT_REFINE = 202023,

    /// <summary>
    /// 道具不是遊戲卡
    /// </summary>
    [StringValue("8000158")]
    ITEM_NOT_GAME_CARD = 70008,
    /// <summary>
    /// (應用道具時，道具id必須與使用遊戲為同一種遊戲類型)
    /// </summary>
    [StringValue("8000158")]
    ITEM_NOT_USE_IN_THIS_GAME = 70009,
    /// <summary>
    /// (使用道具_檢驗強化等級使用失敗時)
    /// ITEM_REFINE_LEVEL_TOO_LOW(道具強化等級不足以使用) 
    /// (限制卡到期前，如果強化等級小於要求的限制，則顯示此訊息)
    /// CARD_BET_INVALID(當限制卡達限制時，如果要用該道具，顯示此訊息)
    /// </summary>
    [StringValue("8000157")]
    ITEM_NEED_REFINE = 70010,
    /// <summary>
    /// (试用玩家问题登录账号来使用需要实体卡的道具导致DB资料会出问题)
    /// </summary>
    [StringValue("8000180")]
    TRAIL_PLAYER_CAN_NOT_USE_ITEM = 70011,
    /// <summary>
    /// (投注额超出卡片限制)
    /// </summary>
    [StringValue("8000211")]
    CAN_NOT_GET_ITEM_FROM_ACCOUNT_ITEM_LIST_NOW = 70012,
    /// <summary>
    /// (投注額超出卡片限制、投注額未超出但卡片已強化過，按強化可回到原來的卡片，將卡片限制提昇)
    /// </summary>
    [StringValue("8000182")]
    BET_COUNT_MORE_THEN_ITEM_REFINE_LEVEL_BET_COUNT = 70013,
    /// <summary>
    /// 道具时间到期
    /// </summary>
    [StringValue("8000189")]
    ITEM_TIME_EXPIRE = 70014,
    /// <summary>
    /// 道具已过期
    /// 進入遊戲使用道具時,找不到道具(從 ItemProcess出來)
    /// </summary>
    [StringValue("8000211")]
    ITEM_NOT_FOUND_FROM_ACCOUNT_ITEM_LIST = 70015,
    /// <summary>
    /// 卡包(7777道具)中的最後一道具已開啟
    /// </summary>
    [StringValue("8000183")]
    ITEM_BONUS_PACK_CONTENT_NULL = 70016,
    /// <summary>
    ///此道具禁止贈送
    /// </summary>
    [StringValue("6010053")]
    ITEM_CAN_NOT_TRADE = 70023,

    // 儲值 process
    // --------------------

    /// <summary>
    /// 呼叫的儲值函式中回傳為失敗
    /// </summary>
    [StringValue("9000052")]
    DEPOSIT_FAIL = 210001,
    /// <summary>
    /// (即日起至8/12抓交換註冊會員，約1300名玩家，相關錯誤可能會跳此訊息)
    /// 通用儲值上限 LIMIT_DEPOSIT 使用會跳此訊息 - 首儲ID 儲值上限
    /// </summary>
    [StringValue("1301035")]
    STORE_MONEY_OUT_OF_LIMIT = 210002,
    /// <summary>
    /// 找不到儲值ID  (儲值時，儲值ID不存在)
    /// </summary>
    [StringValue("9000054")]
    PURCHASE_ID_NOT_FOUND = 210003,
    /// <summary>
    /// LOGIN_CAN_DEPOSIT(通用儲值上限 LIMIT_DEPOSIT xml設定)
    /// </summary>
    [StringValue("60200260")]
    ACCOUNT_CAN_NOT_DEPOSIT = 210004,
    /// <summary>
    /// 點數灰卡專用錯誤
    /// </summary>
    [StringValue("1301051")]
    DEPOSIT_EXCHANGE_BONUS_NOT_AVAILABLE = 210005,
    /// <summary>
    /// 點數灰卡專用錯誤
    /// </summary>
    [StringValue("1301051")]
    DEPOSIT_EXCHANGE_DENY = 210006,
    /// <summary>
    /// Set explicitly to 210007, one after DEPOSIT_EXCHANGE_DENY, so the deposit block stays in
    /// order whatever sits between its members.
    /// </summary>
    [StringValue("60200603")]
    EXCHANGE_ACTIVITY_NOT_AVAILABLE = 210007,
    /// <summary>
    /// 客戶端傳來值和資料庫的發呆不符
    /// FRUIT第二級驗證可能發生此錯誤[客戶端傳來值和資料庫的發呆不符,也需要傳客戶端去reset整個戰鬥流程]
    /// </summary>
    [StringValue("8000143")]
    FRUIT_SEATID_VERIFY_EXISTS = 220001,
    /// <summary>
    /// Uses the text id of SEAT_HAS_PEOPLE ("11302"), so the fruit game shows the same text as the
    /// general seat code.
    /// </summary>
    [StringValue("11302")]
    FRUIT_HAS_PEOPLE = 220002,
    /// <summary>
    /// Uses "11303", the text id of SEAT_HAS_KEEP.
    /// </summary>
    [StringValue("11303")]
    FRUIT_HAS_KEEP = 220003,
    /// <summary>
    /// Uses "9000133", the text id of SGJS_DUPLICATE_ENTER_SEAT_REQUEST, so a repeated enter
    /// request shows the slot-machine text.
    /// </summary>
    [StringValue("9000133")]
    FRUIT_HAS_DOUBLE = 220004,
    /// <summary>
    /// Fruit-only text ids start here and go up one at a time: "8000147" to "8000152" for 220005 to
    /// 220010.
    /// </summary>
    [StringValue("8000147")]
    FRUIT_SEATAUTH_FAILD = 220005,
    [StringValue("8000148")]
    FRUIT_DELKEEP_FAILD = 220006,
    [StringValue("8000149")]
    FRUIT_VERIFY_NOTFIND = 220007,
    [StringValue("8000150")]
    FRUIT_VERIFY_ERROR = 220008,
    [StringValue("8000151")]
    FRUIT_SPIN_DATANOTFIND = 220009,
    /// <summary>
    /// The bet-limit member comes at suffix 009 here, as it does in the per-game blocks that
    /// follow.
    /// </summary>
    [StringValue("8000152")]
    FRUIT_SPIN_BETLIMIT = 220010,
    /// <summary>
    /// Uses "11413", the same text id as HALLOWEEN_MONEY_NOENOUGH and the per-game MONEY_NOENOUGH
    /// members that have one.
    /// </summary>
    [StringValue("11413")]
    FRUIT_MONEY_NOENOUGH = 220011,

    /// <summary>
    /// 无法解除发呆
    /// </summary>
    KOWC_DELKEEP_FAILD = 230006,
    /// <summary>
    /// 无法解析server端发呆的资料从自己的global中
    /// </summary>
    KOWC_LIST_DATANOTFIND = 230007,
    /// <summary>
    /// 无法解析spindata.xml的资料从自己的global中
    /// </summary>
    KOWC_SPIN_DATANOTFIND = 230008,
    /// <summary>
    /// 当前分数超出的机台的最大限制或是小于最低限制
    /// </summary>
    KOWC_SPIN_BETLIMIT = 230009,
    /// <summary>
    /// 没钱可以砸去get gift
    /// </summary>
    [StringValue("11413")]
    KOWC_MONEY_NOENOUGH = 230010,


    /// <summary>
    /// BACR第二級驗證可能發生此錯誤(客戶端傳來下注的類型不再BACR範圍內)
    /// </summary>
    BACR_INVALID_BET_TYPE = 240001,
    /// <summary>
    /// BACR第二級驗證可能發生此錯誤(資料庫查到此玩家的下注類型已存在 client端異常)
    /// </summary>
    BACR_CANT_DUPLICATE_BET = 240002,
    /// <summary>
    /// BACR第二級驗證可能發生此錯誤(歐戰報牌前客戶端不能下注，若要下注要送出need_block)
    /// </summary>
    BACR_WAIT_BLOCK_CANT_BET_NOW = 240003,
    /// <summary>
    /// BACR第二級驗證可能發生此錯誤(client在未收到INIT_READY前送投注封包)
    /// </summary>
    BACR_NOT_BET_STEP = 240004,
    /// <summary>
    /// BACR第二級驗證可能發生此錯誤(傳送投注的時刻，client端資料庫正在投注，典型的資料不同步類型)
    /// </summary>
    BACR_DUPLICATE_BET_TYPE = 240005,
    /// <summary>
    /// BACR第二級驗證可能發生此錯誤(強制請求進桌的玩家不在最初的入桌玩家名單中)
    /// </summary>
    BACR_PLAYER_NOT_IN_SPECIFY_TABLE = 240006,
    /// <summary>
    /// BACR第二級驗證可能發生此錯誤(玩家爭取進桌的在資料庫找不到對應的桌號資料)
    /// </summary>
    BACR_PLAYER_NOT_IN_TABLE = 240007,
    /// <summary>
    /// BACR第二級驗證可能發生此錯誤(投注額小於規範最低門檻)
    /// </summary>
    [StringValue("7006015")]
    BACR_BET_VALUE_LESS_THAN_ONE_PART_LOW_LIMIT = 240008,
    /// <summary>
    /// BACR第二級驗證可能發生此錯誤(投注額大於規範最高門檻)
    /// </summary>
    [StringValue("7006016")]
    BACR_BET_VALUE_GREAT_THAN_HIGH_LIMIT = 240009,
    /// <summary>
    /// BACR第二級驗證可能發生此錯誤(等級不足無法押注)
    /// </summary>
    [StringValue("11000")]
    BACR_BET_LEVEL_NOT_ENOUGH = 240010,
    /// <summary>
    /// BACR第二級驗證可能發生此錯誤(為非認證玩家，請先連結手機或FB再進行押注)
    /// </summary>
    [StringValue("9000022")]
    BACR_BET_NOT_VERIFY_MEMBER = 240011,
    /// <summary>
    /// BACR第二級驗證可能發生此錯誤(需要設定取款密碼才能進行押注)
    /// </summary>
    [StringValue("9000119")]
    BACR_BET_NO_BANK_PASSWORD = 240012,
    /// <summary>
    /// (BACR上線時不會用到此訊息 僅做內部測試使用)
    /// </summary>
    [StringValue("7006013")]
    BACR_DISABLE_SEND_GIFT_CAN_NOT_ENTER = 240021,
    /// <summary>
    /// (BACR上線時不會用到此訊息 僅做內部測試使用)
    /// 該功能暫時尚未上線，故先中止遊戲，直到您收到公告為止
    /// </summary>
    [StringValue("錯誤的入桌要求")]
    BACR_PLAYER_IS_NOT_IN_WHITE_LIST = 240022,
    /// <summary>
    /// BARC勝負判定進入特例(沒有此玩家相關資料整合證明)
    /// </summary>
    BARC_NO_QUALIFIC = 240020,


    /// <summary>
    /// 客戶端傳來值和資料庫的發呆不符
    /// </summary>
    LNSN_DELKEEP_FAILD = 250006,
    /// <summary>
    /// 感歎號
    /// </summary>
    LNSN_LIST_DATANOTFIND = 250007,
    /// <summary>
    /// 同上
    /// </summary>
    LNSN_SPIN_DATANOTFIND = 250008,
    /// <summary>
    /// 同上
    /// </summary>
    LNSN_SPIN_BETLIMIT = 250009,
    /// <summary>
    /// 同上
    /// </summary>
    [StringValue("11413")]
    LNSN_MONEY_NOENOUGH = 250010,

    /// <summary>
    /// 客戶端傳來值和資料庫的發呆不符
    /// </summary>
    ZCJB_DELKEEP_FAILD = 260006,
    /// <summary>
    /// 感歎號
    /// </summary>
    ZCJB_LIST_DATANOTFIND = 260007,
    /// <summary>
    /// 同上
    /// </summary>
    ZCJB_SPIN_DATANOTFIND = 260008,
    /// <summary>
    /// 同上
    /// </summary>
    ZCJB_SPIN_BETLIMIT = 260009,
    /// <summary>
    /// 同上
    /// </summary>
    [StringValue("11413")]
    ZCJB_MONEY_NOENOUGH = 260010,

    /// <summary>
    /// 客戶端傳來值和資料庫的發呆不符
    /// </summary>
    YZWZ_DELKEEP_FAILD = 270006,
    /// <summary>
    /// 感歎號
    /// </summary>
    YZWZ_LIST_DATANOTFIND = 270007,
    /// <summary>
    /// 同上
    /// </summary>
    YZWZ_SPIN_DATANOTFIND = 270008,
    /// <summary>
    /// 同上
    /// </summary>
    YZWZ_SPIN_BETLIMIT = 270009,
    /// <summary>
    /// 同上
    /// </summary>
    [StringValue("11413")]
    YZWZ_MONEY_NOENOUGH = 270010,

    /// <summary>
    /// 客戶端傳來值和資料庫的發呆不符
    /// </summary>
    MAGIC_DELKEEP_FAILD = 280006,
    /// <summary>
    /// 感歎號
    /// </summary>
    MAGIC_LIST_DATANOTFIND = 280007,
    /// <summary>
    /// 同上
    /// </summary>
    MAGIC_SPIN_DATANOTFIND = 280008,
    /// <summary>
    /// 同上
    /// </summary>
    MAGIC_SPIN_BETLIMIT = 280009,
    /// <summary>
    /// 同上
    /// </summary>
    [StringValue("11413")]
    MAGIC_MONEY_NOENOUGH = 280010,

    /// <summary>
    /// 客戶端傳來值和資料庫的發呆不符
    /// </summary>
    BALL_DELKEEP_FAILD = 290006,
    /// <summary>
    /// 感歎號
    /// </summary>
    BALL_LIST_DATANOTFIND = 290007,
    /// <summary>
    /// 同上
    /// </summary>
    BALL_SPIN_DATANOTFIND = 290008,
    /// <summary>
    /// 同上
    /// </summary>
    BALL_SPIN_BETLIMIT = 290009,
    /// <summary>
    /// 同上
    /// </summary>
    [StringValue("11413")]
    BALL_MONEY_NOENOUGH = 290010,

    /// <summary>
    /// 客戶端傳來值和資料庫的發呆不符
    /// </summary>
    FARM_DELKEEP_FAILD = 300006,
    /// <summary>
    /// 感歎號
    /// </summary>
    FARM_LIST_DATANOTFIND = 300007,
    /// <summary>
    /// 同上
    /// </summary>
    FARM_SPIN_DATANOTFIND = 300008,
    /// <summary>
    /// 同上
    /// </summary>
    FARM_SPIN_BETLIMIT = 300009,
    /// <summary>
    /// 同上
    /// </summary>
    FARM_MONEY_NOENOUGH = 300010,
    /// <summary>
    /// The farm block adds suffixes 011 to 014 after the shared 006 to 010 set. These bonus-game
    /// and free-spin members have no StringValue attribute.
    /// </summary>
    FARM_NO_BONUS_GAME_LEFT = 300011,
    /// <summary>
    /// Value 300012. A bonus symbol sent by the client that does not match is reported apart from
    /// running out of bonus games (300011).
    /// </summary>
    FARM_WRONG_BONUS_SYMBOL = 300012,
    /// <summary>
    /// Value 300013, for an order id that does not match during a free spin.
    /// </summary>
    FARM_WRONG_ORDER_ID_FOR_FREE_SPIN = 300013,
    /// <summary>
    /// Value 300014, for requests that arrive in the wrong order.
    /// </summary>
    FARM_WRONG_REQUEST_ORDER = 300014,

    /// <summary>
    /// 客戶端傳來值和資料庫的發呆不符
    /// </summary>
    BOXING_DELKEEP_FAILD = 320006,
    /// <summary>
    /// 感歎號
    /// </summary>
    BOXING_LIST_DATANOTFIND = 320007,
    /// <summary>
    /// 同上
    /// </summary>
    BOXING_SPIN_DATANOTFIND = 320008,
    /// <summary>
    /// 同上
    /// </summary>
    BOXING_SPIN_BETLIMIT = 320009,
    /// <summary>
    /// 同上
    /// </summary>
    BOXING_MONEY_NOENOUGH = 320010,

    /// <summary>
    /// Each game gets its own block of 10000: its base plus suffix 006 (keep release), 007 (list
    /// data), 008 (spin data), 009 (bet limit) and 010 (money). Warship's base is 330000.
    /// </summary>
    WARSHIP_DELKEEP_FAILD = 330006,
    /// <summary>
    /// Suffix 007, matching KOWC_LIST_DATANOTFIND and the other games at the same position.
    /// </summary>
    WARSHIP_LIST_DATANOTFIND = 330007,
    /// <summary>
    /// Suffix 008, for spin data.
    /// </summary>
    WARSHIP_SPIN_DATANOTFIND = 330008,
    /// <summary>
    /// Suffix 009, for the bet limit.
    /// </summary>
    WARSHIP_SPIN_BETLIMIT = 330009,
    /// <summary>
    /// Suffix 010. Unlike several other games' MONEY_NOENOUGH members, this one has no StringValue
    /// attribute.
    /// </summary>
    WARSHIP_MONEY_NOENOUGH = 330010,
    /// <summary>
    /// Warship adds suffix 011 for its bingo line frame.
    /// </summary>
    WARSHIP_BINGO_LINE_FRAME_WRONG = 330011,

    /// <summary>
    /// Hunter's base is 340000, and it follows the same 006 to 010 suffixes.
    /// </summary>
    HUNTER_DELKEEP_FAILD = 340006,
    HUNTER_LIST_DATANOTFIND = 340007,
    HUNTER_SPIN_DATANOTFIND = 340008,
    HUNTER_SPIN_BETLIMIT = 340009,
    HUNTER_MONEY_NOENOUGH = 340010,
    /// <summary>
    /// Hunter's own extra member takes suffix 011 for the spin type.
    /// </summary>
    HUNTER_SPIN_TYPE_ERROR = 340011,

    /// <summary>
    /// Doggy's base is 360000. 350000 is not used by any member.
    /// </summary>
    DOGGY_DELKEEP_FAILD = 360006,
    DOGGY_LIST_DATANOTFIND = 360007,
    DOGGY_SPIN_DATANOTFIND = 360008,
    DOGGY_SPIN_BETLIMIT = 360009,
    /// <summary>
    /// Suffix 010, for money, as in every game block.
    /// </summary>
    DOGGY_MONEY_NOENOUGH = 360010,

    /// <summary>
    /// Monster's base is 380000. 370000 is not used, and 390000 belongs to PACHISLOT.
    /// </summary>
    MONSTER_DELKEEP_FAILD = 380006,
    MONSTER_LIST_DATANOTFIND = 380007,
    MONSTER_SPIN_DATANOTFIND = 380008,
    MONSTER_SPIN_BETLIMIT = 380009,
    /// <summary>
    /// Suffix 010. The next block, PACHISLOT, starts its shared members at 390006.
    /// </summary>
    MONSTER_MONEY_NOENOUGH = 380010,

    /// <summary>
    /// 客戶端傳來值和資料庫的發呆不符
    /// </summary>
    PACHISLOT_DELKEEP_FAILD = 390006,
    /// <summary>
    /// 感歎號
    /// </summary>
    PACHISLOT_LIST_DATANOTFIND = 390007,
    /// <summary>
    /// 同上
    /// </summary>
    PACHISLOT_SPIN_DATANOTFIND = 390008,
    /// <summary>
    /// 同上
    /// </summary>
    PACHISLOT_SPIN_BETLIMIT = 390009,
    /// <summary>
    /// 同上
    /// </summary>
    PACHISLOT_MONEY_NOENOUGH = 390010,
    /// <summary>
    /// 同上
    /// </summary>
    PACHISLOT_VERIFY_WRONG_ORDER_ID = 390011,
    /// <summary>
    /// 同上
    /// </summary>
    PACHISLOT_VERIFY_SCREEN_ERROR = 390012,
    /// <summary>
    /// 同上
    /// </summary>
    PACHISLOT_VERIFY_SCREEN_MISS = 390013,
    /// <summary>
    /// 同上
    /// </summary>
    PACHISLOT_WRONG_BONUS_TYPE = 390014,
    /// <summary>
    /// 同上
    /// </summary>
    [StringValue("60200716")]
    PACHISLOT_WRONG_HALL_TYPE = 390015,
    /// <summary>
    /// 同上
    /// </summary>
    PACHISLOT_BONUS_NOT_READY_FOR_SPIN = 390016,
    /// <summary>
    /// 同上
    /// </summary>
    PACHISLOT_BONUS_BINGO_DENIED = 390017,
}
