/// <summary>
/// Assigns numeric ids to message types. Members prefixed C_ are, by their names, requests, and
/// members prefixed S_ are the matching responses or notices. Members are grouped by feature:
/// login, items, gifts, bank, rebates, chat, and single games. Many C_ members also carry a
/// StringValue attribute, and C# attaches an attribute only to the member directly below it, so an
/// S_ member never shares its request's string. The underlying type is int, so the seven-digit ids
/// near the end still fit. A number matching no member still converts to this type, but it has no
/// member name.
/// </summary>
public enum MessageTypeIdStringTableIndex {
    /// <summary>
    /// Zero is the default of any field of this enum type, so a message id that was never assigned
    /// reads as NONE rather than as a real message.
    /// </summary>
    NONE = 0,

    //---------------------------登入大廳------------------ 8000001
    [StringValue("8000001")]
    C_ACCOUNT_LOGIN_REQUEST = 101002,
    /// <summary>
    /// This pair does not mirror its digits: the request is 101002 and this reply is 201032, so it
    /// cannot be matched by swapping the leading 1 for 2.
    /// </summary>
    S_ACCOUNT_LOGIN_RANDOM_TOKEN = 201032,

    /// <summary>
    /// The attribute binds only to the request on the next line, so the response below it has no
    /// string value of its own.
    /// </summary>
    [StringValue("8000002")]
    C_ACCOUNT_CHARACTER_LIST_REQUEST = 101003,
    /// <summary>
    /// The reply is the request's 101003 with a leading 2 and a last digit one higher, giving
    /// 202004 from 102003. Several pairs below repeat this pattern, such as 111043 to 211044.
    /// </summary>
    S_ACCOUNT_CHARACTER_LIST_RESPONSE = 201004,

    [StringValue("8000003")]
    C_ACCOUNT_CHARACTER_CREATE_REQUEST = 101005,
    /// <summary>
    /// Here the reply keeps the request's digits exactly, 101005 to 201005, changing only the
    /// leading 1 to 2.
    /// </summary>
    S_ACCOUNT_CHARACTER_CREATE_SUCCESS = 201005,

    [StringValue("8000004")]
    C_ACCOUNT_CHARACTER_LOGIN_REQUEST = 101007,
    S_ACCOUNT_CHARACTER_LOGIN_RESPONSE = 201007,

    /// <summary>
    /// This pair's string value sits outside the 8000xxx run that its neighbours use.
    /// </summary>
    [StringValue("1406004")]
    C_UPDATE_LOCK_PLAYER_AND_DEVICE_TOKEN_REQUEST = 101043,
    S_UPDATA_LOCK_PLAYER_AND_DEVICE_TOKEN_RESPONSE = 201043,

    //-----------------------選擇遊戲 大廳 分類--------------------- 8000005
    [StringValue("8000005")]
    C_LOBBY_HALLTYPELIST_REQUEST = 102003,
    S_LOBBY_HALLTYPELIST_RESPONSE = 202004,

    //---------------------------跳轉-----------------------
    [StringValue("8000006")]
    C_ZONE_GET_ITEM_LIST_REQUEST = 111043,
    S_ZONE_GET_ITEM_LIST_RESULT = 211044,

    /// <summary>
    /// Neither member of this pair carries a StringValue attribute, so code that reads the
    /// attribute finds none for them. Their values still mirror each other, 125003 and 225003.
    /// </summary>
    C_ITEM_GET_ACCOUNT_ITEM_LIST_REQUEST = 125003,
    S_ITEM_GET_ACCOUNT_ITEM_LIST_RESPONSE = 225003,

    [StringValue("8000007")]
    C_ZONE_USE_BROADCAST_CARD_REQUEST = 111034,
    S_ZONE_USE_BROADCAST_CARD_RESPONSE = 211035,
    /// <summary>
    /// This is a third id in the broadcast group with no C_ counterpart, numbered one past the
    /// broadcast-card reply 211035.
    /// </summary>
    S_ZONE_BROADCAST_MESSAGE = 211036,

    [StringValue("8000008")]
    C_ZONE_USE_ITEM_REQUEST = 111030,
    S_ZONE_USE_ITEM_RESPONSE = 211031,

    //--------------金幣道具----------
    C_ZONE_GET_ACCOUNT_ITEM_TO_PLAYER_REQUEST = 111053,
    /// <summary>
    /// Like the item-list pair above, neither line here has a StringValue attribute. Both share the
    /// suffix 053 under leading digits 1 and 2.
    /// </summary>
    S_ZONE_GET_ACCOUNT_ITEM_TO_PLAYER_RESPONE = 211053,

    [StringValue("8000009")]
    C_ITEM_REFINE_REQUEST = 125001,
    S_ITEM_REFINE_RESULT = 225002,

    /// <summary>
    /// String values switch to a 6003xxx run for these two pairs, then return to 8000xxx for the
    /// gift group.
    /// </summary>
    [StringValue("6003110")]
    C_ZONE_OPEN_BONUS_PACK_REQUEST = 111055,
    S_ZONE_OPEN_BONUS_PACK_RESPONSE = 211055,

    [StringValue("6003111")]
    C_ZONE_USE_CHANGE_NAME_CARD_REQUEST = 111056,
    S_ZONE_USE_CHANGE_NAME_CARD_RESPONSE = 211056,

    //--------------Gift-------------
    [StringValue("8000010")]
    C_OFFLINE_SPIN_RESULT_GET_REQUEST = 128001,
    /// <summary>
    /// The reply suffix is one past the request's, 128001 to 228002.
    /// </summary>
    S_OFFLINE_SPIN_RESULT_GET_RESULT = 228002,

    [StringValue("8000011")]
    C_GIFT_FIRST_SEND_REQUEST = 102010,
    S_GIFT_FIRST_SEND_RESPONSE = 202010,

    [StringValue("8000012")]
    C_GIFT_SECOND_ACCEPT_REQUEST = 102012,
    S_GIFT_SECOND_ACCEPT_RESPONSE = 202012,

    [StringValue("8000013")]
    C_GIFT_FINIAL_GIVE_REQUEST = 102014,
    S_GIFT_FINIAL_GIVE_RESPONSE = 202014,

    [StringValue("8000014")]
    C_GIFT_GET_ALL_NOTIFY_REQUEST = 102016,
    S_GIFT_GET_ALL_NOTIFY_RESPONSE = 202016,

    [StringValue("8000015")]
    C_GIFT_GET_RECORD_REQUEST = 102017,
    S_GIFT_GET_RECORD_RESPONSE = 202017,

    [StringValue("8000016")]
    C_GIFT_GET_RECORD_DETAIL_REQUEST = 102018,
    S_GIFT_GET_RECORD_DETAIL_RESPONSE = 202018,

    [StringValue("8000017")]
    C_GIFT_CHECK_TIME_OUT_REQUEST = 102019,
    S_GIFT_CHECK_TIME_OUT_RESPONSE = 202019,

    [StringValue("8000018")]
    C_GIFT_FIRST_CANCEL_REQUEST = 102020,
    S_GIFT_FIRST_CANCEL_RESPONSE = 202020,

    //-------------強制申證(Player座標變動)------------
    [StringValue("伺服器更新玩家立既認證逾時")]
    C_REFRESH_IMMEDICATEAUTH_REQUEST = 102030,
    /// <summary>
    /// Both members of this pair end in REQUEST, so only the C_/S_ prefix and the value 202031, one
    /// past the request's suffix, tell them apart. The request above carries a readable text string
    /// instead of a digit string.
    /// </summary>
    S_REFRESH_IMMEDICATEAUTH_REQUEST = 202031,

    //---------------銀行(存款,轉出,變更金幣與幣值,變更密碼)--------
    [StringValue("8000019")]
    C_BANK_DEPOSIT_REQUEST = 102040,
    S_BANK_DEPOSIT_RESPONSE = 202040,

    [StringValue("8000020")]
    C_BANK_GET_CASH_REQUEST = 102041,
    S_BANK_GET_CASH_RESPONSE = 202041,

    /// <summary>
    /// The string value jumps from 8000020 to 8000022 here, and no member in this enum uses
    /// 8000021.
    /// </summary>
    [StringValue("8000022")]
    C_BANK_CREATE_PASSWORD_REQUEST = 102043,
    S_BANK_CREATE_PASSWORD_RESPONSE = 202043,

    [StringValue("8000023")]
    C_BANK_CHANGE_POINT_TO_GOLD_REQUEST = 102044,
    S_BANK_CHANGE_POINT_TO_GOLD_RESPONSE = 202044,

    [StringValue("8000024")]
    C_BANK_CREATE_PASSWORD_INLOBBY_REQUEST = 102049,
    S_BANK_CREATE_PASSWORD_INLOBBY_RESPONSE = 202049,

    [StringValue("8000025")]
    C_BANK_CHANGE_PASSWORD_INLOBBY_REQUEST = 102050,
    S_BANK_CHANGE_PASSWORD_INLOBBY_RESPONSE = 202050,

    /// <summary>
    /// The bankbook pair jumps to 102701/202701, well past the nearby 1020xx bank ids, but keeps
    /// the usual swap of the leading digit.
    /// </summary>
    [StringValue("8000026")]
    C_BANK_GET_BANKBOOK_DETAILS_REQUEST = 102701,
    S_BANK_GET_BANKBOOK_DETAILS_RESPONSE = 202701,

    [StringValue("8000027")]
    C_ZONE_OPEN_RECHAREGE_PAGE_REQUEST = 111040,
    S_ZONE_OPEN_RECHAREGE_PAGE_RESPONSE = 211040,

    [StringValue("8000028")]
    C_PURCHASE_DATA_LIST_REQUEST = 126001,
    S_PURCHASE_DATA_LIST_RESULT = 226002,

    [StringValue("8000029")]
    C_BANK_MONTHLY_FEE_REQUEST = 102045, //代理叫此為 月租費
    S_BANK_MONTHLY_FEE_RESPONSE = 202045, //代理叫此為 月租費

    [StringValue("8000030")]
    C_BANK_MONTHLY_DAILY_AWARD_REQUEST = 102047,
    S_BANK_MONTHLY_DAILY_AWARD_RESPONSE = 202047,

    //--轉金幣紀錄--
    [StringValue("8000031")]
    C_ZONE_CASH_GOLD_TRANSACTION_DETAIL_REQUEST = 111041,
    S_ZONE_CASH_GOLD_TRANSACTION_DETAIL_RESPONSE = 211041,
    //--------------點數交易------------
    [StringValue("8000032")]
    C_APPLY_IAP_ORDERID = 187001,
    /// <summary>
    /// The in-app purchase members reuse one name for request and reply, so only the prefix
    /// separates them. Their values do not mirror: 187001 pairs with 287003.
    /// </summary>
    S_APPLY_IAP_ORDERID = 287003,

    [StringValue("8000033")]
    C_VERIFY_IAP_DATA = 187002,
    /// <summary>
    /// Again the values are offset: 187002 pairs with 287004, two past the request's suffix.
    /// </summary>
    S_VERIFY_IAP_DATA = 287004,

    [StringValue("8000034")]
    C_ASK_GIVE_IAP_CASH = 187007,
    /// <summary>
    /// Here the offset is one: 187007 pairs with 287008.
    /// </summary>
    S_ASK_GIVE_IAP_CASH = 287008,
    //------取得銀行資訊------
    [StringValue("8000035")]
    C_BANK_INFO_REQUEST = 102048,
    S_BANK_INFO_RESPONSE = 202048,


    //---------------------佣金返點與月租返點--------------------
    [StringValue("8000036")]
    C_CHECK_HAS_REBATE_REQUEST = 102101,
    S_CHECK_HAS_REBATE_RESPONSE = 202101,

    [StringValue("8000037")]
    C_GET_COMMISON_REBATE_REQUEST = 102102,
    S_GET_COMMISON_REBATE_RESPONSE = 202102,

    [StringValue("8000038")]
    C_GET_MONTHLY_DAILY_AWARD_REBATE_REQUEST = 102103,
    S_GET_MONTHLY_DAILY_AWARD_REBATE_RESPONSE = 202103,

    [StringValue("8000039")]
    C_GET_UPLINE_INVITE_REWARD_REQUEST = 102105,
    S_GET_UPLINE_INVITE_REWARD_RESPONSE = 202105,

    /// <summary>
    /// Declaration order does not follow numeric order, because this 102104 pair comes after
    /// 102105. Enum.GetValues returns members sorted by value, so code that iterates them sees this
    /// pair first.
    /// </summary>
    [StringValue("8000040")]
    C_GET_ALL_REBATE_REQUEST = 102104,
    S_GET_ALL_REBATE_RESPONS = 202104,

    //檢查托管資料是否足夠
    [StringValue("8000041")]
    C_PLAYER_CHECK_OFFLINEKEEPDATA_REQUEST = 102051,
    /// <summary>
    /// The reply suffix is one past the request's, 102051 to 202052.
    /// </summary>
    S_PLAYER_CHECK_OFFLINEKEEPDATA_RESPONSE = 202052,
    //轉移托管資料請求(銀行托管=遊戲中,遊戲點是訊息回來再做轉移)
    [StringValue("8000042")]
    C_PLAYER_MODIFY_OFFLINEKEEPDATA_REQUEST = 102053,
    /// <summary>
    /// The same offset continues, 102053 to 202054, so the check and modify pairs use four
    /// consecutive suffixes.
    /// </summary>
    S_PLAYER_MODIFY_OFFLINEKEEPDATA_RESPONSE = 202054,

    //------------------全遊戲滾動公告-------------
    [StringValue("8000043")]
    C_LOBBY_HALL_MACHINEDATA_REQUEST = 102080,
    S_LOBBY_HALL_MACHINEDATA_RESPONSE = 202081,

    //--大廳系統公告--
    [StringValue("8000044")]
    C_BULLETIN_LIST = 102060,
    /// <summary>
    /// The bulletin pairs reuse one name for both directions and keep identical digits, 102060 and
    /// 202060.
    /// </summary>
    S_BULLETIN_LIST = 202060,

    [StringValue("8000045")]
    C_BULLETIN_CONTENT = 102061,
    S_BULLETIN_CONTENT = 202061,

    //--強制公告--
    [StringValue("8000046")]
    C_FORCIBLY_LIST = 102063,
    S_FORCIBLY_LIST = 202063,

    //--更取邀請碼列表--
    [StringValue("8000047")]
    C_LOBBY_GET_INVITE_CODE_REQUEST = 102110,
    S_LOBBY_GET_INVITE_CODE_RESPONSE = 202110,

    //--代理--
    C_INVITE_CODE_GET_DISTRIBUTOR_INVITE_CODE_REQUEST = 102112,
    /// <summary>
    /// Only this distributor pair in its group lacks a StringValue attribute. The three pairs after
    /// it use a 1404xxx run.
    /// </summary>
    S_INVITE_CODE_GET_DISTRIBUTOR_INVITE_CODE_RESPONSE = 202112,

    [StringValue("1404035")]
    C_INVITE_CODE_MODIFY_DISTRIBUTOR_COMM_SETTING_REQUEST = 102113,
    S_INVITE_CODE_MODIFY_DISTRIBUTOR_COMM_SETTING_RESPONSE = 202113,

    [StringValue("1404036")]
    C_INVITE_CODE_GET_SUB_DISTRIBUTOR_INFO_REQUEST = 102114,
    S_INVITE_CODE_GET_SUB_DISTRIBUTOR_INFO_RESPONSE = 202114,

    [StringValue("1404037")]
    C_INVITE_CODE_GET_DOWNLINE_COMM_REQUEST = 102115,
    S_INVITE_CODE_GET_DOWNLINE_COMM_RESPONSE = 202115,

    //---------------查詢個人線上資料----------------
    [StringValue("8000048")]
    C_GET_CHARACTER_INFO_REQUEST = 103001,
    S_GET_CHARACTER_INFO_RESPONSE = 203001,

    [StringValue("8000049")]
    C_SEARCH_CHARACTER_GAME_INFO_BY_DATE = 103002,
    S_SEARCH_CHARACTER_GAME_INFO_BY_DATE = 203002,

    [StringValue("8000050")]
    C_CHARACTER_INFO_GET_DOWN_LINE_LIST_REQUEST = 103003,
    S_CHARACTER_INFO_GET_DOWN_LINE_LIST_RESPONSE = 203003,

    [StringValue("8000051")]
    C_CHARACTER_INFO_GET_COMMISSION_DETAIL_REQUEST = 103004,
    S_CHARACTER_INFO_GET_COMMISSION_DETAIL_RESPONSE = 203004,
    //--------------進入新區間(房間,禮物,聊天,貼圖)----------
    [StringValue("8000052")]
    C_PLAYER_LOGIN_ZONE_REQUEST = 111001,
    /// <summary>
    /// The zone login reply is one past the request's suffix, 111001 to 211002.
    /// </summary>
    S_PLAYER_LOGIN_ZONE_RESULT = 211002,

    /// <summary>
    /// This pair's string value breaks from the 8000xxx run, and 8000053 is used by no member.
    /// </summary>
    [StringValue("1001001")]
    C_PERIOD_SYNC_REQUEST = 111019,
    S_PERIOD_SYNC_RESPONSE = 211020,

    [StringValue("8000054")]
    C_PLAYER_SWITCH_ZONE_REQUEST = 111023,
    S_ZONE_SWITCH_VERIFYCODE_RESPONSE = 21125,

    // --連勝獎金
    [StringValue("8000055")]
    C_CONTINUE_REWARD = 102057, //是否達到連勝獎勵
    S_CONTINUE_REWARD = 202057, //連勝獎勵資訊

    [StringValue("8000056")]
    C_GET_CONTINUE_REWARD = 102058, //領取獎勵
    S_GET_CONTINUE_REWARD = 202058, //結果

    //--排行榜
    [StringValue("8000057")]
    C_GET_RANKING_TABLE_DATA_REQUEST = 115010,
    S_GET_RANKING_TABLE_DATA_RESPONSE = 215010,

    //--聊天--
    [StringValue("8000058")]
    C_CHANNEL_CHAT = 116001,
    /// <summary>
    /// The chat pairs from here use the same name for request and reply and keep identical digits
    /// under the swapped leading digit, for example 116001 and 216001.
    /// </summary>
    S_CHANNEL_CHAT = 216001,

    [StringValue("8000059")]
    C_CHANNEL_CHANGE = 116002,
    S_CHANNEL_CHANGE = 216002,

    [StringValue("8000060")]
    C_CHANNEL_JOIN = 116003,
    S_CHANNEL_JOIN = 216003,

    [StringValue("8000061")]
    C_CREATE_OWN_CHANNEL = 116004,
    S_CREATE_OWN_CHANNEL = 216004,

    [StringValue("8000062")]
    C_CHANNEL_PLAYER_LIST = 116005,
    S_CHANNEL_PLAYER_LIST = 216005,

    [StringValue("8000063")]
    C_CHANNEL_ALL_INFO = 116006,
    S_CHANNEL_ALL_INFO = 216006,

    [StringValue("8000064")]
    C_PRIVATE_CHAT = 116010,
    S_PRIVATE_CHAT = 216010,

    [StringValue("8000065")]
    C_SOCIAL_CHANGE = 116011,
    S_SOCIAL_CHANGE = 216011,

    [StringValue("8000066")]
    C_GET_SOCIAL_LIST = 116012,
    S_GET_SOCIAL_LIST = 216012,

    [StringValue("8000067")]
    C_PRIVATE_SEARCH_PLAYER = 116015,
    S_PRIVATE_SEARCH_PLAYER = 216015,

    [StringValue("8000068")]
    C_SEARCH_PLAYER_INFO = 116016,
    S_SEARCH_PLAYER_INFO = 216016,

    [StringValue("8000069")]
    C_JOIN_GROUP = 116017,
    S_JOIN_GROUP = 216017,

    [StringValue("8000070")]
    C_LEAVE_GROUP = 116018,
    S_LEAVE_GROUP = 216018,

    [StringValue("8000071")]
    C_INVITE_GROUP = 116019,
    S_INVITE_GROUP = 216019,

    [StringValue("8000072")]
    C_GROUP_PLAYER_LIST = 116022,
    S_GROUP_PLAYER_LIST = 216022,

    [StringValue("8000073")]
    C_GET_PLAYER_GROUP_LIST = 116023,
    S_GET_PLAYER_GROUP_LIST = 216023,

    [StringValue("8000074")]
    C_CREATE_GROUP = 116024,
    S_CREATE_GROUP = 216024,

    [StringValue("8000075")]
    C_GET_ALL_GROUP_LIST = 116027,
    S_GET_ALL_GROUP_LIST = 216027,

    [StringValue("8000076")]
    C_KICK_MEMBER = 116028,
    S_KICK_MEMBER = 216028,

    [StringValue("8000077")]
    C_GET_PRIVATE_CHAT_LIST = 116031,
    S_GET_PRIVATE_CHAT_LIST = 216031,

    [StringValue("8000078")]
    C_GET_OFFLINE_MESSAGE_LIST = 116032,
    S_GET_OFFLINE_MESSAGE_LIST = 216032,


    //---修改---修改為抓現有群組資訊
    [StringValue("8000079")]
    C_GET_PLAYER_GROUP_LIST_ONLY = 116033,
    S_GET_PLAYER_GROUP_LIST_ONLY = 216033,

    //---修改---個人訊息抓取邀請我的群組
    [StringValue("8000080")]
    C_GET_PLAYER_INVITE_MESSAGE = 116034,
    S_GET_PLAYER_INVITE_MESSAGE = 216034,

    //---修改---檢查是否已收到邀請,取消邀請
    [StringValue("8000081")]
    C_CANCEL_INVITE_MESSAGE = 116035,
    S_CANCEL_INVITE_MESSAGE = 216035,

    //---修改---私人聊天室狀態檢查/修改/回應
    [StringValue("8000082")]
    C_CHANNEL_OPEN_STATUS = 116036,
    /// <summary>
    /// This pair's reply has a different name from its request and is one past its suffix, 116036
    /// to 216037.
    /// </summary>
    S_CHAT_READ_TIME = 216037,
    //---修改---搜尋玩家直接回傳關聯
    [StringValue("8000083")]
    C_SEARCH_PLAYER_LIST = 116038,
    S_SEARCH_PLAYER_LIST = 216038,

    //---修改---客服訊息
    [StringValue("8000084")]
    C_SERVICE_SYS_REQUEST = 116039,
    C_SERVICE_SYS_RESPONSE = 216039,


    //--------------金滾滾------
    [StringValue("8000085")]
    C_MGDH_HALL_MACHINEDATA = 117001,
    /// <summary>
    /// The game pairs from here mostly place the reply one past the request's suffix, 117001 to
    /// 217002.
    /// </summary>
    S_MGDH_HALL_MACHINEDATA = 217002,

    [StringValue("8000086")]
    C_MGDH_MACHINE_SEAT = 117003,
    S_MGDH_MACHINE_SEAT = 217004,

    [StringValue("8000087")]
    C_MGDH_GAME_SEATVERIFY = 117007,
    S_MGDH_GAME_SETATVERIFY_RESPONSEFORCLIENT = 217009,

    [StringValue("8000088")]
    C_MGDH_GAME_LEAVESEAT = 117010,
    S_MGDH_GAME_LEAVESEAT = 217011,

    [StringValue("8000089")]
    C_GAME_MGDH_START = 117013,
    S_GAME_MGDH_START = 217014,

    [StringValue("8000090")]
    C_GAME_MGDH_CHANGEPAI = 117015,
    S_GAME_MGDH_CHANGEPAI = 217016,

    [StringValue("8000091")]
    C_GAME_MGDH_MOPAI = 217017,
    S_GAME_MGDH_MOPAI = 217018,

    [StringValue("8000092")]
    C_GAME_CHIBONGUN = 117023,
    S_GAME_CHIBONGUN_BACK = 217024,

    [StringValue("8000093")]
    C_GAME_TINGPAI = 117025,
    S_GAME_TINGPAI_BACK = 217026,

    [StringValue("8000094")]
    C_GAME_HUPAI = 117027,
    S_GAME_HUPAI_BACK = 217028,

    [StringValue("8000095")]
    C_GAME_HAIDILAOYUE = 117029,
    S_GAME_HAIDILAOYUE_BACK = 217030,

    [StringValue("8000096")]
    C_GAME_PK = 117031,
    S_GAME_PK_BACK = 217032,

    [StringValue("8000097")]
    C_GAME_DROP_PAI = 117033,
    S_GAME_DROP_PAI_BACK = 217034,

    [StringValue("8000098")]
    C_GAME_FINFISH = 117035,
    S_GAME_FINFISH_BACK = 217036,

    [StringValue("8000099")]
    C_GAME_AUTO_PLAY = 117037,
    /// <summary>
    /// The auto-play reply keeps the request's 037 suffix, so the next pair starts at 117038 and
    /// its reply is 217039.
    /// </summary>
    S_GAME_AUTO_PLAY_BACK = 217037,

    [StringValue("8000100")]
    C_GAME_DONDEN = 117038,
    S_GAME_DONDEN_BACK = 217039,

    [StringValue("8000101")]
    C_GAME_TWISTPAI = 117040,
    S_GAME_TWISTPAI_BACK = 217041,

    [StringValue("8000102")]
    C_GAME_DRAW = 117042,
    S_GAME_DRAW_BACK = 217043,

    [StringValue("8000103")]
    C_MGDH_GAME_HISTORY_RECORD = 117101,
    S_MGDH_GAME_HISTORY_RECORD = 217102,

    [StringValue("8000104")]
    C_MGDH_GAME_ROLL_BACK = 117103,
    S_MGDH_GAME_ROLL_BACK = 217103,

    //--------------萬聖節------
    [StringValue("8000105")]
    C_HALLOWEEN_HALL_MACHINEDATA = 118001,
    /// <summary>
    /// The reply suffix is one past the request's, 118001 to 218002.
    /// </summary>
    S_HALLOWEEN_HALL_MACHINEDATA = 218002,

    [StringValue("8000106")]
    C_HALLOWEEN_MACHINE_SEAT = 118003,
    S_HALLOWEEN_MACHINE_SEAT = 218004,

    [StringValue("8000107")]
    C_HALLOWEEN_GAME_SEATVERIFY = 118007,
    S_HALLOWEEN_GAME_SEATVERIFY_RESPONSE = 418008,

    [StringValue("8000108")]
    C_HALLOWEEN_SPIN = 118008,
    S_HALLOWEEN_SPIN_RESPONSE = 2118005,

    [StringValue("8000109")]
    C_HALLOWEEN_GAME_LEAVESEAT = 118009,
    S_HALLOWEEN_GAME_LEAVESEAT = 218006,

    [StringValue("8000110")]
    C_HALLOWEEN_HISTORYRECORD = 118010,
    S_HALLOWEEN_HISTORYRECORD_BACK = 218009,

    //------------三國剋星(熊異獸)-----------
    [StringValue("8000111")]
    C_SGJS_DM_HALL_MACHINEDATA_REQUEST = 119011,
    S_SGJS_DM_HALL_MACHINEDATA_RESULT = 219012,

    [StringValue("8000112")]
    C_SGJS_DM_ENTER_SEAT_REQUEST = 119013,
    S_SGJS_DM_ENTER_SEAT_RESULT = 219014,

    [StringValue("8000113")]
    C_SGJS_GAME_SEATVERIFY_REQUEST = 119019,
    S_SGJS_GAME_SEATVERIFY_RESULT = 219020,

    [StringValue("8000114")]
    C_SGJS_GAME_LEAVESEAT_REQUEST = 119021,
    S_SGJS_GAME_LEAVESEAT_RESULT = 219022,

    [StringValue("8000115")]
    C_SGJS_GAME_HISTORY_RECORD_REQUEST = 119024,
    S_SGJS_GAME_HISTORY_RECORD_RESULT = 219025,

    /// <summary>
    /// The spin pair is declared after the seat and history pairs even though its values, 119001
    /// and 219002, are lower than theirs.
    /// </summary>
    [StringValue("8000116")]
    C_SGJS_SPIN_REQUEST = 119001,
    S_SGJS_SPIN_RESULT = 219002,

    [StringValue("8000117")]
    C_SGJS_STAMP_SELECT_STAMP = 119004,
    S_SGJS_STAMP_SELECT_STAMP_RESULT = 219005,

    [StringValue("8000118")]
    C_SGJS_BALL_SELECT_REQUEST = 119006,
    S_SGJS_BALL_SELECT_RESULT = 219007,

    [StringValue("8000119")]
    C_SGJS_FLAG_SELECT_REQUEST = 119008,
    S_SGJS_FLAG_SELECT_RESULT = 219009,

    //-------------香社觉習(所有斜槓玩家資)-------------
    [StringValue("8000120")]
    C_SLOT_COMMON_DM_SEAT_PLAYER_INFO_REQUEST = 121001,
    /// <summary>
    /// Here the reply suffix is two past the request's, 121001 to 221003.
    /// </summary>
    S_SLOT_COMMON_DM_SEAT_PLAYER_INFO_RESULT = 221003,

    //-------------魔力紅包玩法-------------------
    [StringValue("8000121")]
    C_BUILDHONBOGIFT_REQUEST = 122001,
    S_BUILDHOBOGIFT_RESPONSE = 222002,

    [StringValue("8000122")]
    C_CUSTOMLUCKDRAW_REQUEST = 122003,
    S_CUSTOMLUCKDRAW_RESPONSE = 222004,

    [StringValue("8000123")] //開過官方魔力紅包
    C_OFFICIALDRAW_REQUEST = 122005,
    S_OFFICIALDRAW_RESPONSE = 222006,

    [StringValue("8000124")] //更新至官方魔力紅包
    C_CUSTOM_HONBODATA_GROUPID = 122009,
    S_CUSTOM_HONBODATA_GROUPID = 222010,

    //--公告新公告查詢--
    [StringValue("8000125")]
    C_BULLETIN_GET_NEW_COUNT_REQUEST = 102064,
    S_BULLETIN_GET_NEW_COUNT_RESPONSE = 202064,

    //-----------取得ＪＰ資訊------
    [StringValue("8000126")]
    C_GET_GAME_JACKPOT_MONEY = 198006,
    /// <summary>
    /// The jackpot reply is three past the request's suffix, 198006 to 298009.
    /// </summary>
    S_GET_JACKPOT_MONEY_BACK = 298009,

    //---------------小玛莉---------------
    //離開水果機
    [StringValue("2290010")]
    C_FRUIT_LEAVE = 1290009,
    /// <summary>
    /// Both fruit-machine leave members carry a StringValue, and each one's string equals the
    /// other's numeric value. The request 1290009 holds "2290010", and the reply 2290010 holds
    /// "1290009".
    /// </summary>
    [StringValue("1290009")]
    S_FRUIT_LEAVE = 2290010,

    [StringValue("8000108")]
    C_FRUIT_SPIN = 1290007,
    /// <summary>
    /// The fruit ids use seven digits, 1290007 and 2290008, yet keep the 1/2 leading split and a
    /// reply suffix one past the request's.
    /// </summary>
    S_FRUIT_SPIN = 2290008,
}
