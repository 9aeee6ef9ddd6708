/*
 * Keeps the client's copy of one player's account state: balances, level and VIP, experience, item
 * lists, reward and ban times, monthly card and consumption figures. Most members only store and
 * return a field, but a few setters also push the new value into open UI: Level plays a sound and
 * flashes the head icon on a level-up, the consumption setters feed the card level page, and the
 * lottery setters feed the lottery views. CurrentCoins picks which balance counts as the player's
 * coins. Lookups of UI parts are cached on first use, so values set before those screens exist are
 * stored but not shown until set again.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserData
{
    /// <summary> 帳號總金額 </summary>
    private decimal m_iMoney;
    /// <summary> 試玩帳號餘額 </summary>
    private decimal m_iTrialCoin;
    /// <summary> 試玩pack幸運幣 </summary>
    private decimal m_iLuckyCoin;
    /// <summary> 靜音結束時間 </summary>
    private long m_iSilentExpireTime;
    /// <summary> 帳號等級 </summary>
    private int m_iLevel;
    /// <summary> VIP等級 </summary>
    private int m_iVIP;
    /// <summary> VIP經驗值 </summary>
    private long m_iVIPExp;
    /// <summary> 帳號登入次數 </summary>
    private int m_loginCount;
    /// <summary> 帳號名字 </summary>
    private string m_sNickName = string.Empty;
    /// <summary> 當前等級經驗值 </summary>
    private decimal m_iCurrentExp;
    /// <summary> 達到下一級還需要的經驗 </summary>
    private decimal m_iToNextLevelExp;
    /// <summary> 總經驗 </summary>
    private decimal m_iTotalExp;
    /// <summary> 是否為試玩帳號 </summary>
    private bool m_bTrialAccount;
    /// <summary> 頭貼 (用ID控制) </summary>
    private string m_sFacePhoto = string.Empty;
    private bool m_bGender;
    /// <summary> 邀請碼 </summary>
    private string m_sInviteCode=string.Empty;
    /// <summary> FB登入ID </summary>
    private string m_FBuserID=string.Empty;
    /// <summary> 用戶是否已經認證 </summary>
    private bool m_bVerifiedMember = false;
    /// <summary> 用戶道具物品list </summary>
    private Dictionary<string,int> m_dicItems = new Dictionary<string, int>();
    /// <summary> 道具列表(角色) </summary>
    private List<SSimpleItem> m_ShowItemList_Character = new List<SSimpleItem>();
    /// <summary> 道具(角色)分類排序處理 </summary>
    private List<SSimpleItem> m_UnSortItemList = new List<SSimpleItem>();
    /// <summary> 未分類道具dic </summary> 
    private Dictionary<string, SSimpleItem> m_UnSortItemDic = new Dictionary<string, SSimpleItem>();
    /// <summary> (角色)已分類道具dic </summary> 
    private Dictionary<string, SSimpleItem> m_SortItemDic = new Dictionary<string, SSimpleItem>();
    /// <summary> 道具列表(帳戶) </summary>
    private List<SSimpleItem> m_ShowItemList_Account = new List<SSimpleItem>();
    /// <summary> 道具(帳戶)分類排序處理 </summary>
    private List<SSimpleItem> m_UnSortItemList_Account = new List<SSimpleItem>();
    /// <summary>
    /// Unlike the character side, the account side has no unsorted dictionary, only this sorted one
    /// and the two lists.
    /// </summary>
    private Dictionary<string, SSimpleItem> m_SortItemDic_Account = new Dictionary<string, SSimpleItem>();
    /// <summary>下次能領取水晶EPOCH時間</summary>
    private long m_NextCheckReward=0;
    /// <summary>禁言時間</summary>
    private long m_BanTalkTime=0;
    /// <summary> 水晶數量 </summary>
    private int m_iCrystal;
    /// <summary> 用戶拿到的月卡 </summary>
    private int m_card;
    /// <summary> 用戶月卡發放EPOCH時間</summary> 
    private long m_cardUpdateTime=0;
    /// <summary> 用戶月卡下個月第一天發放EPOCH時間(即上個月月卡到期/下個月月卡使用開放時間) </summary> 
    private long m_cardUpdateNextMonthFirstDayTime=0;
    /// <summary> 用戶該領取的累積消費金額/時間 </summary> 
    private string m_cashConsumptionRecord;
    /// <summary> 用戶累積消費金額(遊戲內平台幣) </summary> 
    private string m_cashConsumption;
    /// <summary> 用戶該領取的累積消費金流水幣/時間 </summary> 
    private string m_goldConsumptionRecord;
    /// <summary> 用戶累積消費金流水幣(遊戲外折本位幣) </summary> 
    private string m_goldConsumption;
    /// <summary> 用戶當日已下注金額(遊戲內平台幣)</summary> 
    private string m_dailyLotteryConsumption;
    /// <summary> 用戶彩金次數 </summary>
    public int m_lotteryCount;

    /// <summary>
    /// Cached CardLevelPage of PlayerInfoUI, filled by the first CashConsumption or GoldConsumption
    /// set made while that UI exists; once non-null it is kept and not looked up again.
    /// </summary>
    private CardLevelController cardLevelController;
    /// <summary>
    /// Cached m_LotteryInfo of LotteryUI, filled the same way by the first DailyLotteryConsumption
    /// set made while LotteryUI exists, and kept after that.
    /// </summary>
    private LotteryInfo lotteryInfo;
    

    /// <summary>
    /// All state comes from the field initializers; the consumption strings start as null, and
    /// numbers start at zero.
    /// </summary>
    public UserData()
    {

    }


    /// <summary> 判斷玩家是否在免費的狀態下，此function異動時需一併做修改不然check會有問題</summary>
    public bool IsFreePlayer()
    {
        // Free means any limit other than intro, trans_no_verify or trans_verify; any other limit
        // value makes this return true.
        GameLimitInfo.Limit currentLimit = InstanceMaker<GameLimitInfo>.Instance.GetLimit();
        return !(
            currentLimit == GameLimitInfo.Limit.intro ||
            currentLimit == GameLimitInfo.Limit.trans_no_verify ||
            currentLimit == GameLimitInfo.Limit.trans_verify
        );
    }

    

    #region public-Value

    /// <summary> 特定指需要作為全域使用，所以可根據情況判定是否為試玩帳號或是VIP或是等級</summary>
    public decimal CurrentCoins
    {
        get
        {
            // A trial account, or any account with both VIP 0 and Level 0, reads the trial
            // balance; for example a non-trial account at VIP 0, Level 0 with Money 500 and
            // TrialCoin 100 reports 100, but at Level 1 it reports 500.
            if (TrialAccount || (VIP == 0 && Level == 0))
            {
                return TrialCoin;
            }
            return Money;
        }
    }

    /// <summary>
    /// The balance at the gain rate in use; no rate other than 1:1 is kept on the client, so it is CurrentCoins.
    /// </summary>
    public decimal CurrentGainRateCoins
    {
        // A pass-through, so it always agrees with CurrentCoins.
        get { return CurrentCoins; }
    }

    /// <summary> 平台幣 </summary>
    public decimal Money
    {
        set
        {
            m_iMoney = value;
        }

        get
        {
            return m_iMoney;
        }
    }

    public string GetMoney()
    {
        // Uses the default "0.00" format with no thousands grouping, so 1234.5 becomes "1234.50";
        // it always formats Money, never the trial balance.
        string strGoldMoney = CoinConversion.NumbToStr(m_iMoney); 
        return strGoldMoney;
    }

    /// <summary> 試玩帳號幣 </summary>
    public decimal TrialCoin
    {
        set
        {
            m_iTrialCoin = value;
        }

        get
        {
            return m_iTrialCoin;
        }
    }

    /// <summary> 試玩 pack 幸運幣 </summary>
    public decimal LuckyCoin
    {
        set
        {
            m_iLuckyCoin = value;
        }

        get
        {
            return m_iLuckyCoin;
        }
    }

    public long SilentExpireTime
    {
        set
        {
            m_iSilentExpireTime = value;
        }

        get
        {
            return m_iSilentExpireTime;
        }
    }

    public int Level
    {
        set
        {
            // The old level must be non-zero, so the first value set after creation (from 0) stays
            // silent, and only a strictly higher value triggers the effect; for example 0 to 5 is
            // silent, 5 to 6 plays, 6 to 6 or 6 to 4 does not.
            if (m_iLevel!=0 && value > m_iLevel) {
                AudioManager.instance.EffectSound_Play(EffectSound.UI_LevelUp, false, 0f, 0.8f);
                UIManager.instance.GetUI<MainStageUI>(true).HeadFlash();
            }

            // Assigned after the check so the comparison above sees the previous level.
            m_iLevel = value;
        }

        get
        {
            return m_iLevel;
        }
    }

    public int VIP
    {
        set
        {
            m_iVIP = value;
        }

        get
        {
            return m_iVIP;
        }
    }

    public long VIPExp
    {
        set
        {
            m_iVIPExp = value;
        }

        get
        {
            return m_iVIPExp;
        }
    }

    public int LoginCount
    {
        set
        {
            m_loginCount = value;
        }

        get
        {
            return m_loginCount;
        }
    }



    public decimal CurrentExp
    {
        set
        {
            m_iCurrentExp = value;
        }

        get
        {
            return m_iCurrentExp;
        }
    }

    public decimal ToNextLevelExp
    {
        set
        {
            m_iToNextLevelExp = value;
        }

        get
        {
            return m_iToNextLevelExp;
        }
    }

    public decimal TotalExp
    {
        set
        {
            m_iTotalExp = value;
        }

        get
        {
            return m_iTotalExp;
        }
    }

    /// <summary>
    /// Read by CurrentCoins, so changing it switches which balance the game reports.
    /// </summary>
    public bool TrialAccount
    {
        set
        {
            m_bTrialAccount = value;
        }

        get
        {
            return m_bTrialAccount;
        }

    }

    public string NickName
    {
        set
        {
            m_sNickName = value;
        }

        get
        {
            return m_sNickName;
        }
    }

    public string FacePhoto
    {
        set
        {
            m_sFacePhoto = value;
        }

        get
        {
            return m_sFacePhoto;
        }
    }

    public string InviteCode
    {
        set
        {
            m_sInviteCode = value;
        }

        get
        {
            return m_sInviteCode;
        }
    }
    
    public string FBuserID
    {
        set
        {
            m_FBuserID = value;
        }

        get
        {
            return m_FBuserID;
        }
    }
    
    public bool Verified
    {
        set
        {
            m_bVerifiedMember = value;
        }

        get
        {
            return m_bVerifiedMember;
        }
    }
    
    public bool Gender {
        set {
            m_bGender = value;
        }

        get {
            return m_bGender;
        }
    }

    public int Crystal {
        set {
            m_iCrystal = value;
        }

        get {
            return m_iCrystal;
        }
    }

    #endregion


    #region public-ItemList_Character
    /// <summary>
    /// The setter swaps in the caller's dictionary object itself, so later changes made through
    /// either reference are shared.
    /// </summary>
    public Dictionary<string, int> ItemList
    {
        set
        {
            m_dicItems = value;
        }

        get
        {
            return m_dicItems;
        }
    }
    /// <summary> 道具列表(角色) </summary>
    public List<SSimpleItem> ShowItemList_Character { 
        // The getters of these item collections return the live list or dictionary, so callers
        // that add or remove entries change this object's state directly.
        set {
            m_ShowItemList_Character = value; 
        }

        get {
            return m_ShowItemList_Character; 
        } 
    }

    /// <summary> 未分類道具列表(角色) </summary>
    public List<SSimpleItem> UnSortItemList {
        set {
            m_UnSortItemList = value;
        }

        get {
            return m_UnSortItemList;
        }
    }

    public Dictionary<string, SSimpleItem> UnSortItemDic {
        set {
            m_UnSortItemDic = value;
        }

        get {
            return m_UnSortItemDic;
        }
    }

    public Dictionary<string, SSimpleItem> SortItemDic {
        set {
            m_SortItemDic = value;
        }

        get {
            return m_SortItemDic;
        }
    }

    #endregion

    #region public-ItemList_Account

    /// <summary> 道具列表(帳戶) </summary>
    public List<SSimpleItem> ShowItemList_Account {
        set {
            m_ShowItemList_Account = value;
        }

        get {
            return m_ShowItemList_Account;
        }
    }

    /// <summary> 未分類道具列表(帳戶) </summary>
    public List<SSimpleItem> UnSortItemList_Account {
        set {
            m_UnSortItemList_Account = value;
        }

        get {
            return m_UnSortItemList_Account;
        }
    }

    public Dictionary<string, SSimpleItem> SortItemDic_Account
    {
        set
        {
            m_SortItemDic_Account = value;
        }

        get
        {
            return m_SortItemDic_Account;
        }
    }

    #endregion
    
    #region public-CheckReward

    public long NextCheckRewardTime
    {
        set {
            m_NextCheckReward = value;
        }

        get {
            return m_NextCheckReward;
        }
    }

    #endregion

    #region public-Ban

    public long BanTalkTime
    {
        set {
            m_BanTalkTime = value;
        }

        get {
            return m_BanTalkTime;
        }
    }

    #endregion

    
    #region public-Issue_Card

    public int Card
    {
        set {
            m_card = value;
        }

        get {
            return m_card;
        }
    }

    public long CardUpdateTime
    {
        set {
            m_cardUpdateTime = value;
        }

        get {
            return m_cardUpdateTime;
        }
    }

    public long CardUpdateNextMonthFirstDayTime
    {
        set {
            m_cardUpdateNextMonthFirstDayTime = value;
        }

        get {
            return m_cardUpdateNextMonthFirstDayTime;
        }
    }

    #endregion

    #region public-CardLevel

    /// <summary>
    /// Stored only; unlike CashConsumption, setting it updates no UI.
    /// </summary>
    public string CashConsumptionRecord
    {
        set {
            m_cashConsumptionRecord = value;
        }

        get {
            return m_cashConsumptionRecord;
        }
    }

    public string CashConsumption
    {
        // The string is stored before conversion, so if it is not a number the field still changes
        // while Convert.ToDecimal throws; a null string converts to 0.
        set {
            m_cashConsumption = value;
            if ( cardLevelController == null ) {
                if(UIManager.instance.IsUIExist<PlayerInfoUI>()) {
                    // Only looked up when PlayerInfoUI already exists, so sets made before it
                    // opens leave the cache empty and are retried on the next set.
                    cardLevelController = UIManager.instance.GetUI<PlayerInfoUI>(true).CardLevelPage;
                }
            }
            if ( cardLevelController != null )
            {
                // Converted with the current culture, so "1500.5" becomes 1500.5 on the page.
                cardLevelController.setMoneyValue = System.Convert.ToDecimal(m_cashConsumption);
            }
        }

        get {
            return m_cashConsumption;
        }
    }

    /// <summary>
    /// Stored only, with no UI update.
    /// </summary>
    public string GoldConsumptionRecord
    {
        set {
            m_goldConsumptionRecord = value;
        }

        get {
            return m_goldConsumptionRecord;
        }
    }

    public string GoldConsumption
    {
        set {
            // Same flow as CashConsumption, sharing the same cached page but feeding its gold
            // value instead of its money value.
            m_goldConsumption = value;
            if (cardLevelController == null) {
                if (UIManager.instance.IsUIExist<PlayerInfoUI>()) {
                    cardLevelController = UIManager.instance.GetUI<PlayerInfoUI>(true).CardLevelPage;
                }
            }
            if (cardLevelController != null) {
                cardLevelController.setGoldValue = System.Convert.ToDecimal(m_goldConsumption);
            }
        }

        get {
            return m_goldConsumption;
        }
    }
    #endregion

    #region public-Lottery
    /// <summary>
    /// Same store-then-push flow as the consumption setters, but the target is the lottery info of
    /// LotteryUI, which receives the bet amount as a decimal.
    /// </summary>
    public string DailyLotteryConsumption 
    {
        set {
            m_dailyLotteryConsumption = value;

            if(lotteryInfo == null) {
                if(UIManager.instance.IsUIExist<LotteryUI>()) {
                    lotteryInfo = UIManager.instance.GetUI<LotteryUI>(true).m_LotteryInfo;
                }
            }
            if(lotteryInfo != null) {
                lotteryInfo.setPlayerBetNum = System.Convert.ToDecimal(m_dailyLotteryConsumption);
            }
        }

        get {
            return m_dailyLotteryConsumption;
        }
    }

    /// <summary> 幸運彩池次數 </summary>
    public int LotteryCount
    {
        get {
            return m_lotteryCount;
        }
        set {
            // The field is public, so writing m_lotteryCount directly skips this UI update.
            m_lotteryCount = value;
            // Checked on every set rather than cached, so the main stage shows the count whenever
            // it exists at the time of the set.
            if(UIManager.instance.IsUIExist<MainStageUI>()) {
                UIManager.instance.GetUI<MainStageUI>(true).SetLottery(m_lotteryCount);
            }
        }
    }
    #endregion

}
