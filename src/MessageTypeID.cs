/// <summary>
/// 協議列舉
/// 105xxx     用於控制登入
/// 
/// ----- 後臺控制前台 -----
/// 420xxx     用於控制踢下架         
/// 
/// ----- 201xxx-209xxx -----
/// 大廳 Lobby
/// 
/// ----- 211xxx-219xxx -----
/// 區域 Zone
///
/// ----- gm xxx-299xxx -----
/// Game特有
/// 使用範圍是 300xxx-399xxx
/// 3010xx來源大廳服務器=>來源大廳服務器, 3020xx來源大廳服務器=>目標大廳服務器, 3030xx來源大廳服務器=>來源區域服務器  
/// 3040xx目標大廳服務器=>目標大廳服務器,  3050xx目標大廳服務器=>來源大廳服務器,  3060xx目標大廳服務器=>目標區域服務器  
/// 3070xx來源區域服務器=>來源區域服務器,   3080xx來源區域服務器=>來源大廳服務器    3090xx來源區域服務器=>目標大廳服務器  
/// 3100xx目標區域服務器=>目標區域服務器, 3110xx目標區域服務器=>目標大廳服務器
/// 
/// </summary>
public enum MessageTypeID
{
    ///公用enum

    /// <summary>
    /// 預設值
    /// </summary>
    [StringValue("0")]
    NONE = 0,

    /// <summary>
    /// 大廳連線伺服器請求(連線時自動發送)
    /// </summary>
    [StringValue("201001")]
    C_LOGIN_SERVER_REQUEST = 101001,

    /// <summary>
    /// 201001 大廳連線伺服器的返回(連線後使用)
    /// </summary>
    [StringValue("101001")]
    S_ACCOUNT_MESSAGE = 201001, //200000+1001

    /// <summary>
    /// 測試用
    /// </summary>
    [StringValue("201199")]
    S_TEST              = 201099,

    /// <summary>
    /// C_TEST has no summary of its own and pairs with S_TEST above. Like the other request and
    /// response pairs, each of the two carries its partner's number as its wire string: C_TEST is
    /// 201199 with the string "201099", and S_TEST is 201099 with the string "201199". Unlike the
    /// other C_ entries, C_TEST's number is not in the 1xxxxx range. Changing either number or
    /// either string on its own breaks the cross-reference between the two.
    /// </summary>
    [StringValue("201099")]
    C_TEST              = 201199,

    /// <summary>
    /// 登入請求
    /// C端聲請用帳號登入
    /// </summary>
    [StringValue("201032")]
    C_ACCOUNT_LOGIN_REQUEST = 101002,


    /// <summary>
    /// 回傳登入的隨機數
    /// 在這筆回傳後會馬上安排一筆帳號登入
    /// </summary>
    [StringValue("101002")]
    S_ACCOUNT_LOGIN_RANDOM_TOKEN = 201032,

    /// <summary>
    /// 人物列表請求
    /// 
    /// </summary>
    [StringValue("201004")]
    C_ACCOUNT_CHARACTER_LIST_REQUEST = 101003,

    /// <summary>
    /// 人物列表回應
    /// 
    /// </summary>
    [StringValue("101003")]
    S_ACCOUNT_CHARACTER_LIST_RESPONSE = 201004,

    /// <summary>
    /// 創建角色
    /// 
    /// </summary>
    [StringValue("201005")]
    C_ACCOUNT_CHARACTER_CREATE_REQUEST = 101005,

    /// <summary>
    /// 創建角色成功
    /// 
    /// </summary>
    [StringValue("101005")]
    S_ACCOUNT_CHARACTER_CREATE_SUCCESS = 201005,

    /// <summary>
    /// 角色登入請求
    /// 
    /// </summary>
    [StringValue("201007")]
    C_ACCOUNT_CHARACTER_LOGIN_REQUEST = 101007,

    /// <summary>
    /// 角色登入請求回應
    /// 
    /// </summary>
    [StringValue("101007")]
    S_ACCOUNT_CHARACTER_LOGIN_RESPONSE = 201007,

    /// <summary>
    /// 更新裝置與帳號訊息
    /// </summary>
    [StringValue("201043")]
    C_UPDATE_LOCK_PLAYER_AND_DEVICE_TOKEN_REQUEST = 101043,
    /// <summary>
    /// 更新裝置與帳號訊息
    /// </summary>
    [StringValue("101043")]
    S_UPDATA_LOCK_PLAYER_AND_DEVICE_TOKEN_RESPONSE= 201043,

    /// <summary>
    /// 請求大廳佔比
    /// C端請求此內容
    /// </summary>
    [StringValue("202004")]
    C_LOBBY_HALLTYPELIST_REQUEST = 102003,

    /// <summary>
    /// 大廳佔比回傳
    /// S端回應此內容給C端
    /// </summary>
    [StringValue("102003")]
    S_LOBBY_HALLTYPELIST_RESPONSE = 202004,


    /// <summary>
    /// 大廳佔比廣播
    /// 給產生變化的區域廣播此內容
    /// </summary>
    [StringValue("202005")]
    S_LOBBY_JACKPOT_NOTIFY = 202005,

    /// <summary>
    /// 取得單一遊戲JACKPOT彩池金額
    /// 
    /// </summary>
    [StringValue("202006")]
    S_LOBBY_GAME_JACKPOT_MONEY = 202006,

    /// <summary>
    /// GMTOOL發出ServerShutdownCount倒數計時
    /// </summary>
    [StringValue("220014")]
    S_GMTOOL_SERVER_SHUTDOWN_COUNTDOWN_NOTIFY_TO_CLIENT = 220014,

    /// <summary>
    /// 此MessageType是為舊手機服提供用，最新版本的MessageType，請往下看104888新id
    /// 1.服務其發送此消息到客端
    /// 2.可包含N種特殊含義的消息
    /// </summary>
    [StringValue("205001")]
    S_SERVER_ALERT_MESSAGE = 205001,

    /// <summary>
    /// 離線願玩局結果_請求
    /// 
    /// </summary>
    [StringValue("228002")]
    C_OFFLINE_SPIN_RESULT_GET_REQUEST = 128001,

    /// <summary>
    /// 離線願玩局結果_回應
    /// 
    /// </summary>
    [StringValue("128001")]
    S_OFFLINE_SPIN_RESULT_GET_RESULT = 228002,

    #region 新的大廳Common規格
    #region 前景大廳的公用變數
    /// <summary>
    /// 取得全域參數_請求
    /// </summary>
    [StringValue("200004")]
    C_GET_COMMON_SETTINGS_REQUEST = 100004,

    /// <summary>
    /// 取得全域參數_回應
    /// </summary>
    [StringValue("100004")]
    S_GET_COMMON_SETTINGS_RESPONSE = 200004,

    /// <summary>
    /// 全域參數推播
    /// </summary>
    [StringValue("200005")]
    S_UPDATE_COMMON_SETTINGS_TO_CLIENTS = 200005,
    #endregion
    #region 道具
    /// <summary>
    /// 區域取得道具表_請求
    /// </summary>
    [StringValue("211044")]
    C_ZONE_GET_ITEM_LIST_REQUEST = 111043,

    /// <summary>
    /// 區域取得道具表_回應
    /// </summary>
    [StringValue("111043")]
    S_ZONE_GET_ITEM_LIST_RESULT = 211044,

    /// <summary>
    /// 取得帳號道具清單
    /// </summary>
    [StringValue("225003")]
    C_ITEM_GET_ACCOUNT_ITEM_LIST_REQUEST = 125003,  

    /// <summary>
    ///取得帳號道具清單_回應     
    /// </summary>
    [StringValue("125003")]
    S_ITEM_GET_ACCOUNT_ITEM_LIST_RESPONSE = 225003,

    /// <summary>
    /// 廣播請求
    /// </summary>
    [StringValue("211053")]
    C_ZONE_GET_ACCOUNT_ITEM_TO_PLAYER_REQUEST = 111053,  

    /// <summary>
    ///廣播請求_回應     
    /// </summary>
    [StringValue("111053")]
    S_ZONE_GET_ACCOUNT_ITEM_TO_PLAYER_RESPONE = 211053,

    /// <summary>
    /// 廣播卡使用_請求
    /// </summary>
    [StringValue("211035")]
    C_ZONE_USE_BROADCAST_CARD_REQUEST = 111034,

    /// <summary>
    /// 廣播卡使用_回應
    /// </summary>
    [StringValue("111034")]
    S_ZONE_USE_BROADCAST_CARD_RESPONSE = 211035,

    /// <summary>
    /// 廣播訊息
    /// </summary>
    [StringValue("111034")]
    S_ZONE_BROADCAST_MESSAGE = 211036,

    /// <summary>
    /// 道具卡使用(跑馬燈)
    /// </summary>
    [StringValue("211031")]
    C_ZONE_USE_ITEM_REQUEST = 111030,

    /// <summary>
    /// 道具卡使用(跑馬燈)
    /// </summary>
    [StringValue("111030")]
    S_ZONE_USE_ITEM_RESPONSE = 211031,

    /// <summary>
    /// 道具轉物局
    /// </summary>
    [StringValue("225002")]
    C_ITEM_REFINE_REQUEST = 125001,

    /// <summary>
    ///道具轉物局_回應     
    /// </summary>
    [StringValue("125001")]
    S_ITEM_REFINE_RESULT = 225002,

    /// <summary>
    ///通知roll到道具遊戲_回應     
    /// </summary>
    [StringValue("211042")]
    S_SPIN_ROLLITEM_RESPONSE = 211042,

    /// <summary>
    ///道具獲取成功廣播到大廳的道具歷史記錄訊息格式     
    /// </summary>
    [StringValue("225004")]
    S_ITEM_BROADCAST_GET_ITEMS = 225004,

    /// <summary>
    /// 廳點轉庫點
    /// </summary>
    [StringValue("211055")]
    C_ZONE_OPEN_BONUS_PACK_REQUEST = 111055,

    /// <summary>
    /// 廳點轉庫點
    /// </summary>
    [StringValue("111055")]
    S_ZONE_OPEN_BONUS_PACK_RESPONSE = 211055,

    /// <summary>
    /// 使用改名卡
    /// </summary>
    [StringValue("211056")]
    C_ZONE_USE_CHANGE_NAME_CARD_REQUEST = 111056,

    /// <summary>
    /// 使用改名卡回應
    /// </summary>
    [StringValue("111056")]
    S_ZONE_USE_CHANGE_NAME_CARD_RESPONSE = 211056,

    /// <summary>
    /// 批次轉換免治幣卡 請求
    /// </summary>
    [StringValue("211058")]
    C_ZONE_BATCH_CHANGE_GOLD_COIN_CARD_RQUEST = 111058,

    /// <summary>
    /// 批次轉換免治幣卡 回應
    /// </summary>
    [StringValue("111058")]
    S_ZONE_BATCH_CHANGE_GOLD_COIN_CARD_RESPONSE = 211058,

    /// <summary>
    /// 遊戲內使用遊戲卡
    /// </summary>
    [StringValue("2100018")]
    C_SLOT_COMMON_USE_GAME_CARD_REQUEST = 1100018,

    /// <summary>
    /// 遊戲內使用遊戲卡
    /// </summary>
    [StringValue("1100018")]
    S_SLOT_COMMON_USE_GAME_CARD_RESPONSE = 2100018,
    #endregion
    #region 禮物
    /// <summary>
    /// 禮物第一階段送出
    /// </summary>
    [StringValue("202010")]
    C_GIFT_FIRST_SEND_REQUEST = 102010,

    /// <summary>
    /// 禮物第一階段送出_回應
    /// </summary>
    [StringValue("102010")]
    S_GIFT_FIRST_SEND_RESPONSE = 202010,

    /// <summary>
    /// 第一階段完成_通知收件者
    /// </summary>
    [StringValue("202011")]
    S_GIFT_FIRST_NOTIFY_TARGET_RESPONSE = 202011,

    /// <summary>
    /// 禮物第二階段_接收或拒絕
    /// </summary>
    [StringValue("202012")]
    C_GIFT_SECOND_ACCEPT_REQUEST = 102012,

    /// <summary>
    /// 禮物第二階段_接收或拒絕_回應
    /// </summary>
    [StringValue("102012")]
    S_GIFT_SECOND_ACCEPT_RESPONSE = 202012,

    /// <summary>
    /// 禮物第二階段_拒絕_通知送件者
    /// </summary>
    [StringValue("202013")]
    S_GIFT_SECOND_RETURN_RESPONSE = 202013,

    /// <summary>
    /// 禮物第三階段_太妹確認
    /// </summary>
    [StringValue("202014")]
    C_GIFT_FINIAL_GIVE_REQUEST = 102014,

    /// <summary>
    /// 禮物第三階段_太妹確認_回應
    /// </summary>
    [StringValue("102014")]
    S_GIFT_FINIAL_GIVE_RESPONSE = 202014,

    /// <summary>
    /// 禮物第三階段_太妹確認取消_通知送件者
    /// </summary>
    [StringValue("202015")]
    S_GIFT_FINIAL_RETURN_RESPONSE = 202015,

    /// <summary>
    /// 禮物_請求全部(與自己有關)
    /// </summary>
    [StringValue("202016")]
    C_GIFT_GET_ALL_NOTIFY_REQUEST = 102016,

    /// <summary>
    /// 禮物_請求全部(與自己有關)_通知
    /// </summary>
    [StringValue("102016")]
    S_GIFT_GET_ALL_NOTIFY_RESPONSE = 202016,

    /// <summary>
    /// 禮物_請求記錄
    /// </summary>
    [StringValue("202017")]
    C_GIFT_GET_RECORD_REQUEST = 102017,

    /// <summary>
    /// 禮物_請求記錄_回應
    /// </summary>
    [StringValue("102017")]
    S_GIFT_GET_RECORD_RESPONSE = 202017,

    /// <summary>
    /// 禮物_請求單一細節
    /// </summary>
    [StringValue("202018")]
    C_GIFT_GET_RECORD_DETAIL_REQUEST = 102018,

    /// <summary>
    /// 禮物_請求單一細節_回應
    /// </summary>
    [StringValue("102018")]
    S_GIFT_GET_RECORD_DETAIL_RESPONSE = 202018,

    /// <summary>
    /// 禮物送件_檢查送件是否過時
    /// </summary>
    [StringValue("202019")]
    C_GIFT_CHECK_TIME_OUT_REQUEST = 102019,

    /// <summary>
    /// 禮物送件_檢查送件是否過時
    /// </summary>
    [StringValue("102019")]
    S_GIFT_CHECK_TIME_OUT_RESPONSE = 202019,

    /// <summary>
    /// 禮物_取消
    /// </summary>
    [StringValue("202020")]
    C_GIFT_FIRST_CANCEL_REQUEST = 102020,

    /// <summary>
    /// 禮物_取消_回應
    /// </summary>
    [StringValue("102020")]
    S_GIFT_FIRST_CANCEL_RESPONSE = 202020,

    /// <summary>
    /// 禮物_取消_我自己(送件方)
    /// </summary>
    [StringValue("202021")]
    S_GIFT_FIRST_CANCEL_RETURN_RESPONSE = 202021,

    /// <summary>
    /// 取得禮物的拒絕訂單
    /// </summary>
    [StringValue("102022")]
    C_GIFT_GET_REJECTED_ORDER_REQUEST = 102022,

    /// <summary>
    /// 取得禮物的拒絕訂單
    /// </summary>
    [StringValue("202022")]
    S_GIFT_GET_REJECTED_ORDER_RESPONSE = 202022,

    /// <summary>
    /// 確認已收取退回的扣點
    /// </summary>
    [StringValue("102023")]
    C_GIFT_FINAL_TAKEN_REQUEST = 102023,

    /// <summary>
    /// 確認已收取退回的扣點
    /// </summary>
    [StringValue("202023")]
    S_GIFT_FINAL_TAKEN_RESPONSE = 202023,
    
    /// <summary>
    /// 取得禮物過期的訂單
    /// </summary>
    [StringValue("102024")]
    C_GIFT_GET_TIMEOUT_ORDER_REQUEST = 102024,

    /// <summary>
    /// 取得禮物過期的訂單
    /// </summary>
    [StringValue("202024")]
    S_GIFT_GET_TIME_OUT_ORDER_RESPONSE = 202024,

    /// <summary>
    /// 取得禮物GMTool返還的訂單
    /// </summary>
    [StringValue("102025")]
    C_GIFT_GET_GMTOOL_RETURN_ORDER_REQUEST = 102025,

    /// <summary>
    /// 取得禮物GMTool返還的訂單
    /// </summary>
    [StringValue("202025")]
    S_GIFT_GET_GMTOOL_RETURN_ORDER_RESPONSE = 202025,
    #endregion
    #region bank
    /// <summary>
    /// 刷新bank認證
    /// </summary>
    [StringValue("202031")]
    C_REFRESH_IMMEDICATEAUTH_REQUEST = 102030,

    /// <summary>
    /// 刷新bank認證_回應
    /// </summary>
    [StringValue("102030")]
    S_REFRESH_IMMEDICATEAUTH_REQUEST = 202031,

    /// <summary>
    /// bank存款
    /// </summary>
    [StringValue("202040")]
    C_BANK_DEPOSIT_REQUEST = 102040,

    /// <summary>
    /// bank存款_回應
    /// </summary>
    [StringValue("102040")]
    S_BANK_DEPOSIT_RESPONSE = 202040,

    /// <summary>
    /// bank提款
    /// </summary>
    [StringValue("202041")]
    C_BANK_GET_CASH_REQUEST = 102041,

    /// <summary>
    /// bank提款_回應
    /// </summary>
    [StringValue("102041")]
    S_BANK_GET_CASH_RESPONSE = 202041,
    
    /// <summary>
    /// 設置bank密碼
    /// </summary>
    [StringValue("202043")]
    C_BANK_CREATE_PASSWORD_REQUEST = 102043,

    /// <summary>
    /// 設置bank密碼
    /// </summary>
    [StringValue("102043")]
    S_BANK_CREATE_PASSWORD_RESPONSE = 202043,
    
    /// <summary>
    /// 點數轉換金幣
    /// </summary>
    [StringValue("202044")]
    C_BANK_CHANGE_POINT_TO_GOLD_REQUEST = 102044,

    /// <summary>
    /// 點數轉換金幣 回應
    /// </summary>
    [StringValue("102044")]
    S_BANK_CHANGE_POINT_TO_GOLD_RESPONSE = 202044,

    /// <summary>
    /// 設置bank密碼(大廳裡面)
    /// </summary>
    [StringValue("202049")]
    C_BANK_CREATE_PASSWORD_INLOBBY_REQUEST = 102049,

    /// <summary>
    /// 設置bank密碼(大廳裡面)-回應
    /// </summary>
    [StringValue("102049")]
    S_BANK_CREATE_PASSWORD_INLOBBY_RESPONSE = 202049,

    /// <summary>
    /// 變更bank密碼(大廳裡面)
    /// </summary>
    [StringValue("202050")]
    C_BANK_CHANGE_PASSWORD_INLOBBY_REQUEST = 102050,

    /// <summary>
    /// 變更bank密碼(大廳裡面)-回應
    /// </summary>
    [StringValue("102050")]
    S_BANK_CHANGE_PASSWORD_INLOBBY_RESPONSE = 202050,
    
    /// <summary>
    /// 獲取存摺明細
    /// </summary>
    [StringValue("202701")]
    C_BANK_GET_BANKBOOK_DETAILS_REQUEST = 102701,
    
    /// <summary>
    /// 獲取存摺明細-回應
    /// </summary>
    [StringValue("102701")]
    S_BANK_GET_BANKBOOK_DETAILS_RESPONSE = 202701,

    /// <summary>
    /// 發送忘記密碼新密碼
    /// </summary>
    [StringValue("202033")]
    C_SEND_FORGOTTEN_PASSWORD_NEWSLETTER_REQUEST = 102031,

    /// <summary>
    /// 發送忘記密碼新密碼-回應
    /// </summary>
    [StringValue("102031")]
    S_SEND_FORGOTTEN_PASSWORD_NEWSLETTER_RESPONSE = 202033,

    /// <summary>
    /// 檢查驗證碼且根據此資料設定bank密碼
    /// </summary>
    [StringValue("202051")]
    C_BANK_CHANGE_FORGOTTEN_PASSWORD_REQUEST = 102054,

    /// <summary>
    /// 檢查驗證碼且根據此資料設定bank密碼
    /// </summary>
    [StringValue("102054")]
    S_BANK_CHANGE_FORGOTTEN_PASSWORD_RESPONSE = 202051,
    #endregion
    #region 區域存取庫點

    /// <summary>
    /// 開啟儲值頁面
    /// </summary>
    [StringValue("211040")]
    C_ZONE_OPEN_RECHAREGE_PAGE_REQUEST = 111040,

    /// <summary>
    /// 開啟儲值頁面
    /// </summary>
    [StringValue("111040")]
    S_ZONE_OPEN_RECHAREGE_PAGE_RESPONSE = 211040,

    /// <summary>
    /// 禮包列表
    /// </summary>
    [StringValue("226002")]
    C_PURCHASE_DATA_LIST_REQUEST = 126001,

    /// <summary>
    /// 禮包列表
    /// </summary>
    [StringValue("126001")]
    S_PURCHASE_DATA_LIST_RESULT = 226002,

    /// <summary>
    /// 禮包列表 IOS 因為IOS價錢有限
    /// </summary>
    [StringValue("226004")]
    C_PURCHASE_DATA_LIST_REQUEST_IOS = 126003,

    /// <summary>
    /// 禮包列表 IOS 因為IOS價錢有限
    /// </summary>
    [StringValue("126003")]
    S_PURCHASE_DATA_LIST_RESULT_IOS = 226004,

    /// <summary>
    /// 禮包列表 官網
    /// </summary>
    [StringValue("226006")]
    C_GET_WEB_PURCHASE_DATA_REQUEST = 126005,

    /// <summary>
    /// 禮包列表 官網
    /// </summary>
    [StringValue("126005")]
    S_GET_WEB_PURCHASE_DATA_RESPONSE = 226006,
    
    /// <summary>
    /// 獲取月租訊息
    /// </summary>
    [StringValue("202045")]
    C_BANK_MONTHLY_FEE_REQUEST = 102045,


    /// <summary>
    /// 獲取月租訊息
    /// </summary>
    [StringValue("102045")]
    S_BANK_MONTHLY_FEE_RESPONSE = 202045,

    /// <summary>
    /// 新增玩家現金帳戶
    /// </summary>
    [StringValue("202046")]
    C_BANK_ADD_CASH_ACCOUNT_TO_PLAYER_REQUEST = 102046,


    /// <summary>
    /// 新增玩家現金帳戶_回應
    /// </summary>
    [StringValue("102046")]
    S_BANK_ADD_CASH_ACCOUNT_TO_PLAYER_RESPONSE = 202046,

    /// <summary>
    /// 獲取是否完成月租每日獎勵
    /// </summary>
    [StringValue("202047")]
    C_BANK_MONTHLY_DAILY_AWARD_REQUEST = 102047,


    /// <summary>
    /// 獲取是否完成月租每日獎勵
    /// </summary>
    [StringValue("102047")]
    S_BANK_MONTHLY_DAILY_AWARD_RESPONSE = 202047,

    /// <summary>
    /// 是否購買保險
    /// </summary>
    [StringValue("202053")]
    C_BANK_BUY_FEE_REQUEST = 102052,


    /// <summary>
    /// 是否購買保險
    /// </summary>
    [StringValue("102052")]
    S_BANK_BUY_FEE_RESPONSE = 202053,
    #endregion

    /// <summary>
    /// 區域金流明細_請求
    /// </summary>
    [StringValue("211041")]
    C_ZONE_CASH_GOLD_TRANSACTION_DETAIL_REQUEST = 111041,

    /// <summary>
    /// 區域金流明細_回應
    /// </summary>
    [StringValue("111041")]
    S_ZONE_CASH_GOLD_TRANSACTION_DETAIL_RESPONSE = 211041,

    #region appShop 
    /// <summary>
    /// 取得AppOrderID_請求
    /// </summary>
    [StringValue("287003")]
    C_APPLY_IAP_ORDERID = 187001,
    
    /// <summary>
    /// 取得AppOrderID_回應
    /// </summary>
    [StringValue("187001")]
    S_APPLY_IAP_ORDERID = 287003,

    /// <summary>
    /// 驗證IAP訊息是否正確並存訂單記錄_請求
    /// 此訊息是由商品訂單成功>>透過platfrom回傳data驗證資訊
    /// 
    /// </summary>
    [StringValue("287004")]
    C_VERIFY_IAP_DATA = 187002,

    /// <summary>
    /// 驗證IAP訊息是否正確並存訂單記錄_回應
    /// 此訊息是由商品訂單成功>>確認訂單資訊
    /// 因為apple的驗證需要JsonSerialize內容因此另開
    /// </summary>
    [StringValue("187002")]
    S_VERIFY_IAP_DATA = 287004,

    /// <summary>
    /// apple的驗證_請求
    /// 此訊息是由商品訂單成功>>確認訂單資訊
    /// 因為apple的驗證需要JsonSerialize內容因此另開
    /// </summary>
    [StringValue("287010")]
    C_APPLE_IAP_VERIFY = 187010,

    /// <summary>
    /// apple的驗證_回應
    /// 此訊息是由商品訂單成功>>確認訂單資訊
    /// 因為apple的驗證需要JsonSerialize內容因此另開
    /// </summary>
    [StringValue("187010")]
    S_APPLE_IAP_VERIFY = 287010,


    /// <summary>
    /// 詢問server可否發送bankbook給player_請求
    /// 此訊息是由商品訂單成功>>詢問server可否發送bankbook給player
    /// </summary>
    [StringValue("287008")]
    C_ASK_GIVE_IAP_CASH = 187007,

    /// <summary>
    /// 詢問server可否發送bankbook給player_回應
    /// 此訊息是由商品訂單成功>>詢問server可否發送bankbook給player
    /// </summary>
    [StringValue("187007")]
    S_ASK_GIVE_IAP_CASH = 287008,

    /// <summary>
    /// 詢問apple可否發放ios金流_請求
    /// </summary>
    [StringValue("287011")]
    C_APPLE_IAP_ASK_CASH = 187011,

    /// <summary>
    /// 詢問apple可否發放ios金流_回應
    /// </summary>
    [StringValue("187011")]
    S_APPLE_IAP_ASK_CASH = 287011,


    /// <summary>
    /// 儲值加成開始或更新存入爆哥加成_回應
    /// </summary>
    [StringValue("201041")]
    S_UPDATE_RECHARGE_CASH_BONUS_RESPONSE = 201041,

    /// <summary>
    /// 儲值的廳點兌換庫點(比例減少)_請求
    /// </summary>
    [StringValue("287012")]
    C_GET_DEPOSIT_EXCHANGE_BONUS_REQUEST = 187012,

    /// <summary>
    /// 儲值的廳點兌換庫點(比例減少)_回應
    /// </summary>
    [StringValue("187012")]
    S_GET_DEPOSIT_EXCHANGE_BONUS_RESPONSE = 287012,

    /// <summary>
    /// 請求銀行資訊(不帶連線指引)
    /// 此訊息是商城請求用
    /// 因為包含了IAP ID 存取，因此將請求狀開給商城
    /// </summary>
    [StringValue("202048")]
    C_BANK_INFO_REQUEST = 102048,

    /// <summary>
    /// 請求銀行資訊(不帶連線指引)
    /// 此訊息是商城請求用
    /// 因為包含了IAP ID 存取，因此將請求狀開給商城
    /// </summary>
    [StringValue("102048")]
    S_BANK_INFO_RESPONSE = 202048,


    /// <summary>
    /// 玩家第一次儲值訊號
    /// </summary>
    [StringValue("202059")]
    S_FIRST_STORE_NOTIFY = 202059,

    #endregion

    #region 代理返水
    /// <summary>
    /// 收否有新返水
    /// 此訊息為大廳請求使用
    /// </summary>
    [StringValue("202101")]
    C_CHECK_HAS_REBATE_REQUEST = 102101,

    /// <summary>
    /// 請求結果
    /// </summary>
    [StringValue("102101")]
    S_CHECK_HAS_REBATE_RESPONSE = 202101,

    /// <summary>
    /// 更新返水統計
    /// </summary>
    [StringValue("201106")]
    S_REBATE_MODIFY_TIME = 201106,
    
    /// <summary>
    /// 取得某一項目的返水
    /// </summary>
    [StringValue("202102")]
    C_GET_COMMISON_REBATE_REQUEST = 102102,

    /// <summary>
    /// 返水獲取回應
    /// </summary>
    [StringValue("102102")]
    S_GET_COMMISON_REBATE_RESPONSE = 202102,

    /// <summary>
    /// 取得某一項目的返水_月金
    /// </summary>
    [StringValue("202103")]
    C_GET_MONTHLY_DAILY_AWARD_REBATE_REQUEST = 102103,

    /// <summary>
    /// 返水獲取回應_月金
    /// </summary>
    [StringValue("102103")]
    S_GET_MONTHLY_DAILY_AWARD_REBATE_RESPONSE = 202103,

    /// <summary>
    /// 取得全部返水_月金禮金退水 每日返水
    /// </summary>
    [StringValue("202104")]
    C_GET_ALL_REBATE_REQUEST = 102104,

    /// <summary>
    /// 取得全部返水_月金禮金退水 每日返水
    /// </summary>
    [StringValue("102104")]
    S_GET_ALL_REBATE_RESPONS = 202104,

    /// <summary>
    /// 取得上線推廣所得
    /// </summary>
    [StringValue("202105")]
    C_GET_UPLINE_INVITE_REWARD_REQUEST = 102105,

    /// <summary>
    /// 取得上線推廣所得
    /// </summary>
    [StringValue("102105")]
    S_GET_UPLINE_INVITE_REWARD_RESPONSE = 202105,

    /// <summary>
    /// 取得周金
    /// </summary>
    [StringValue("202107")]
    C_GET_WEEKLY_DAILY_AWARD_REBATE_REQUEST = 102107,

    /// <summary>
    /// 取得周金
    /// </summary>
    [StringValue("102107")]
    S_GET_WEEKLY_DAILY_AWARD_REBATE_RESPONSE = 202107,
    #endregion

    #region  離線願玩局

    /// <summary>
    /// 大廳請求確認離線願玩局
    /// </summary>
    [StringValue("202052")]
    C_PLAYER_CHECK_OFFLINEKEEPDATA_REQUEST = 102051,

    /// <summary>
    /// 大廳請求確認離線願玩局
    /// </summary>
    [StringValue("102051")]
    S_PLAYER_CHECK_OFFLINEKEEPDATA_RESPONSE = 202052,

    /// <summary>
    /// 大廳請求編輯離線願玩局
    /// </summary>
    [StringValue("202054")]
    C_PLAYER_MODIFY_OFFLINEKEEPDATA_REQUEST = 102053,

    /// <summary>
    /// 大廳請求編輯離線願玩局
    /// </summary>
    [StringValue("102053")]
    S_PLAYER_MODIFY_OFFLINEKEEPDATA_RESPONSE = 202054,
    #endregion
    #endregion

	#region 服務器連線指引
    /// <summary>
    /// 請求所有機台連線指引
    /// </summary>
    [StringValue("202081")]
    C_LOBBY_HALL_MACHINEDATA_REQUEST = 102080,

    /// <summary>
    /// 請求所有機台連線指引_回應
    /// </summary>
    [StringValue("102080")]
    S_LOBBY_HALL_MACHINEDATA_RESPONSE = 202081,

    /// <summary>
    /// Dm機台連線指引
    /// </summary>   
    [StringValue("202081")]
    S_LOBBY_DM_HALL_MACHINEDATA_REQUEST = 402082,

    /// <summary>
    /// DM座位狀態位置轉換 - 大廳
    /// </summary>
    [StringValue("417006")]
    S_MGDH_HALL_SEAT_STAT_CHANGE = 417006,
    #endregion

    #region 公告
    /// <summary>
    /// 請求公告列表
    /// </summary>
    [StringValue("202060")]
    C_BULLETIN_LIST = 102060,

    /// <summary>
    /// 請求公告列表
    /// </summary>
    [StringValue("102060")]
    S_BULLETIN_LIST = 202060,

    /// <summary>
    /// 請求公告內文
    /// </summary>
    [StringValue("202061")]
    C_BULLETIN_CONTENT = 102061,

    /// <summary>
    /// 請求公告內文
    /// </summary>
    [StringValue("102061")]
    S_BULLETIN_CONTENT = 202061,

    /// <summary>
    /// 請求系統公告列表
    /// </summary>
    [StringValue("202063")]
    C_FORCIBLY_LIST = 102063,

    /// <summary>
    /// 請求系統公告列表
    /// </summary>
    [StringValue("102063")]
    S_FORCIBLY_LIST = 202063,

    /// <summary>
    /// 請求被推播的已終止帳號列表
    /// </summary>
    [StringValue("202065")]
    C_LOBBY_GET_TERMINATED_ACCOUNT_LIST_REQUEST = 102065,

    /// <summary>
    /// 請求被推播的已終止帳號列表
    /// </summary>
    [StringValue("102065")]
    S_LOBBY_GET_TERMINATED_ACCOUNT_LIST_RESPONSE = 202065,

    /// <summary>
    /// 系統公告推播
    /// </summary>
    [StringValue("211039")]
    S_ZONE_FORCIBLY_BULLETIN = 211039,

    /// <summary>
    /// 通知clients是否有新的公告
    /// </summary>
    [StringValue("202064")]
    C_BULLETIN_GET_NEW_COUNT_REQUEST = 102064,

    /// <summary>
    /// 通知clients是否有新的公告
    /// </summary>
    [StringValue("102064")]
    S_BULLETIN_GET_NEW_COUNT_RESPONSE = 202064,
    #endregion

    #region 推廣
    /// <summary>
    /// 推廣系統請求邀請代碼
    /// </summary>
    [StringValue("202110")]
    C_LOBBY_GET_INVITE_CODE_REQUEST = 102110,

    /// <summary>
    /// 推廣系統請求邀請代碼_回應
    /// </summary>
    [StringValue("102110")]
    S_LOBBY_GET_INVITE_CODE_RESPONSE = 202110,

    /// <summary>
    /// 邀請代碼請求產商邀請代碼
    /// </summary>
    [StringValue("202112")]
    C_INVITE_CODE_GET_DISTRIBUTOR_INVITE_CODE_REQUEST = 102112,

    /// <summary>
    /// 邀請代碼請求產商邀請代碼_回應
    /// </summary>
    [StringValue("102112")]
    S_INVITE_CODE_GET_DISTRIBUTOR_INVITE_CODE_RESPONSE = 202112,

    /// <summary>
    /// 產商修改過往佣金設定請求
    /// </summary>
    [StringValue("202113")]
    C_INVITE_CODE_MODIFY_DISTRIBUTOR_COMM_SETTING_REQUEST = 102113,

    /// <summary>
    /// 產商修改過往佣金設定回應
    /// </summary>
    [StringValue("102113")]
    S_INVITE_CODE_MODIFY_DISTRIBUTOR_COMM_SETTING_RESPONSE = 202113,

    /// <summary>
    /// 產商請求末端商產商列表請求
    /// </summary>
    [StringValue("202114")]
    C_INVITE_CODE_GET_SUB_DISTRIBUTOR_INFO_REQUEST = 102114,

    /// <summary>
    /// 產商請求末端商產商列表資訊回應
    /// </summary>
    [StringValue("102114")]
    S_INVITE_CODE_GET_SUB_DISTRIBUTOR_INFO_RESPONSE = 202114,

    /// <summary>
    /// 產商請求下線佣金統計請求
    /// </summary>
    [StringValue("202115")]
    C_INVITE_CODE_GET_DOWNLINE_COMM_REQUEST = 102115,

    /// <summary>
    /// 下線佣金統計回應
    /// </summary>
    [StringValue("102115")]
    S_INVITE_CODE_GET_DOWNLINE_COMM_RESPONSE = 202115,

    /// <summary>
    /// 產商設定變更廣播
    /// </summary>
    [StringValue("202116")]
    S_INVITE_CODE_DISTRIBUTOR_SETTING_NOTIFY = 202116,

    #endregion

    #region 個人頁面
    /// <summary>
    /// 個人頁面可以查看自己資訊的請求
    /// </summary>
    [StringValue("203001")]
    C_GET_CHARACTER_INFO_REQUEST = 103001,

    /// <summary>
    /// 個人頁面可以查看自己資訊的回應
    /// </summary>
    [StringValue("103001")]
    S_GET_CHARACTER_INFO_RESPONSE = 203001,

    /// <summary>
    /// 依日期搜尋取得個人下注紀錄請求_時間轉utc0
    /// </summary>
    [StringValue("203002")]
    C_SEARCH_CHARACTER_GAME_INFO_BY_DATE = 103002,

    /// <summary>
    /// 依日期搜尋取得個人下注紀錄回應_時間轉local
    /// </summary>
    [StringValue("103002")]
    S_SEARCH_CHARACTER_GAME_INFO_BY_DATE = 203002,

    /// <summary>
    /// 個人頁面查詢某個博士的所有下線(可範圍搜尋，只能搜尋20個)_請求_時間轉utc0
    /// </summary>
    [StringValue("203003")]
    C_CHARACTER_INFO_GET_DOWN_LINE_LIST_REQUEST = 103003,

    /// <summary>
    /// 個人頁面查詢某個博士的所有下線(可範圍搜尋，只能搜尋20個)_回應_時間轉UTC8
    /// </summary>
    [StringValue("103003")]
    S_CHARACTER_INFO_GET_DOWN_LINE_LIST_RESPONSE = 203003,

    /// <summary>
    /// 個人頁面查詢某個博士的下線帶來的佣金(可查詢20個返佣的player明細)_請求_時間轉utc0
    /// </summary>
    [StringValue("203004")]
    C_CHARACTER_INFO_GET_COMMISSION_DETAIL_REQUEST = 103004,

    /// <summary>
    /// 個人頁面查詢某個博士的下線帶來的佣金(可查詢20個返佣的player明細)_回應_時間轉UTC8
    /// </summary>
    [StringValue("103004")]
    S_CHARACTER_INFO_GET_COMMISSION_DETAIL_RESPONSE = 203004,

    /// <summary>
    /// 個人頁面取得下線的opid_請求
    /// </summary>
    [StringValue("203005")]
    C_GET_OP_ID_REQUEST = 103005,

    /// <summary>
    /// 個人頁面取得下線的opid_回應
    /// </summary>
    [StringValue("103005")]
    S_GET_OP_ID_RESPONSE = 203005,

    /// <summary>
    /// 改變裝置背景模式
    /// </summary>
    [StringValue("103006")]
    C_CHANGE_DEVICE_FRONT_OR_BACKGROUND_MODE = 103006,

    /// <summary>
    /// 取得每日禮金
    /// </summary>
    [StringValue("203006")]
    C_GET_DAILY_EXCHANGE_REQUEST = 103007,

    /// <summary>
    /// 取得每日禮金_回應
    /// </summary>
    [StringValue("103007")]
    S_GET_DAILY_EXCHANGE_RESPONSE = 203006,

    /// <summary>
    /// 個人頁面依日期、遊戲類型搜尋玩家下注遊戲紀錄_請求_時間轉utc0
    /// </summary>
    [StringValue("203008")]
    C_SEARCH_ITEM_TYPE_GAME_RECORD_BY_DATE_REQUEST = 103008,

    /// <summary>
    /// 個人頁面查詢某個依日期、遊戲類型搜尋玩家下注遊戲紀錄_回應_時間轉UTC8
    /// </summary>
    [StringValue("103008")]
    S_SEARCH_ITEM_TYPE_GAME_RECORD_BY_DATE_RESPONSE = 203008,
    #endregion

    #region 轉盤
    /// <summary>
    /// 確認是否可以轉盤
    /// </summary>
    [StringValue("277001")]
    C_REWARD_DAILY_ROULETTE_REQUEST = 177001,

    /// <summary>
    /// 確認是否可以轉盤
    /// </summary>
    [StringValue("177001")]
    S_REWARD_DAILY_ROULETTE_RESPONSE = 277001,
    #endregion

    #region 顯像
    /// <summary>
    /// 取得臉部圖片的AccessKey
    /// </summary>
    [StringValue("281001")]
    C_FACE_PHOTO_GET_ACCESS_KEY_REQUEST = 181001,

    /// <summary>
    /// 取得臉部圖片的AccessKey_收
    /// </summary>
    [StringValue("181001")]
    S_FACE_PHOTO_GET_ACCESS_KEY_RESPONSE = 281001,

    /// <summary>
    /// 更換個人頭像
    /// </summary>
    [StringValue("281002")]
    C_FACE_PHOTO_CHANGE_REQUEST = 181002,

    /// <summary>
    /// 更換個人頭像_收
    /// </summary>
    [StringValue("181002")]
    S_FACE_PHOTO_CHANGE_RESPONSE = 281002,


    #endregion

    #region 區域相關

    /// <summary>
    /// 區域登入請求，每次登入都會發送
    /// 表示已登入內容後的開始發言時間
    /// </summary>
    [StringValue("211002")]
    C_PLAYER_LOGIN_ZONE_REQUEST = 111001,

    /// <summary>
    /// 區域fe登入請求的回應
    /// </summary>
    [StringValue("111001")]
    S_PLAYER_LOGIN_ZONE_RESULT = 211002,

    /// <summary>
    /// 區域登入錯誤
    /// </summary>
    [StringValue("211027")]
    S_LOGIN_ZONE_ERROR = 211006,


    /// <summary>
    /// 區域同步時間
    /// </summary>
    [StringValue("211018")]
    S_PERIOD_SYNC_INFO = 211018,

    /// <summary>
    /// 區域時間同步請求
    /// </summary>
    [StringValue("211020")]
    C_PERIOD_SYNC_REQUEST = 111019,

    /// <summary>
    /// 區域時間同步回應
    /// </summary>
    [StringValue("111019")]
    S_PERIOD_SYNC_RESPONSE = 211020,

    /// <summary>
    /// 區域debug命令
    /// </summary>
    [StringValue("211022")]
    C_ZONE_DEBUG_COMMAND_REQUEST = 111021,

    /// <summary>
    /// 區域debug命令回應
    /// </summary>
    [StringValue("111021")]
    S_ZONE_DEBUG_COMMAND_RESPONSE = 211022,

    /// <summary>
    /// 換區請求
    /// </summary>
    [StringValue("21125")]
    C_PLAYER_SWITCH_ZONE_REQUEST = 111023,

    /// <summary>
    /// 換區區域認證碼回應
    /// </summary>
    [StringValue("111023")]
    S_ZONE_SWITCH_VERIFYCODE_RESPONSE = 21125,
    
    /// <summary>
    /// 區域跑馬燈
    /// </summary>
    [StringValue("211006")]
    S_ZONE_MARQUEE_TEXT = 211027,

    /// <summary>
    /// 區域玩家屬性
    /// </summary>
    [StringValue("211028")]
    S_ZONE_UPDATE_PLAYER_ATTRIBUTE = 211028,

    /// <summary>
    /// 區域玩家道具
    /// </summary>
    [StringValue("211029")]
    S_ZONE_UPDATE_PLAYER_ITEM = 211029,

    /// <summary>
    /// 區域宣告遊戲結束請求
    /// </summary>
    [StringValue("211057")]            
    C_ZONE_CHECK_DAILY_SEND_REQUEST = 111057,

    /// <summary>
    /// 區域宣告遊戲結束回應
    /// </summary>
    [StringValue("111057")]            
    S_ZONE_CHECK_DAILY_SEND_RESPONSE = 211057,


    /// <summary>
    /// 區域通知玩家使用動畫卡
    /// </summary>
    [StringValue("211032")]            
    S_ZONE_USE_ANIMATION_CARD_NOTIFY = 211032,

    /// <summary>
    /// 區域通知玩家使用靜音卡
    /// </summary>
    [StringValue("411033")]            
    S_ZONE_USE_SILENT_CARD_NOTIFY = 411033,

    /// <summary>
    /// 區域通知玩家能否獲取bankbook
    /// </summary>
    [StringValue("411054")]           
    S_ZONE_CAN_ASK_ACCOUNT_ITEM_LIST = 411054,

    /// <summary>
    /// 區域通知玩家bonus道具已經打開
    /// </summary>
    [StringValue("211037")]
    S_ZONE_RECEIVE_ITEN_FROM_BONUS_PACK = 211037,

    /// <summary>
    /// 區域通知client刷新bank相關或后台改名
    /// </summary>
    [StringValue("211045")]
    S_ZONE_MODIFY_BANK_INFO_FLAG = 211045,

    #endregion


    #region 積分系

    /// <summary>
    /// 回合式權限剩餘遊戲率輪訓請求
    /// </summary>
    [StringValue("202057")]
    C_CONTINUE_REWARD = 102057,

    /// <summary>
    /// 回合式權限剩餘遊戲率輪訓通知
    /// </summary>
    [StringValue("102057")]
    S_CONTINUE_REWARD = 202057,

    /// <summary>
    /// 回合式權限請求玩家遊戲率獎勵請求
    /// </summary>
    [StringValue("202058")]
    C_GET_CONTINUE_REWARD = 102058,

    /// <summary>
    /// 回合式權限請求玩家遊戲率獎勵回應
    /// </summary>
    [StringValue("102058")]
    S_GET_CONTINUE_REWARD = 202058,
    #endregion

    #region 自動化相關
    /// <summary>
    /// 頂層機查詢離線願玩局劵號_請求
    /// </summary>
    [StringValue("292002")]
    C_QUERY_CARD_NUMBER_INFO_REQUEST = 192001,

    /// <summary>
    /// 頂層機查詢離線願玩局劵號_回應
    /// </summary>
    [StringValue("192001")]
    S_QUERY_CARD_NUMBER_INFO_RESPONSE = 292002,
    #endregion

    #region 樂透系統相關
    /// <summary>
    /// 大樂透活動開始的遊戲資訊
    /// </summary>
    [StringValue("493003")]
    S_DAILY_LOTTERY_INFOS = 493003,

    /// <summary>
    /// 請求大樂透的中獎名單
    /// </summary>
    [StringValue("493006")]
    C_ZONE_GET_LOTTERY_PLAYER = 193005,

    /// <summary>
    /// 回應大樂透的中獎名單
    /// </summary>
    [StringValue("193005")]
    S_ZONE_GET_LOTTERY_PLAYER = 493006,

    /// <summary>
    /// 請求路線圖列表
    /// </summary>
    [StringValue("493008")]
    C_ZONE_GET_ACTIVITY_CONSUMPTION = 193007,

    /// <summary>
    /// 回應路線圖列表
    /// </summary>
    [StringValue("193007")]
    S_ZONE_GET_ACTIVITY_CONSUMPTION = 493008,

    /// <summary>
    /// 通知大樂透的中得獎玩家
    /// </summary>
    [StringValue("493009")]
    S_NOTIFY_LUCKY_LOTTERY_PLAYER_RESPONSE = 493009,

    /// <summary>
    /// 通知大樂透的中獎列表
    /// </summary>
    [StringValue("493010")]
    S_NOTIFY_LUCKY_LOTTERY_LIST_RESPONSE = 493010,

    /// <summary>
    /// 通知路徑圖獎項說明
    /// </summary>
    [StringValue("493012")]
    C_NOTIFY_AWARD_ACTIVITY_DESCRIPTION = 193011,

    /// <summary>
    /// 回應路徑圖獎項說明
    /// </summary>
    [StringValue("193011")]
    S_NOTIFY_AWARD_ACTIVITY_DESCRIPTION = 493012,

    /// <summary>
    /// 路徑圖領取獎勵
    /// </summary>
    [StringValue("393014")]
    C_AWARD_LOTTERY_BOX = 193013,

    /// <summary>
    /// 路徑圖領取獎勵
    /// </summary>
    [StringValue("193013")]
    S_AWARD_LOTTERY_BOX = 393014,

    /// <summary>
    /// 使用幸運抽獎券_請求
    /// </summary>
    [StringValue("393016")]
    C_BANK_USE_LUCKY_LOTTERY_ITEM = 193015,

    /// <summary>
    /// 使用幸運抽獎券_回應
    /// </summary>
    [StringValue("193015")]
    S_BANK_USE_LUCKY_LOTTERY_ITEM = 393016,

    /// <summary>
    /// 新的大樂透活動開始的遊戲資訊
    /// </summary>
    [StringValue("393019")]
    S_START_END_LOTTERY_ACTIVITY = 393019,
    #endregion

    #region 排行榜系統

    /// <summary>
    /// 與Server的Session已關閉
    /// </summary>
    [StringValue("104")]
    SESSION_CLOSE = 104,

    /// <summary>
    /// 排行榜請求
    /// </summary>
    [StringValue("215010")]
    C_GET_RANKING_TABLE_DATA_REQUEST = 115010,

    /// <summary>
    /// 排行榜回應
    /// </summary>
    [StringValue("115010")]
    S_GET_RANKING_TABLE_DATA_RESPONSE = 215010,

    /// <summary>
    /// 排行榜廣播
    /// </summary>
    [StringValue("215013")]
    S_RANK_START_BROADCAST = 215013,

    /// <summary>
    /// 排行榜活動狀態請求
    /// </summary>
    [StringValue("215014")]
    C_RANK_CHECK_HAS_ACTIVITY = 115014,

    /// <summary>
    /// 排行榜活動狀態通知
    /// </summary>
    [StringValue("115014")]
    S_RANK_CHECK_HAS_ACTIVITY = 215014,
    #endregion

    #region 聊天相關
    /// <summary>
    /// 聊天訊息
    /// </summary>
    [StringValue("216001")]
    C_CHANNEL_CHAT = 116001,

    /// <summary>
    /// 聊天訊息
    /// </summary>
    [StringValue("116001")]
    S_CHANNEL_CHAT = 216001,

    /// <summary>
    /// 變更頻道
    /// </summary>
    [StringValue("216002")]
    C_CHANNEL_CHANGE = 116002,

    /// <summary>
    /// 變更頻道
    /// </summary>
    [StringValue("116002")]
    S_CHANNEL_CHANGE = 216002,

    /// <summary>
    /// 加入頻道
    /// </summary>
    [StringValue("216003")]
    C_CHANNEL_JOIN = 116003,

    /// <summary>
    /// 加入頻道
    /// </summary>
    [StringValue("116003")]
    S_CHANNEL_JOIN = 216003,

    /// <summary>
    /// 創立個人頻道
    /// </summary>
    [StringValue("216004")]
    C_CREATE_OWN_CHANNEL = 116004,

    /// <summary>
    /// 創立個人頻道
    /// </summary>
    [StringValue("116004")]
    S_CREATE_OWN_CHANNEL = 216004,

    /// <summary>
    /// 取得頻道玩家列表
    /// </summary>
    [StringValue("216005")]
    C_CHANNEL_PLAYER_LIST = 116005,

    /// <summary>
    /// 取得頻道玩家列表
    /// </summary>
    [StringValue("116005")]
    S_CHANNEL_PLAYER_LIST = 216005,

    /// <summary>
    /// 取得頻道列表
    /// </summary>
    [StringValue("216006")]
    C_CHANNEL_ALL_INFO = 116006,

    /// <summary>
    /// 取得頻道列表
    /// </summary>
    [StringValue("116006")]
    S_CHANNEL_ALL_INFO = 216006,

    /// <summary>
    /// 指定時間觸發更新頻道內容
    /// </summary>
    [StringValue("216007")]
    S_TIMER_UPDATE_CHANNEL_ALL_INFO = 216007,

    /// <summary>
    /// 指定時間觸發更新玩家資訊
    /// </summary>
    [StringValue("216008")]
    S_TIMER_UPDATE_PLAYER_INFO = 216008,

    /// <summary>
    /// 關閉個人頻道
    /// </summary>
    [StringValue("216009")]
    S_OWN_CHANNEL_CLOSE = 216009,

    /// <summary>
    /// 私聊發送內容
    /// </summary>
    [StringValue("216010")]
    C_PRIVATE_CHAT = 116010,

    /// <summary>
    /// 私聊發送內容
    /// </summary>
    [StringValue("116010")]
    S_PRIVATE_CHAT = 216010,

    /// <summary>
    /// 頭貼點擊私聊發送
    /// </summary>
    [StringValue("216011")]
    C_SOCIAL_CHANGE = 116011,

    /// <summary>
    /// 頭貼點擊私聊發送
    /// </summary>
    [StringValue("116011")]
    S_SOCIAL_CHANGE = 216011,

    /// <summary>
    /// 取得社交列表
    /// </summary>
    [StringValue("216012")]
    C_GET_SOCIAL_LIST = 116012,

    /// <summary>
    /// 取得社交列表
    /// </summary>
    [StringValue("116012")]
    S_GET_SOCIAL_LIST = 216012,

    /// <summary>
    /// 對方已允許新增社交列表
    /// </summary>
    [StringValue("216013")]
    S_SOCIAL_ADMITTED = 216013,

    /// <summary>
    /// 私聊玩家狀態更改
    /// </summary>
    [StringValue("216014")]
    S_SOCIAL_IS_ONLINE = 216014,

    /// <summary>
    /// 搜尋玩家
    /// </summary>
    [StringValue("216015")]
    C_PRIVATE_SEARCH_PLAYER = 116015,

    /// <summary>
    /// 搜尋玩家
    /// </summary>
    [StringValue("116015")]
    S_PRIVATE_SEARCH_PLAYER = 216015,

    /// <summary>
    /// 社交社團搜尋玩家
    /// </summary>
    [StringValue("216016")]
    C_SEARCH_PLAYER_INFO = 116016,

    /// <summary>
    /// 社交社團搜尋玩家
    /// </summary>
    [StringValue("116016")]
    S_SEARCH_PLAYER_INFO = 216016,

    /// <summary>
    /// 加入社團
    /// </summary>
    [StringValue("216017")]
    C_JOIN_GROUP = 116017,

    /// <summary>
    /// 加入社團
    /// </summary>
    [StringValue("116017")]
    S_JOIN_GROUP = 216017,

    /// <summary>
    /// 離開社團
    /// </summary>
    [StringValue("216018")]
    C_LEAVE_GROUP = 116018,

    /// <summary>
    /// 離開社團
    /// </summary>
    [StringValue("116018")]
    S_LEAVE_GROUP = 216018,

    /// <summary>
    /// 社團邀請
    /// </summary>
    [StringValue("216019")]
    C_INVITE_GROUP = 116019,

    /// <summary>
    /// 社團邀請
    /// </summary>
    [StringValue("116019")]
    S_INVITE_GROUP = 216019,

    /// <summary>
    /// 社團邀請
    /// </summary>
    [StringValue("116020")]
    S_INVITE_INFO = 216020,

    /// <summary>
    /// 取得社團列表
    /// </summary>
    [StringValue("216022")]
    C_GROUP_PLAYER_LIST = 116022,

    /// <summary>
    /// 取得社團列表
    /// </summary>
    [StringValue("116022")]
    S_GROUP_PLAYER_LIST = 216022,

    /// <summary>
    ///  取得玩家已加入的社團列表
    /// </summary>
    [StringValue("216023")]
    C_GET_PLAYER_GROUP_LIST = 116023,

    /// <summary>
    /// 取得玩家已加入的社團列表
    /// </summary>
    [StringValue("116023")]
    S_GET_PLAYER_GROUP_LIST = 216023,

    /// <summary>
    ///  建立社團
    /// </summary>
    [StringValue("216024")]
    C_CREATE_GROUP = 116024,

    /// <summary>
    /// 建立社團
    /// </summary>
    [StringValue("116024")]
    S_CREATE_GROUP = 216024,

    /// <summary>
    /// 解散社團
    /// </summary>
    [StringValue("216025")]
    S_GROUP_CLOSE_NOTIFY = 216025,

    /// <summary>
    /// 離開社團通知
    /// </summary>
    [StringValue("216026")]
    S_KICK_LEAVE_GROUP = 216026,

    /// <summary>
    /// 取得玩家可以加入的社團列表
    /// </summary>
    [StringValue("216027")]
    C_GET_ALL_GROUP_LIST = 116027,

    /// <summary>
    /// 取得玩家可以加入的社團列表
    /// </summary>
    [StringValue("116027")]
    S_GET_ALL_GROUP_LIST = 216027,

    /// <summary>
    /// 踢除成員
    /// </summary>
    [StringValue("216028")]
    C_KICK_MEMBER = 116028,

    /// <summary>
    /// 踢除成員
    /// </summary>
    [StringValue("116028")]
    S_KICK_MEMBER = 216028,

    /// <summary>
    /// 通知創辦人加入或離開
    /// </summary>
    [StringValue("216029")]
    S_GROUP_JOIN_LEAVE_NOTIFY = 216029,

    /// <summary>
    /// 通知通訊錄加入或離開
    /// </summary>
    [StringValue("216030")]
    S_PRIVATE_ONLINE_OFFLINE_NOTIFY = 216030,

    /// <summary>
    /// 請求私聊清單
    /// </summary>
    [StringValue("216031")]
    C_GET_PRIVATE_CHAT_LIST = 116031,

    /// <summary>
    /// 請求私聊清單
    /// </summary>
    [StringValue("116031")]
    S_GET_PRIVATE_CHAT_LIST = 216031,

    /// <summary>
    /// 請求私聊離線訊息列表
    /// </summary>
    [StringValue("216032")]
    C_GET_OFFLINE_MESSAGE_LIST = 116032,

    /// <summary>
    /// 請求私聊離線訊息列表
    /// </summary>
    [StringValue("116032")]
    S_GET_OFFLINE_MESSAGE_LIST = 216032,

    /// <summary>
    /// 請求該玩家已加入的社團清單
    /// </summary>
    [StringValue("216033")]
    C_GET_PLAYER_GROUP_LIST_ONLY = 116033,

    /// <summary>
    /// 請求該玩家已加入的社團清單
    /// </summary>
    [StringValue("116033")]
    S_GET_PLAYER_GROUP_LIST_ONLY = 216033,

    /// <summary>
    /// 取得玩家該社團的審核訊息清單
    /// </summary>
    [StringValue("216034")]
    C_GET_PLAYER_INVITE_MESSAGE = 116034,

    /// <summary>
    /// 取得玩家該社團的審核訊息清單
    /// </summary>
    [StringValue("116034")]
    S_GET_PLAYER_INVITE_MESSAGE = 216034,

    /// <summary>
    /// 撤回邀請訊息
    /// </summary>
    [StringValue("216035")]
    C_CANCEL_INVITE_MESSAGE = 116035,

    /// <summary>
    /// 社團撤回邀請訊息
    /// </summary>
    [StringValue("116035")]
    S_CANCEL_INVITE_MESSAGE = 216035,

    /// <summary>
    /// 取得頻道狀態
    /// </summary>
    [StringValue("116036")]
    C_CHANNEL_OPEN_STATUS = 116036,

    /// <summary>
    /// 聊天已讀時間
    /// </summary>
    [StringValue("216037")]
    S_CHAT_READ_TIME = 216037,

    /// <summary>
    /// 搜尋玩家清單
    /// </summary>
    [StringValue("216038")]
    C_SEARCH_PLAYER_LIST = 116038,

    /// <summary>
    /// 搜尋玩家清單
    /// </summary>
    [StringValue("116038")]
    S_SEARCH_PLAYER_LIST = 216038,

    /// <summary>
    /// 客服請求
    /// </summary>
    [StringValue("116039")]
    C_SERVICE_SYS_REQUEST = 116039,

    /// <summary>
    /// 客服回應
    /// </summary>
    [StringValue("116039")]
    S_SERVICE_SYS_RESPONSE = 216039,

    /// <summary>
    /// 請求客服離線聊天訊息
    /// </summary>
    [StringValue("216041")]
    C_GET_CUSTOMER_SERVICE_OFFLINE_MESSAGE = 116041,

    /// <summary>
    /// 請求客服離線聊天訊息
    /// </summary>
    [StringValue("116041")]
    S_GET_CUSTOMER_SERVICE_OFFLINE_MESSAGE = 216041,
    #region 公頻聊天室相關

    /// <summary>
    /// 首次訊息 玩家打開公聊流覽器時發送的訊息
    /// </summary>
    [StringValue("216042")]
    C_GET_PUBLIC_LATEST_MESSAGES_REQUEST = 116042,

    /// <summary>
    /// 首次訊息回應
    /// </summary>
    [StringValue("116042")]
    S_GET_PUBLIC_LATEST_MESSAGES_RESPONSE = 216042,
    #endregion

    /// <summary>
    /// 通知server可以丟推播
    /// </summary>
    [StringValue("216045")]
    C_CHAT_PUSH_NOTIFY_REQUEST = 116045,

    /// <summary>
    /// 請求server推播內容
    /// </summary>
    [StringValue("116045")]
    S_CHAT_PUSH_NOTIFY_RESPONSE = 216045,


    /// <summary>
    /// 通知server推播狀態
    /// </summary>
    [StringValue("216046")]
    C_CHAT_PUSH_NOTIFY_STATUS_REQUEST = 116046,

    /// <summary>
    /// 請求server推播內容
    /// </summary>
    [StringValue("116046")]
    S_CHAT_PUSH_NOTIFY_STATUS_RESPONSE = 216046,

    #endregion
    
    #region DM MGDH機台相關

    /// <summary>
    /// Dm機台請求連線指引
    /// </summary>
    [StringValue("217002")]
    C_MGDH_HALL_MACHINEDATA = 117001,

    /// <summary>
    /// Dm機台接收連線指引
    /// </summary>   
    [StringValue("102080")]
    S_MGDH_HALL_MACHINEDATA = 217002,

    /// <summary>
    /// Dm機台選擇座位並進入
    /// </summary>
    [StringValue("217004")]
    C_MGDH_MACHINE_SEAT = 117003,

    /// <summary>
    /// Dm機台座位更新
    /// </summary>
    [StringValue("117003")]
    S_MGDH_MACHINE_SEAT = 217004,

    /// <summary>
    /// Dm機台驗證 - client -> game server
    /// </summary>
    [StringValue("217009")]
    C_MGDH_GAME_SEATVERIFY = 117007,

    /// <summary>
    /// Dm機台驗證[GameServer -> ZoneLb] - game server -> client
    /// </summary>
    [StringValue("117007")]
    S_MGDH_GAME_SETATVERIFY_RESPONSEFORCLIENT = 217009,

    /// <summary>
    /// Dm機台離開座位
    /// </summary>
    [StringValue("217011")]
    C_MGDH_GAME_LEAVESEAT = 117010,

    /// <summary>
    /// Dm機台離開座位
    /// </summary>
    [StringValue("117010")]
    S_MGDH_GAME_LEAVESEAT = 217011,

    /// <summary>
    /// Dm機台開始發牌
    /// </summary>
    [StringValue("217014")]
    C_GAME_MGDH_START = 117013,

    /// <summary>
    /// Dm機台開始發牌
    /// </summary>
    [StringValue("117013")]
    S_GAME_MGDH_START = 217014,

    /// <summary>
    /// Dm機台換牌
    /// </summary>
    [StringValue("217016")]
    C_GAME_MGDH_CHANGEPAI = 117015,

    /// <summary>
    /// Dm機台換牌
    /// </summary>
    [StringValue("117015")]
    S_GAME_MGDH_CHANGEPAI = 217016,

    /// <summary>
    /// Dm機台請求摸牌
    /// </summary>
    [StringValue("217018")]
    C_GAME_MGDH_MOPAI = 217017,

    /// <summary>
    /// Dm機台摸牌後的回應
    /// </summary>
    [StringValue("217017")]
    S_GAME_MGDH_MOPAI = 217018,

    /// <summary>
    /// Dm機台吃碰槓
    /// </summary>
    [StringValue("217024")]
    C_GAME_CHIBONGUN = 117023,

    /// <summary>
    /// Dm機台吃碰槓返回
    /// </summary>
    [StringValue("117023")]
    S_GAME_CHIBONGUN_BACK = 217024,

    /// <summary>
    /// Dm機台聽牌
    /// </summary>
    [StringValue("217026")]
    C_GAME_TINGPAI = 117025,

    /// <summary>
    /// Dm機台聽牌返回
    /// </summary>
    [StringValue("117025")]
    S_GAME_TINGPAI_BACK = 217026,

    /// <summary>
    /// Dm機台胡牌
    /// </summary>    
    [StringValue("217028")]
    C_GAME_HUPAI = 117027,

    /// <summary>
    /// Dm機台胡牌返回
    /// </summary>
    [StringValue("117027")]
    S_GAME_HUPAI_BACK = 217028,

    /// <summary>
    /// Dm機台海底撈月
    /// </summary>    
    [StringValue("217030")]
    C_GAME_HAIDILAOYUE = 117029,

    /// <summary>
    /// Dm機台海底撈月返回
    /// </summary>
    [StringValue("117029")]
    S_GAME_HAIDILAOYUE_BACK = 217030,

    /// <summary>
    /// Dm機台槓碰
    /// </summary>    
    [StringValue("217032")]
    C_GAME_PK = 117031,

    /// <summary>
    /// Dm機台槓碰返回
    /// </summary>
    [StringValue("117031")]
    S_GAME_PK_BACK = 217032,

    /// <summary>
    /// Dm機台拋棄牌
    /// </summary>     
    [StringValue("217034")]
    C_GAME_DROP_PAI = 117033,

    /// <summary>
    /// Dm機台拋棄牌返回
    /// </summary>
    [StringValue("117033")]
    S_GAME_DROP_PAI_BACK = 217034,

    /// <summary>
    /// Dm機台一局結束請求
    /// </summary>    
    [StringValue("217036")]
    C_GAME_FINFISH = 117035,

    /// <summary>
    /// Dm機台一局結束返回
    /// </summary>    
    [StringValue("117035")]
    S_GAME_FINFISH_BACK = 217036,
    /// <summary>
    /// Dm機台正式開始下一局通知
    /// </summary>
    [StringValue("217099")]
    S_MGDH_GAME_GOTO_NEXT = 217099,

    /// <summary>
    /// Dm機台是否托管
    /// </summary>    
    [StringValue("217037")]
    C_GAME_AUTO_PLAY = 117037,

    /// <summary>
    /// Dm機台是否托管
    /// </summary>    
    [StringValue("117037")]
    S_GAME_AUTO_PLAY_BACK = 217037,

    /// <summary>
    /// Dm機台是否托管
    /// </summary>    
    [StringValue("217039")]
    C_GAME_DONDEN = 117038,

    /// <summary>
    /// Dm機台是否托管
    /// </summary>    
    [StringValue("117038")]
    S_GAME_DONDEN_BACK = 217039,

    /// <summary>
    /// Dm機台定牌請求
    /// </summary>       
    [StringValue("217041")]
    C_GAME_TWISTPAI = 117040,

    /// <summary>
    /// Dm機台定牌回應
    /// </summary>       
    [StringValue("217017")]
    S_GAME_TWISTPAI_BACK = 217041,

    /// <summary>
    /// Dm機台認輸要求
    /// </summary>       
    [StringValue("217043")]
    C_GAME_DRAW = 117042,

    /// <summary>
    /// Dm機台認輸要求回應
    /// </summary>       
    [StringValue("117042")]
    S_GAME_DRAW_BACK = 217043,

    /// <summary>
    ///  // DM 機台請求玩家戰績統計
    /// </summary>   
    [StringValue("217102")]
    C_MGDH_GAME_HISTORY_RECORD = 117101,

    /// <summary>
    /// DM 機台請求玩家戰績統計
    /// </summary>   
    [StringValue("117101")]
    S_MGDH_GAME_HISTORY_RECORD = 217102,

    /// <summary>
    /// DM機台玩家回滾
    /// </summary>   
    [StringValue("217103")]
    C_MGDH_GAME_ROLL_BACK = 117103,

    /// <summary>
    /// DM機台玩家回滾
    /// </summary>   
    [StringValue("117103")]
    S_MGDH_GAME_ROLL_BACK = 217103,
    /// <summary>
    /// DM機台廣播簡易歷史資料
    /// </summary>   
    [StringValue("217107")]
    S_MGDH_BROCAST_SIMPLEHISTORY_DATA = 217107,

    #endregion
    #region DM 嘿虐機台相關

    /// <summary>
    /// Dm嘿虐機台請求連線指引
    /// </summary>
    [StringValue("218002")]
    C_HALLOWEEN_HALL_MACHINEDATA = 118001,

    /// <summary>
    /// Dm嘿虐機台接收連線指引
    /// </summary>   
    [StringValue("102080")]
    S_HALLOWEEN_HALL_MACHINEDATA = 218002,
    /// <summary>
    /// Dm水果機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_FRUIT_HALL_MACHINEDATA = 129001,

    /// <summary>
    /// Dm水果機台選擇座位
    /// </summary>
    [StringValue("229003")]
    CDM_FRUIT_DOSEAT = 129002,

    /// <summary>
    /// Dm水果機台選擇座位
    /// </summary>
    [StringValue("129002")]
    SDM_FRUIT_DOSEAT = 229003,

    /// <summary>
    /// Dm水果機台驗證Request
    /// </summary>
    [StringValue("2290006")]
    C_FRUIT_VERIFY = 1290005,

    /// <summary>
    /// Dm水果機台驗證Response
    /// </summary>
    [StringValue("1290005")]
    S_FRUIT_VIERFY = 2290006,

    /// <summary>
    /// 水果機台進入遊戲
    /// </summary>
    [StringValue("229005")]
    C_SLOT_FRUIT_DO_SEAT = 129004,

    /// <summary>
    /// 水果機台進入遊戲
    /// </summary>
    [StringValue("129004")]
    GAME_SLOT_FRUIT_DO_SEAT = 229005,

    /// <summary>
    /// Dm水果機台離座Request
    /// </summary>
    [StringValue("2290010")]
    C_FRUIT_LEAVE = 1290009,

    /// <summary>
    /// Dm水果機台離座Response
    /// </summary>
    [StringValue("1290009")]
    S_FRUIT_LEAVE = 2290010,


    /// <summary>
    /// Dm嘿虐機台選擇座位並進入
    /// </summary>
    [StringValue("218004")]
    C_HALLOWEEN_MACHINE_SEAT = 118003,

    /// <summary>
    /// Dm嘿虐機台座位更新
    /// </summary>
    [StringValue("118003")]
    S_HALLOWEEN_MACHINE_SEAT = 218004,

    /// <summary>
    /// 小瑪莉機台進入遊戲
    /// </summary>
    [StringValue("218005")]
    C_SLOT_SYM3X3HALLOWEEN_DO_SEAT = 118005,

    /// <summary>
    /// 小瑪莉機台進入遊戲
    /// </summary>
    [StringValue("118005")]
    GAME_SLOT_SYM3X3HALLOWEEN_DO_SEAT = 218005,

    /// <summary>
    /// Dm嘿虐機台-MG檢查座位
    /// </summary>   
    [StringValue("418005")]
    C_HALLOWEEN_CHECK_SEAT_CUREENT_DATA = 418004,

    /// <summary>
    /// Dm嘿虐機台-MG檢查座位
    /// </summary>   
    [StringValue("418004")]
    S_HALLOWEEN_CHECK_SEAT_CUREENT_DATA = 418005,

    /// <summary>
    /// DM座位狀態位置轉換 - 大廳
    /// </summary>
    [StringValue("418006")]
    S_HALLOWEEN_HALL_SEAT_STAT_CHANGE = 418006,

    /// <summary>
    /// Dm嘿虐機台選擇驗證 - client -> game server
    /// </summary>
    [StringValue("418008")]
    C_HALLOWEEN_GAME_SEATVERIFY = 118007,
    
    /// <summary>
    /// Dm嘿虐機台選擇驗證 - game server -> client
    /// </summary>
    [StringValue("118007")]
    S_HALLOWEEN_GAME_SEATVERIFY_RESPONSE = 418008,
    /// <summary>
    ///Dm嘿虐機台spin Part1（按鈕開始）
    /// </summary>
    [StringValue("2118005")]
    C_HALLOWEEN_SPIN = 118008,

    /// <summary>
    ///Dm嘿虐機台spin Part2（結算得分）
    /// </summary>
    [StringValue("118008")]
    S_HALLOWEEN_SPIN_RESPONSE = 2118005,
    /// <summary>
    /// Dm嘿虐機台離座位
    /// </summary>
    [StringValue("218006")]
    C_HALLOWEEN_GAME_LEAVESEAT = 118009,

    /// <summary>
    /// Dm嘿虐機台離座位
    /// </summary>
    [StringValue("118009")]
    S_HALLOWEEN_GAME_LEAVESEAT = 218006,

    /// <summary>
    /// 廣播給所有試玩使用者燈號結果用
    /// </summary>
    [StringValue("218012")]
    S_HALLOWEEN_BROCAST_SIMPLEDATA = 218012,

    /// <summary>
    /// 嘿虐機台請求歷史戰績
    /// </summary>
    [StringValue("218009")]
    C_HALLOWEEN_HISTORYRECORD = 118010,

    /// <summary>
    /// 嘿虐機台請求歷史戰績回應
    /// </summary>
    [StringValue("118010")]
    S_HALLOWEEN_HISTORYRECORD_BACK = 218009,

    /// <summary>
    /// 嘿虐DM座位狀態位置轉換-遊戲-大廳
    /// </summary>
    [StringValue("218007")]
    S_DM_HALLOWEEN_SEATSTATCHANGE = 218007,

    /// <summary>
    /// 水果DM座位狀態位置轉換-遊戲-大廳
    /// </summary>
    [StringValue("2290012")]
    SDM_FRUIST_SEATSTATUPDATE = 2290012,

    /// <summary>
    /// DM機台同步推播燈號用
    /// </summary>
    [StringValue("218008")]
    S_DM_BROCAST_LIGHTSTATCHANGE = 218008,

    #endregion





    /// <summary>
    /// 服務器告知玩家踢出遊戲登入(這通不用封GM帳號)
    /// </summary>
    [StringValue("201037")]
    S_ACCOUNT_CHARACTER_KICK_BY_SERVER = 201037,

    /// <summary>
    /// 大廳廳比回應
    /// </summary> 
    [StringValue("202032")]
    S_LOBBY_BROADCAST_HALLTYPELIST_RESPONSE = 202032,


    /// <summary>
    /// 索罟財神機台請求聖盃
    /// </summary>
    [StringValue("219012")]
    C_SGJS_DM_HALL_MACHINEDATA_REQUEST = 119011,

    /// <summary>
    /// 索罟財神機台請求聖盃
    /// </summary>
    [StringValue("102080")]
    S_SGJS_DM_HALL_MACHINEDATA_RESULT = 219012,

    /// <summary>
    /// 索罟財神機台選坐
    /// </summary>
    [StringValue("219014")]
    C_SGJS_DM_ENTER_SEAT_REQUEST = 119013,

    /// <summary>
    /// 索罟財神機台選坐
    /// </summary>
    [StringValue("119013")]
    S_SGJS_DM_ENTER_SEAT_RESULT = 219014,

    /// <summary>
    /// 索罟財神機台進入遊戲
    /// </summary>
    [StringValue("219018")]
    C_SLOT_ITEM_BOX_DO_SEAT = 119017,

    /// <summary>
    /// 索罟財神機台進入遊戲
    /// </summary>
    [StringValue("119017")]
    GAME_SLOT_ITEM_BOX_DO_SEAT = 219018,

    /// <summary>
    /// 索罟財神機台驗證座位
    /// </summary>
    [StringValue("219020")]
    C_SGJS_GAME_SEATVERIFY_REQUEST = 119019,

    /// <summary>
    /// 索罟財神機台驗證座位
    /// </summary>
    [StringValue("119019")]
    S_SGJS_GAME_SEATVERIFY_RESULT = 219020,

    /// <summary>
    /// 索罟財神機台離開座位
    /// </summary>
    [StringValue("219022")]
    C_SGJS_GAME_LEAVESEAT_REQUEST = 119021,

    /// <summary>
    /// 索罟財神機台離開座位
    /// </summary>
    [StringValue("119021")]
    S_SGJS_GAME_LEAVESEAT_RESULT = 219022,

    /// <summary>
    /// 索罟財神機台DM座位狀態位置轉換
    /// </summary>
    [StringValue("219023")]
    S_SGJS_DM_SEAT_STATUS_UPDATE = 219023,

    /// <summary>
    /// 索罟財神機台獲取戰績
    /// </summary>
    [StringValue("219025")]
    C_SGJS_GAME_HISTORY_RECORD_REQUEST = 119024,

    /// <summary>
    /// 索罟財神機台獲取戰績
    /// </summary>
    [StringValue("119024")]
    S_SGJS_GAME_HISTORY_RECORD_RESULT = 219025,

    /// <summary>
    /// 索罟財神DM座位狀態位置轉換 - 大廳
    /// </summary>
    [StringValue("219026")]
    S_SGJS_SEAT_HISTORY_UPDATE = 219026,

    /// <summary>
    /// 索罟財神機台spin
    /// </summary>
    [StringValue("219002")]
    C_SGJS_SPIN_REQUEST = 119001,

    /// <summary>
    /// 索罟財神機台spin回應
    /// </summary>
    [StringValue("119001")]
    S_SGJS_SPIN_RESULT = 219002,


    /// <summary>
    /// 索罟財神機台取得分數
    /// </summary>
    [StringValue("119003")]
    C_SGJS_GET_SCORE = 119003,

    /// <summary>
    /// 索罟財神機台印章選擇
    /// </summary>
    [StringValue("219005")]
    C_SGJS_STAMP_SELECT_STAMP = 119004,

    /// <summary>
    /// 索罟財神機台印章選擇回應
    /// </summary>
    [StringValue("119004")]
    S_SGJS_STAMP_SELECT_STAMP_RESULT = 219005,

    /// <summary>
    /// 索罟財神機台球獎勵選擇請求
    /// </summary>
    [StringValue("219007")]
    C_SGJS_BALL_SELECT_REQUEST = 119006,

    /// <summary>
    /// 索罟財神機台球獎勵選擇請求
    /// </summary>
    [StringValue("119006")]
    S_SGJS_BALL_SELECT_RESULT = 219007,

    /// <summary>
    /// 索罟財神機台插旗請求
    /// </summary>
    [StringValue("219009")]
    C_SGJS_FLAG_SELECT_REQUEST = 119008,

    /// <summary>
    /// 索罟財神機台插旗回應
    /// </summary>
    [StringValue("119008")]
    S_SGJS_FLAG_SELECT_RESULT = 219009,

    /// <summary>
    /// 索罟財神機台取得分數
    /// </summary>
    [StringValue("119003")]
    S_SGJS_GET_SCORE_RESULT = 219010,

    #region 公用機台
    /// <summary>
    /// 公用KENO機台玩家資訊請求
    /// </summary>
    [StringValue("221003")]
    C_SLOT_COMMON_DM_SEAT_PLAYER_INFO_REQUEST = 121001,

    /// <summary>
    /// 公用KENO機台玩家資訊回應
    /// </summary>
    [StringValue("121001")]   
    S_SLOT_COMMON_DM_SEAT_PLAYER_INFO_RESULT = 221003,

    /// <summary>
    /// 公用KENO機台斷線後進來自動更新畫面(機台方面)
    /// </summary>
    [StringValue("121004")]
    C_SLOT_COMMON_DM_SET_RECV_SEAT_UPDATE_PAGE_REQUEST = 121004,

    /// <summary>
    /// 公用KENO機台取消自動模式()
    /// </summary>
    [StringValue("121005")]
    C_SLOT_COMMON_STOP_AUTO_SPIN_OPTION_REQUEST = 121005,

    /// <summary>
    /// 公用DM機台選擇座位
    /// </summary>
    [StringValue("221002")]
    C_Common_DM_DO_SEAT = 121002,

    /// <summary>
    /// 公用DM機台選擇座位
    /// </summary>
    [StringValue("121002")]
    S_Common_DM_DO_SEAT = 221002,

    /// <summary>
    /// 公用大廳機台進入遊戲
    /// </summary>
    [StringValue("221006")]
    C_SLOT_COMMON_GAMELOBBY_DO_SEAT = 121006,

    /// <summary>
    /// 公用大廳機台進入遊戲
    /// </summary>
    [StringValue("121006")]
    GAME_GAMELOBBY_SEAT_DO_SEAT = 221006,
    #endregion

    #region 大紅包機台
    /// <summary>
    /// 大紅包領取請求
    /// </summary>
    [StringValue("222002")]
    C_BUILDHONBOGIFT_REQUEST = 122001,

    /// <summary>
    /// 大紅包領取回覆
    /// </summary>
    [StringValue("122001")]   
    S_BUILDHOBOGIFT_RESPONSE = 222002,

    /// <summary>
    /// 大紅包抽獎回合請求
    /// </summary>
    [StringValue("222004")]
    C_CUSTOMLUCKDRAW_REQUEST = 122003,

    /// <summary>
    /// 大紅包抽獎回合回覆
    /// </summary>
    [StringValue("122003")]   
    S_CUSTOMLUCKDRAW_RESPONSE = 222004,

    /// <summary>
    /// 啟動運勢罐拉霸_請求
    /// </summary>
    [StringValue("222006")]
    C_OFFICIALDRAW_REQUEST = 122005,

    /// <summary>
    /// 啟動運勢罐拉霸_回應
    /// </summary>
    [StringValue("122005")]
    S_OFFICIALDRAW_RESPONSE = 222006,

    /// <summary>
    /// 廣播_運勢罐拉霸
    /// </summary>
    [StringValue("222007")]
    S_OFFICIAL_BROCAST_RESPONSE = 222007,

    /// <summary>
    /// 啟動運勢罐拉霸_子彈
    /// </summary>
    [StringValue("222008")]
    S_OFFICIAL_BULLET_RESPONSE = 222008,

    /// <summary>
    /// 紅包機台請求最新紅包池ID
    /// </summary>
    [StringValue("222010")]   
    C_CUSTOM_HONBODATA_GROUPID = 122009,

    /// <summary>
    /// 紅包機台請求最新紅包池ID
    /// </summary>
    [StringValue("122009")]   
    S_CUSTOM_HONBODATA_GROUPID = 222010,

    /// <summary>
    /// 紅利點同步推播
    /// </summary>
    [StringValue("224002")]   
    S_REDPOINT_UPDATE = 224002,
    #endregion

    #region 任務系統相關
    /// <summary>
    /// 請求任務資料
    /// </summary>
    [StringValue("280001")] 	
    C_GET_MONTH_DAILY_MISSION_REQUEST = 180001,


    /// <summary>
    /// 請求任務資料-回應
    /// </summary>
    [StringValue("180001")] 	
    S_GET_MONTH_DAILY_MISSION_RESPONSE = 280001,

    /// <summary>
    /// 同步任務進度
    /// </summary>
    [StringValue("280002")] 	
    S_UPDATE_DAILY_MISSION_PROGRESS = 280002,


    /// <summary>
    /// 領取任務獎勵
    /// </summary>
    [StringValue("280003")] 	
    C_GET_DAILY_MISSION_REWARD_REQUEST = 180003,

    /// <summary>
    /// 領取任務獎勵-回應
    /// </summary>
    [StringValue("180003")] 	
    S_GET_DAILY_MISSION_REWARD_RESPONSE = 280003,


    /// <summary>
    /// 重置任務狀態_測試用
    /// </summary>
    [StringValue("280007")] 	
    C_RESET_MISSION_REQUEST = 180007,

    /// <summary>
    /// 重置任務狀態回應
    /// </summary>    
    [StringValue("180007")] 	
    S_RESET_MISSION_RESPONSE = 280007,

    /// <summary>
    /// 更新游戲任務統計
    /// </summary>
    [StringValue("280010")] 	
    S_UPDATE_DAILY_MISSION_INFOS = 280010,

    #endregion

    #region 水果老虎機
    /// <summary>
    /// 取得遊戲Jackpot擊敗金額
    /// </summary>
    [StringValue("298009")] 	
    C_GET_GAME_JACKPOT_MONEY = 198006,

    /// <summary>
    /// 取得遊戲Jackpot擊敗金額回應
    /// </summary>
    [StringValue("198006")] 	
    S_GET_JACKPOT_MONEY_BACK = 298009,


    /// <summary>
    /// 廣播-水果jackpot廣播
    /// </summary>
    [StringValue("298010")]
    S_BROCAST_JACKPOT_MONEY = 298010,

    /// <summary>
    /// 水果spin請求
    /// </summary>
    [StringValue("2290008")]
    C_FRUIT_SPIN = 1290007,


    /// <summary>
    /// 水果spin返回
    /// </summary>
    [StringValue("1290007")]
    S_FRUIT_SPIN = 2290008,


    /// <summary>
    /// 水果請求歷史記錄
    /// </summary>
    [StringValue("2290016")]
    C_FRUIT_HISTORY_DATA = 1290015,


    /// <summary>
    /// 水果歷史記錄接收
    /// </summary>
    [StringValue("1290015")]
    S_FRUIT_HISTORY_DATA = 2290016,

    /// <summary>
    /// Dm水果機台非同步廣播成局小結算
    /// </summary>
    SDM_FRUIT_ASYNC_HISTORYDATA = 2290018,
    #endregion 

    #region DM 金鼠創財機台相關
    /// <summary>
    /// 金鼠創財機台Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("223001")]
    C_SLOT_DM_DOSEAT = 1100001,

    /// <summary>
    /// 金鼠創財機台Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_KOWC_DOSEAT_BACK = 223001,

    /// <summary>
    /// 金鼠創財機台Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_KOWC_HALL_MACHINEDATA = 223003,

    /// <summary>
    /// 金鼠創財機台DM座位狀態位置轉換
    /// </summary>
    [StringValue("223004")]
    SDM_KOWC_SEATSTATUPDATE = 223004,

    /// <summary>
    /// 金鼠創財機驗證Request
    /// </summary>
    [StringValue("2100010")]
    C_SLOT_DOSEAT_VERIFY = 1100006,

    /// <summary>
    /// 金鼠創財機驗證Response
    /// </summary>
    [StringValue("1100006")]
    S_SLOT_DOSEAT_VERIFY_BACK = 2100010,

    /// <summary>
    /// 金鼠創財機台離座Request
    /// </summary>
    [StringValue("2100014")]
    C_SLOT_GAMELEAVE = 2100013,

    /// <summary>
    /// 金鼠創財機台離座Response
    /// </summary>
    [StringValue("2100013")]
    S_SLOT_GAMELEAVEBACK = 2100014,

    /// <summary>
    /// 金鼠創財機台歷史戰績請求
    /// </summary>
    [StringValue("223008")]
    C_KOWC_HISTORY_DATA = 123007,

    /// <summary>
    /// 金鼠創財機台歷史戰績請求
    /// </summary>
    [StringValue("123007")]
    S_KOWC_HISTORY_DATA = 223008,

    /// <summary>
    /// 金鼠創財機台遊戲正式開始請求
    /// </summary>
    [StringValue("223006")]
    C_KOWC_SLOT_SPIN = 223005,

    /// <summary>
    /// 金鼠創財機台遊戲正式開始請求
    /// </summary>
    [StringValue("223005")]
    S_KOWC_SLOT_SPIN = 223006,

    /// <summary>
    /// DM機台非同步成局廣播
    /// </summary>
    [StringValue("323009")]
    SDM_KOWC_ASYNC_HISTORYDATA = 223010,
    /// <summary>
    /// DM機台非同步成局廣播
    /// </summary>
    [StringValue("223010")]
    S_KOWC_ASYNC_HISTORYDATA = 323009,

    /// <summary>
    /// DM機台離線遊戲
    /// </summary>
    [StringValue("323011")]
    C_KOWC_TEST_SLOT_SPIN = 123012,

    /// <summary>
    /// DM機台離線遊戲
    /// </summary>
    [StringValue("123012")]
    S_KOWC_OFFLINE_SPIN = 323011,
    #region 跑馬燈
    /// <summary>
    /// 推送跑馬燈
    /// </summary>
    [StringValue("1100015")]
    C_SLOT_MARQUEEPOST = 1100015,
    #endregion
    #endregion
    #region 百家樂相關
    /// <summary>
    /// 百家樂區域初始資訊
    /// </summary>
    [StringValue("230001")]
    S_BACR_INIT_DATA = 230001,

    /// <summary>
    /// 百家樂發牌開始
    /// </summary>
    S_BACR_SHUFFLE_START = 230002,

    /// <summary>
    /// 百家樂棄牌開始
    /// </summary>
    S_BACR_DISCARD_START = 230003,

    /// <summary>
    /// 百家樂下注開始
    /// </summary>
    S_BACR_PLAYER_BET_START = 230004,

    /// <summary>
    /// 百家樂下注請求
    /// </summary>
    [StringValue("230006")]
    C_BACR_PLAYER_BET_REQUEST = 130005,

    /// <summary>
    /// 百家樂下注結果
    /// </summary>
    [StringValue("130005")]
    S_BACR_PLAYER_BET_RESULT = 230006,

    /// <summary>
    /// 百家樂廣播下注金額
    /// </summary>
    S_BACR_BROADCAST_PLAYER_BET_INFO = 230007,

    /// <summary>
    /// 百家樂發牌開始
    /// </summary>
    S_BACR_DEALT_START = 230008,

    /// <summary>
    /// 百家樂翻牌開始
    /// </summary>
    S_BACR_OPEN_CARD_START = 230009,

    /// <summary>
    /// 百家樂補牌開始
    /// </summary>
    S_BACR_HITS_START = 230010,

    /// <summary>
    /// 百家樂結算開始
    /// </summary>
    S_BACR_CALCULATE_SCORE_START = 230011,

    /// <summary>
    /// 百家樂賭場大廳守門員入桌
    /// </summary>
    S_BACR_DOORMAN_DOSEAT_BACK = 230014,

    /// <summary>
    /// 百家樂看板入桌驗證回傳
    /// </summary>
    S_BACR_DOSEATVERIFY = 230017,

    /// <summary>
    /// 百家樂賭場大廳守門員桌台人數更新
    /// </summary>
    S_BACR_DOORMAN_TABLEINFO_UPDATE = 230015,

    /// <summary>
    /// 百家樂看板桌台清單
    /// </summary>
    S_BACR_DOORMAN_TABLE_LIST = 230016,

    /// <summary>
    /// 百家樂看板桌台游戏结果项目
    /// </summary>
    S_BACR_DOORMAN_TABLE_GAME_RESULT_UPDATE = 230019,

    /// <summary>
    /// 百家樂等待開始訊息
    /// </summary>
    S_BACR_WAIT_TO_START = 230021,

    /// <summary>
    /// 百家樂閒置訊息
    /// </summary>
    S_BACR_IDLE_START = 230022,

    /// <summary>
    /// 更新下注角色的活动连击数
    /// </summary>
    S_BACR_UPDATE_ACTIVITY_COMBOS = 230023,
    #endregion
    #region 造財金蛙機台
    /// <summary>
    /// SERVER -> ZONE 非同步廣播
    /// </summary>
    [StringValue("232002")]
    SDM_ZCJB_ASYNC_HISTORYDATA = 232002,

    /// <summary>
    /// 造財金蛙機台Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_ZCJB_DOSEAT_BACK = 232003,

    /// <summary>
    /// 造財金蛙DM座位狀態位置轉換
    /// </summary>
    [StringValue("232004")]
    SDM_ZCJB_SEATSTATUPDATE = 232004,

    /// <summary>
    /// 造財金蛙機台Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_ZCJB_HALL_MACHINEDATA = 232005,

    #region 造財金蛙機台Spin
    /// <summary>
    /// 造財金蛙機台遊戲正式開始請求
    /// </summary>
    [StringValue("232007")]
    C_ZCJB_SLOT_SPIN = 132006,

    /// <summary>
    /// 造財金蛙機台遊戲正式開始請求
    /// </summary>
    [StringValue("132006")]
    S_ZCJB_SLOT_SPIN = 232007,
    #endregion

    #region 造財金蛙機台歷史資訊
    /// <summary>
    /// 造財金蛙機台歷史戰績請求
    /// </summary>
    [StringValue("232009")]
    C_ZCJB_HISTORY_DATA = 132008,

    /// <summary>
    /// 造財金蛙機台歷史戰績請求
    /// </summary>
    [StringValue("132008")]
    S_ZCJB_HISTORY_DATA = 232009,
    #endregion
    #endregion

    #region 麗莎印紗囚機台
    /// <summary>
    /// 麗莎印紗囚機台Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_LNSN_DOSEAT_BACK = 231003,

    /// <summary>
    /// 麗莎印紗囚DM座位狀態位置轉換
    /// </summary>
    [StringValue("231004")]
    SDM_LNSN_SEATSTATUPDATE = 231004,

    /// <summary>
    /// 麗莎印紗囚機台Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_LNSN_HALL_MACHINEDATA = 231005,

    /// <summary>
    /// 麗莎印紗囚機台進入遊戲
    /// </summary>
    [StringValue("231001")]
    C_SLOT_LNSN_DO_SEAT = 131001,

    /// <summary>
    /// 麗莎印紗囚機台進入遊戲
    /// </summary>
    [StringValue("131001")]
    GAME_SLOT_LNSN_DO_SEAT = 231001,

    #region LNSN機台歷史資訊
    /// <summary>
    /// 麗莎歷史戰績請求
    /// </summary>
    [StringValue("231009")]
    C_LNSN_HISTORY_DATA = 131008,

    /// <summary>
    /// 麗莎歷史戰績請求
    /// </summary>
    [StringValue("131008")]
    S_LNSN_HISTORY_DATA = 231009,
    #endregion
    #region LNSN機台Spin
    /// <summary>
    /// 麗莎遊戲正式開始請求
    /// </summary>
    [StringValue("231007")]
    C_LNSN_SLOT_SPIN = 131006,

    /// <summary>
    /// 麗莎遊戲正式開始請求
    /// </summary>
    [StringValue("131006")]
    S_LNSN_SLOT_SPIN = 231007,
    #endregion

    /// <summary>
    /// DM機台非同步成局廣播
    /// </summary>
    [StringValue("231002")]
    SDM_LNSN_ASYNC_HISTORYDATA = 231002,
    #endregion

    #region 咬貓王子標題
    /// <summary>
    /// 咬貓王子標題Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_YZWZ_DOSEAT_BACK = 233003,

    /// <summary>
    /// 咬貓王子標題DM座位狀態位置轉換
    /// </summary>
    [StringValue("233004")]
    SDM_YZWZ_SEATSTATUPDATE = 233004,

    /// <summary>
    /// 咬貓王子標題Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_YZWZ_HALL_MACHINEDATA = 233005,

    #region YZWZ機台Spin
    /// <summary>
    /// 咬貓王子標題遊戲正式開始請求
    /// </summary>
    [StringValue("233006")]
    C_YZWZ_SLOT_SPIN = 133006,

    /// <summary>
    /// 咬貓王子標題遊戲正式開始請求
    /// </summary>
    [StringValue("133006")]
    S_YZWZ_SLOT_SPIN = 233006,
    #endregion

    #region YZWZ機台歷史資訊
    /// <summary>
    /// 咬貓王子標題歷史戰績請求
    /// </summary>
    [StringValue("233007")]
    C_YZWZ_HISTORY_DATA = 133007,

    /// <summary>
    /// 咬貓王子標題歷史戰績請求
    /// </summary>
    [StringValue("133007")]
    S_YZWZ_HISTORY_DATA = 233007,
    #endregion
    /// <summary>
    /// DM機台非同步成局廣播
    /// </summary>
    [StringValue("233002")]
    SDM_YZWZ_ASYNC_HISTORYDATA = 233002,


    #endregion

    #region 魔界王標題

    /// <summary>
    /// 遊戲內累積獎勵廣播
    /// </summary>
    [StringValue("235002")]
    S_MAGIC_ASYNC_HISTORYDATA = 335001,

    /// <summary>
    /// Dm嗨膜王機台非同步廣播成局小結算
    /// 
    /// </summary>
    [StringValue("335001")]
    SDM_MAGIC_ASYNC_HISTORYDATA = 235002,

    /// <summary>
    /// 魔界王機台Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_MAGIC_DOSEAT_BACK = 235003,

    /// <summary>
    /// 魔界王標題DM座位狀態位置轉換
    /// </summary>
    SDM_MAGIC_SEATSTATUPDATE = 235004,

    /// <summary>
    /// 魔界王機台Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_MAGIC_HALL_MACHINEDATA = 235005,
    #region MAGIC機台Spin
    /// <summary>
    /// 魔界王標題遊戲正式開始請求
    /// </summary>
    [StringValue("235006")]
    C_MAGIC_SLOT_SPIN = 135006,

    /// <summary>
    /// 魔界王標題遊戲正式開始請求
    /// </summary>
    [StringValue("135006")]
    S_MAGIC_SLOT_SPIN = 235006,
    #endregion

    #region MAGIC機台歷史資訊
    /// <summary>
    /// 魔界王標題歷史戰績請求
    /// </summary>
    [StringValue("235007")]
    C_MAGIC_HISTORY_DATA = 135007,

    /// <summary>
    /// 魔界王標題歷史戰績請求
    /// </summary>
    [StringValue("135007")]
    S_MAGIC_HISTORY_DATA = 235007,
    #endregion

    #endregion
    #region 財神被玩爆標題
    /// <summary>
    /// 財神被玩爆標題非同步廣播成局小結算
    /// </summary>
    SDM_BALL_ASYNC_HISTORYDATA = 234002,

    /// <summary>
    /// 財神被玩爆標題Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_BALL_DOSEAT_BACK = 234003,

    /// <summary>
    /// 財神被玩爆標題DM座位狀態位置轉換
    /// </summary>
    SDM_BALL_SEATSTATUPDATE = 234004,

    /// <summary>
    /// 財神被玩爆標題Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_BALL_HALL_MACHINEDATA = 234005,

    #region BALL機台Spin
    /// <summary>
    /// 財神被玩爆標題遊戲正式開始請求
    /// </summary>
    [StringValue("234006")]
    C_BALL_SLOT_SPIN = 134006,

    /// <summary>
    /// 財神被玩爆標題遊戲正式開始請求
    /// </summary>
    [StringValue("134006")]
    S_BALL_SLOT_SPIN = 234006,
    #endregion

    #region BALL機台歷史資訊
    /// <summary>
    /// 財神被玩爆標題歷史戰績請求
    /// </summary>
    [StringValue("234007")]
    C_BALL_HISTORY_DATA = 134007,

    /// <summary>
    /// 財神被玩爆標題歷史戰績請求
    /// </summary>
    [StringValue("134007")]
    S_BALL_HISTORY_DATA = 234007,
    #endregion
    #endregion
    #region 農場系列機台
    /// <summary>
    /// 後台推送農場的機台任意飛
    /// </summary>
    SDM_FARM_ASYNC_HISTORYDATA = 236002,

    /// <summary>
    /// 農場機台DM座位狀態位置轉換
    /// </summary>
    SDM_FARM_SEATSTATUPDATE = 236004,

    /// <summary>
    /// 農場系列DM請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_FARM_HALL_MACHINEDATA = 236005,

    /// <summary>
    /// FARM機台試玩模式選牌系統回饋
    /// </summary>
    [StringValue("236012")]
    C_FARM_CHOOSE_BONUS_SYMBOL_REQUEST = 136012,

    /// <summary>
    /// FARM機台試玩模式選牌系統回饋
    /// </summary>
    [StringValue("136012")]
    S_FARM_CHOOSE_BONUS_SYMBOL_RESPONSE = 236012,

    #region FARM機台Spin
    /// <summary>
    /// FARM機台遊戲正式開始請求
    /// </summary>
    [StringValue("236007")]
    C_FARM_SLOT_SPIN = 136006,

    /// <summary>
    /// FARM機台遊戲正式開始請求
    /// </summary>
    [StringValue("136006")]
    S_FARM_SLOT_SPIN = 236007,
    #endregion

    #region FARM機台歷史資訊
    /// <summary>
    /// FARM機台歷史戰績請求
    /// </summary>
    [StringValue("236009")]
    C_FARM_HISTORY_DATA = 136008,

    /// <summary>
    /// FARM機台歷史戰績請求
    /// </summary>
    [StringValue("136008")]
    S_FARM_HISTORY_DATA = 236009,
    #endregion

    /// <summary>
    /// 農場機台Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_FARM_DOSEAT_BACK = 236003,


    /// <summary>
    /// FARM機台免費遊戲請求
    /// </summary>
    [StringValue("236013")]
    C_FARM_FREE_SPIN_REQUEST = 136013,

    /// <summary>
    /// FARM機台免費遊戲回應
    /// </summary>
    [StringValue("136013")]
    S_FARM_FREE_SPIN_RESPONSE = 236013,
    #endregion
    
    #region 賭神宴席相關
    /// <summary>
    /// Server -> Zone 大廳列表
    /// </summary>
    S_QUANOTRA_DOORMAN_HALL_LIST = 239003,

    /// <summary>
    /// 賭神宴席機台驗證Response
    /// </summary>
    [StringValue("1100001")]
    SDM_QUANOTRA_DOSEAT_BACK = 239001,

    /// <summary>
    /// 賭神宴席請求購買印籌
    /// </summary>
    [StringValue("239004")]
    C_QUANOTRA_BUY_VOUCHER_REQUEST = 139004,

    /// <summary>
    /// 賭神宴席請求購買印籌
    /// </summary>
    [StringValue("139004")]
    S_QUANOTRA_BUY_VOUCHER_RESPONSE = 239004,

    /// <summary>
    /// 賭神宴席金印開箱
    /// </summary>
    [StringValue("239005")]
    C_QUANOTRA_PLAYER_DRAW_REQUEST = 139005,

    /// <summary>
    /// 賭神宴席金印開箱結果
    /// </summary>
    [StringValue("139005")]
    S_QUANOTRA_PLAYER_DRAW_RESULT = 239005,

    /// <summary>
    /// 通知使用者完成一輪序列, 並可以使用其他道具
    /// </summary>
    S_QUANOTRA_BROADCAST_HALL_RECORD = 239007,

    /// <summary>
    /// 使用者要求重置回第一局
    /// </summary>
    [StringValue("239008")]
    C_QUANOTRA_RESTART_NEW_ROUND_REQUEST = 139008,

    /// <summary>
    /// 完成使用者要求重置回第一局
    /// </summary>
    [StringValue("139008")]
    S_QUANOTRA_RESTART_NEW_ROUND_RESPONSE = 239008,

    /// <summary>
    /// 晉級使用者
    /// </summary>
    [StringValue("239010")]
    C_QUANOTRA_TURN_OVER_VOUCHER_REQUEST = 139010,

    /// <summary>
    /// 完成晉級
    /// </summary>
    [StringValue("139010")]
    S_QUANOTRA_TURN_OVER_VOUCHER_RESPONSE = 239010,
    
    /// <summary>
    /// 活動大廳關閉廣播
    /// </summary>
    S_QUANOTRA_BROADCAST_ACTIVITY_HALL_CLOSE = 239011,

    #endregion    

    #region 拳霸啪拳場機台相關
    /// <summary>
    /// 拳霸啪拳後台推送機台指引
    /// </summary>
    SDM_BOXING_ASYNC_HISTORYDATA = 241002,

    /// <summary>
    /// 拳霸啪拳Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_BOXING_DOSEAT_BACK = 241003,


    /// <summary>
    /// 拳霸啪拳DM座位狀態位置轉換
    /// </summary>
    [StringValue("241004")]
    SDM_BOXING_SEATSTATUPDATE = 241004,

    /// <summary>
    /// 拳霸啪拳機台Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_BOXING_HALL_MACHINEDATA = 241005,

    #region BOXING機台歷史資訊
    /// <summary>
    /// 拳霸啪拳標題歷史戰績請求
    /// </summary>
    [StringValue("241007")]
    C_BOXING_HISTORY_DATA = 141007,

    /// <summary>
    /// 拳霸啪拳標題歷史戰績請求
    /// </summary>
    [StringValue("141007")]
    S_BOXING_HISTORY_DATA = 241007,
    #endregion

    /// <summary>
    /// 拳霸啪拳標題遊戲正式開始請求
    /// </summary>
    [StringValue("241006")]
    C_BOXING_SLOT_SPIN = 141006,

    /// <summary>
    /// 拳霸啪拳標題遊戲正式開始請求
    /// </summary>
    [StringValue("141006")]
    S_BOXING_SLOT_SPIN = 241006,
    #endregion

    #region 戰艦少女機台
    /// <summary>
    /// 戰艦少女後台推送機台指引
    /// </summary>
    [StringValue("242002")]    
    S_WARSHIP_ASYNC_HISTORYDATA = 342001,

    /// <summary>
    /// 戰艦少女非同步廣播成局小結算
    /// </summary>
    [StringValue("342001")]
    SDM_WARSHIP_ASYNC_HISTORYDATA = 242002,

    /// <summary>
    /// 戰艦少女Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_WARSHIP_DOSEAT_BACK = 242003,

    /// <summary>
    /// 戰艦少女DM座位狀態位置轉換
    /// </summary>
    [StringValue("242004")]
    SDM_WARSHIP_SEATSTATUPDATE = 242004,

    /// <summary>
    /// 戰艦少女Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_WARSHIP_HALL_MACHINEDATA = 242005,

    #region 戰艦少女機台歷史資訊
    /// <summary>
    /// 戰艦少女歷史戰績請求
    /// </summary>
    [StringValue("242007")]
    C_WARSHIP_HISTORY_DATA = 142007,

    /// <summary>
    /// 戰艦少女歷史戰績請求
    /// </summary>
    [StringValue("142007")]
    S_WARSHIP_HISTORY_DATA = 242007,
    #endregion

    /// <summary>
    /// 戰艦少女遊戲正式開始請求
    /// </summary>
    [StringValue("242006")]
    C_WARSHIP_SLOT_SPIN = 142006,

    /// <summary>
    /// 戰艦少女遊戲正式開始請求
    /// </summary>
    [StringValue("142006")]
    S_WARSHIP_SLOT_SPIN = 242006,
    #endregion
    #region 步步驚缺機台
    /// <summary>
    /// 步步驚缺非同步廣播成局小結算
    /// </summary>
    SDM_HUNTER_ASYNC_HISTORYDATA = 243002,

    /// <summary>
    /// 步步驚缺Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_HUNTER_DOSEAT_BACK = 243003,

    /// <summary>
    /// 步步驚缺DM座位狀態位置轉換
    /// </summary>
    [StringValue("243004")]
    SDM_HUNTER_SEATSTATUPDATE = 243004,

    /// <summary>
    /// 步步驚缺Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_HUNTER_HALL_MACHINEDATA = 243005,

    #region 步步驚缺機台歷史資訊
    /// <summary>
    /// 步步驚缺歷史戰績請求
    /// </summary>
    [StringValue("243008")]
    C_HUNTER_HISTORY_DATA = 143007,

    /// <summary>
    /// 步步驚缺歷史戰績請求
    /// </summary>
    [StringValue("143007")]
    S_HUNTER_HISTORY_DATA = 243008,
    #endregion

    /// <summary>
    /// 步步驚缺遊戲正式開始請求
    /// </summary>
    [StringValue("243006")]
    C_HUNTER_SLOT_SPIN = 143006,

    /// <summary>
    /// 步步驚缺遊戲正式開始請求
    /// </summary>
    [StringValue("143006")]
    S_HUNTER_SLOT_SPIN = 243006,
    #endregion
    #region 何D神偵探機台
    /// <summary>
    /// 何D神偵探後台推送機台指引
    /// </summary>
    [StringValue("344001")]
    SDM_HOLMES_ASYNC_HISTORYDATA = 244002,

    /// <summary>
    /// 何D神偵探後台推送機台指引
    /// </summary>
    [StringValue("244002")]
    S_HOLMES_ASYNC_HISTORYDATA = 344001,

    /// <summary>
    /// 何迪神偵探Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_HOLMES_DOSEAT_BACK = 244003,

    /// <summary>
    /// 何迪神偵探DM座位狀態位置轉換
    /// </summary>
    [StringValue("244004")]
    SDM_HOLMES_SEATSTATUPDATE = 244004,

    /// <summary>
    /// 何迪神偵探Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_HOLMES_HALL_MACHINEDATA = 244005,

    #region 何迪神偵探機台歷史資訊
    /// <summary>
    /// 何迪神偵探歷史戰績請求
    /// </summary>
    [StringValue("244007")]
    C_HOLMES_HISTORY_DATA = 144007,

    /// <summary>
    /// 何迪神偵探歷史戰績請求
    /// </summary>
    [StringValue("144007")]
    S_HOLMES_HISTORY_DATA = 244007,
    #endregion

    /// <summary>
    /// 何迪神偵探遊戲正式開始請求
    /// </summary>
    [StringValue("244006")]
    C_HOLMES_SLOT_SPIN = 144006,

    /// <summary>
    /// 何迪神偵探遊戲正式開始請求
    /// </summary>
    [StringValue("144006")]
    S_HOLMES_SLOT_SPIN = 244006,
    #endregion

    #region 哮天犬機台
    /// <summary>
    /// 哮天犬後台推送機台指引
    /// </summary>
    S_DOGGY_ASYNC_HISTORYDATA = 345001,

    /// <summary>
    /// 哮天犬後台推送機台指引
    /// </summary>
    SDM_DOGGY_ASYNC_HISTORYDATA = 245002,

    /// <summary>
    /// 哮天犬Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_DOGGY_DOSEAT_BACK = 245003,

    /// <summary>
    /// 哮天犬DM座位狀態位置轉換
    /// </summary>
    [StringValue("245004")]
    SDM_DOGGY_SEATSTATUPDATE = 245004,

    /// <summary>
    /// 哮天犬Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_DOGGY_HALL_MACHINEDATA = 245005,

    #region 哮天犬機台歷史資訊
    /// <summary>
    /// 哮天犬歷史戰績請求
    /// </summary>
    [StringValue("245007")]
    C_DOGGY_HISTORY_DATA = 145007,

    /// <summary>
    /// 哮天犬歷史戰績請求
    /// </summary>
    [StringValue("145007")]
    S_DOGGY_HISTORY_DATA = 245007,
    #endregion

    /// <summary>
    /// 哮天犬遊戲正式開始請求
    /// </summary>
    [StringValue("245006")]
    C_DOGGY_SLOT_SPIN = 145006,

    /// <summary>
    /// 哮天犬遊戲正式開始請求
    /// </summary>
    [StringValue("145006")]
    S_DOGGY_SLOT_SPIN = 245006,
    #endregion

    #region 甜心精靈機台
    /// <summary>
    /// 甜心精靈後台推送機台指引
    /// </summary>
    [StringValue("246002")]   
    S_ELF_ASYNC_HISTORYDATA = 346001,

    /// <summary>
    /// 甜心精靈非同步廣播
    /// </summary>
    [StringValue("346001")]
    SDM_ELF_ASYNC_HISTORYDATA = 246002,

    /// <summary>
    /// 甜心精靈Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_ELF_DOSEAT_BACK = 246003,

    /// <summary>
    /// 甜心精靈DM座位狀態位置轉換
    /// </summary>
    [StringValue("246004")]
    SDM_ELF_SEATSTATUPDATE = 246004,

    /// <summary>
    /// 甜心精靈Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_ELF_HALL_MACHINEDATA = 246005,

    #region 甜心精靈機台歷史資訊
    /// <summary>
    /// 甜心精靈歷史戰績請求
    /// </summary>
    [StringValue("246007")]
    C_ELF_HISTORY_DATA = 146007,

    /// <summary>
    /// 甜心精靈歷史戰績請求
    /// </summary>
    [StringValue("146007")]
    S_ELF_HISTORY_DATA = 246007,
    #endregion

    /// <summary>
    /// 甜心精靈遊戲正式開始請求
    /// </summary>
    [StringValue("246006")]
    C_ELF_SLOT_SPIN = 146006,

    /// <summary>
    /// 甜心精靈遊戲正式開始請求
    /// </summary>
    [StringValue("146006")]
    S_ELF_SLOT_SPIN = 246006,
    #endregion

    #region 獵金行動機台
    /// <summary>
    /// 獵金行動後台推送機台指引
    /// </summary>
    [StringValue("247002")]
    S_MONSTER_ASYNC_HISTORYDATA = 347001,

    /// <summary>
    /// 獵金行動非同步開始
    /// </summary>
    [StringValue("347001")]
    SDM_MONSTER_ASYNC_HISTORYDATA = 247002,

    /// <summary>
    /// 獵金行動Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_MONSTER_DOSEAT_BACK = 247003,

    /// <summary>
    /// 獵金行動DM座位狀態位置轉換
    /// </summary>
    [StringValue("247004")]
    SDM_MONSTER_SEATSTATUPDATE = 247004,

    /// <summary>
    /// 獵金行動Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_MONSTER_HALL_MACHINEDATA = 247005,

    #region 獵金行動機台歷史資訊
    /// <summary>
    /// 獵金行動歷史戰績請求
    /// </summary>
    [StringValue("247007")]
    C_MONSTER_HISTORY_DATA = 147007,

    /// <summary>
    /// 獵金行動歷史戰績請求
    /// </summary>
    [StringValue("147007")]
    S_MONSTER_HISTORY_DATA = 247007,
    #endregion

    /// <summary>
    /// 獵金行動遊戲正式開始請求
    /// </summary>
    [StringValue("247006")]
    C_MONSTER_SLOT_SPIN = 147006,

    /// <summary>
    /// 獵金行動遊戲正式開始請求
    /// </summary>
    [StringValue("147006")]
    S_MONSTER_SLOT_SPIN = 247006,
    #endregion
    #region 悟天道
    /// <summary>
    /// 悟天道後台推送機台指引
    /// </summary>
    [StringValue("249002")]
    S_WUKONG_ASYNC_HISTORYDATA = 349001,

    /// <summary>
    /// 悟天道非同步開始
    /// </summary>
    [StringValue("349001")]
    SDM_WUKONG_ASYNC_HISTORYDATA = 249002,

    /// <summary>
    /// 悟天道Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_WUKONG_DOSEAT_BACK = 249003,

    /// <summary>
    /// 悟天道DM座位狀態位置轉換
    /// </summary>
    [StringValue("249004")]
    SDM_WUKONG_SEATSTATUPDATE = 249004,

    /// <summary>
    /// 悟天道Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_WUKONG_HALL_MACHINEDATA = 249005,

    #region 悟天道機台歷史資訊
    /// <summary>
    /// 悟天道歷史戰績請求
    /// </summary>
    [StringValue("249007")]
    C_WUKONG_HISTORY_DATA = 149007,

    /// <summary>
    /// 悟天道歷史戰績請求
    /// </summary>
    [StringValue("149007")]
    S_WUKONG_HISTORY_DATA = 249007,
    #endregion

    /// <summary>
    /// 悟天道遊戲正式開始請求
    /// </summary>
    [StringValue("249006")]
    C_WUKONG_SLOT_SPIN = 149006,

    /// <summary>
    /// 悟天道遊戲正式開始請求
    /// </summary>
    [StringValue("149006")]
    S_WUKONG_SLOT_SPIN = 249006,
    #endregion

    #region 小鋼珠機台
    /// <summary>
    /// 小鋼珠後台推送機台指引
    /// </summary>
    [StringValue("248002")]    
    S_PACHISLOT_ASYNC_HISTORYDATA = 348001,

    /// <summary>
    /// 小鋼珠非同步廣播成局小結算
    /// </summary>
    [StringValue("348001")]
    SDM_PACHISLOT_ASYNC_HISTORYDATA = 248002,

    /// <summary>
    /// 小鋼珠Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_PACHISLOT_DOSEAT_BACK = 248003,

    /// <summary>
    /// 小鋼珠DM座位狀態位置轉換
    /// </summary>
    [StringValue("248004")]
    SDM_PACHISLOT_SEATSTATUPDATE = 248004,

    /// <summary>
    /// 小鋼珠Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_PACHISLOT_HALL_MACHINEDATA = 248005,

    #region 小鋼珠機台歷史資訊
    /// <summary>
    /// 小鋼珠歷史戰績請求
    /// </summary>
    [StringValue("248006")]
    C_PACHISLOT_HISTORY_DATA = 148006,

    /// <summary>
    /// 小鋼珠歷史戰績請求
    /// </summary>
    [StringValue("148006")]
    S_PACHISLOT_HISTORY_DATA = 248006,
    #endregion

    /// <summary>
    /// 小鋼珠遊戲正式開始請求
    /// </summary>
    [StringValue("248007")]
    C_PACHISLOT_SLOT_SPIN = 148007,

    /// <summary>
    /// 小鋼珠遊戲正式開始請求
    /// </summary>
    [StringValue("148007")]
    S_PACHISLOT_SLOT_SPIN = 248007,

    /// <summary>
    /// 神機Request
    /// </summary>
    [StringValue("248008")]
    C_PACHISLOT_SCREEN_VERIFY = 148008,

    /// <summary>
    /// 神機Response
    /// </summary>
    [StringValue("148008")]
    S_PACHISLOT_SCREEN_VERIFY = 248008,

    /// <summary>
    /// 小鋼珠Bonus Base玩家選完圖案
    /// </summary>
    [StringValue("248009")]
    C_PACHISLOT_BONUS_BINGO_KEY_REQUEST = 148009,

    /// <summary>
    /// 玩家，或服務器的應答
    /// </summary>
    [StringValue("148009")]
    S_PACHISLOT_BONUS_BINGO_KEY_RESPONSE = 248009,
    #endregion
    #region 聖誕機台
    /// <summary>
    /// 聖誕後台推送機台指引
    /// </summary>
    [StringValue("251002")]
    S_XMAS_ASYNC_HISTORYDATA = 351001,

    /// <summary>
    /// 聖誕非同步廣播成局小結算
    /// </summary>
    [StringValue("351001")]
    SDM_XMAS_ASYNC_HISTORYDATA = 251002,

    /// <summary>
    /// 聖誕Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_XMAS_DOSEAT_BACK = 251003,

    /// <summary>
    /// 聖誕DM座位狀態位置轉換
    /// </summary>
    [StringValue("251004")]
    SDM_XMAS_SEATSTATUPDATE = 251004,

    /// <summary>
    /// 聖誕Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_XMAS_HALL_MACHINEDATA = 251005,

    #region 聖誕機台歷史資訊
    /// <summary>
    /// 聖誕歷史戰績請求
    /// </summary>
    [StringValue("251007")]
    C_XMAS_HISTORY_DATA = 151007,

    /// <summary>
    /// 聖誕歷史戰績請求
    /// </summary>
    [StringValue("151007")]
    S_XMAS_HISTORY_DATA = 251007,
    #endregion

    /// <summary>
    /// 聖誕遊戲正式開始請求
    /// </summary>
    [StringValue("251006")]
    C_XMAS_SLOT_SPIN = 151006,

    /// <summary>
    /// 聖誕遊戲正式開始請求
    /// </summary>
    [StringValue("151006")]
    S_XMAS_SLOT_SPIN = 251006,
    #endregion

    #region 尋寶機台
    /// <summary>
    /// 尋寶非同步廣播
    /// </summary>
    [StringValue("250002")]
    S_MINER_ASYNC_HISTORYDATA = 350001,

    /// <summary>
    /// DM機台非同步廣播成局小結算
    /// </summary>
    [StringValue("350001")]
    SDM_MINER_ASYNC_HISTORYDATA = 250002,

    /// <summary>
    /// 尋寶機台Dm機台選擇座位/進入遊戲
    /// </summary>
    [StringValue("1100001")]
    SDM_MINER_DOSEAT_BACK = 250003,

    /// <summary>
    /// 尋寶DM座位狀態位置轉換
    /// </summary>
    [StringValue("250004")]
    SDM_MINER_SEATSTATUPDATE = 250004,

    /// <summary>
    /// 尋寶機台歷史戰績請求
    /// </summary>
    [StringValue("250009")]
    C_MINER_HISTORY_DATA = 150008,

    /// <summary>
    /// 尋寶機台歷史戰績請求
    /// </summary>
    [StringValue("150008")]
    S_MINER_HISTORY_DATA = 250009,

    /// <summary>
    /// 尋寶機台Dm機台請求連線指引
    /// </summary>
    [StringValue("102080")]
    SDM_MINER_HALL_MACHINEDATA = 250005,

    /// <summary>
    /// 尋寶機台遊戲正式開始請求
    /// </summary>
    [StringValue("250007")]
    C_MINER_SLOT_SPIN = 150006,

    /// <summary>
    /// 尋寶機台遊戲正式開始請求
    /// </summary>
    [StringValue("150006")]
    S_MINER_SLOT_SPIN = 250007,

    /// <summary>
    /// 尋寶機台Bonus選擇
    /// </summary>
    [StringValue("250012")]
    C_MINER_CHOOSE_BONUS_SYMBOL_REQUEST = 150012,

    /// <summary>
    /// 尋寶機台Bonus選擇回應
    /// </summary>
    [StringValue("150012")]
    S_MINER_CHOOSE_BONUS_SYMBOL_RESPONSE = 250012,

    /// <summary>
    /// 尋寶機台魯靈詭選Request
    /// </summary>
    [StringValue("250013")]
    C_MINER_FREE_SPIN_REQUEST = 150013,

    /// <summary>
    /// 尋寶機台魯靈詭選Response
    /// </summary>
    [StringValue("150013")]
    S_MINER_FREE_SPIN_RESPONSE = 250013,
    #endregion
}
