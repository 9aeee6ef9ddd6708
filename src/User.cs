/*
 * Holds one lazily built session object that screens reach through User.instance. SetUserInfo
 * copies a server player record into the current userData, parsing coin and experience values with
 * CoinConversion. GameTime keeps the last server time along with the real time it arrived, and the
 * two DateTime properties convert that running value with TimerManager in the server or local
 * zone. The remaining helpers build a face sprite and rich-text nickname tags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's session: the character, the seat, the modules it is in, the server clock and the
/// shop lists. LoginStage and a kick clear it with Clear_User_Instance.
/// </summary>
public class User
{
    static User m_instance;

    public UserData userData = new UserData();
    public SeatData seatData = new SeatData();
    public SendGiftData sendGiftData = new SendGiftData();

    public GUID guid;
    public string str_guid;
    public GUID accountId;
    public string verifyCode;
    public string OpenID;
    public string Caid;
    public bool trialAccount;
    public bool IsPlayerPlantform;
    public LoginType NowLoginType;
    public Dictionary<string, string> LoginDataDic;

    public string GameName;
    public string GameType;
    public string ModuleID;
    public string NextModuleID;
    public string LobbyModuleID;
    public List<SHallTypeData> GameList;
    public Dictionary<string, Dictionary<string, GameActivitySettings>> GameActivitySettings;

    public Dictionary<string, IPurchaseItemInfo> PurchaseDataDic = new Dictionary<string, IPurchaseItemInfo>();
    public Dictionary<string, IPurchaseItemInfo> DepositMissionDataDic = new Dictionary<string, IPurchaseItemInfo>();
    public Dictionary<string, IPurchaseItemInfo> ExchangeDataDic = new Dictionary<string, IPurchaseItemInfo>();

    public KickStatu IsBeKick;
    public float HeartBeatTime;
    public bool DataInit;
    public bool NeedKeepSeat;
    public bool SystemEvent_FullScreen;
    public bool IsGetRedMoney;
    public bool IsSlamMode;
    public bool VideoOnFirstLoading;

    /// <summary>
    /// The last server time in ms, as set through GameTime.
    /// </summary>
    long m_ServerTime;
    /// <summary>
    /// Time.realtimeSinceStartup when m_ServerTime was set; it runs regardless of Time.timeScale,
    /// so the extrapolation follows real time.
    /// </summary>
    float m_ServerTimeAt;

    /// <summary>
    /// Built on first read; after Clear_User_Instance the next read makes a new User with fresh
    /// UserData, SeatData and SendGiftData objects.
    /// </summary>
    public static User instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new User();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Only drops the static reference; code that still holds the old User or its userData keeps
    /// reading the old values.
    /// </summary>
    public void Clear_User_Instance()
    {
        m_instance = null;
    }

    public string CurrentModuleID
    {
        get { return ModuleID; }
    }

    /// <summary>
    /// Server time in ms: the last value the server sent, run on by the time since.
    /// </summary>
    public long GameTime
    {
        // Example: set to 1,000,000 when realtimeSinceStartup was 50.0; a read at 52.5 gives
        // 1,000,000 + 2,500 = 1,002,500 ms.
        get { return m_ServerTime + (long)((Time.realtimeSinceStartup - m_ServerTimeAt) * 1000); }
        set
        {
            m_ServerTime = value;
            m_ServerTimeAt = Time.realtimeSinceStartup;
        }
    }

    public DateTime Game2ServerTime
    {
        // transDateTime's default unit of 10000 ticks reads GameTime as ms since 1970-01-01, then
        // adds the server zone offset.
        get { return TimerManager.instance.transDateTime(GameTime, LoginConfig.serverTimeZone); }
    }

    public DateTime Game2LocalTime
    {
        get { return TimerManager.instance.transDateTime(GameTime, LoginConfig.localTimeZone); }
    }

    public string GetaccountID()
    {
        return accountId.ToString();
    }

    /// <summary>
    /// Overwrites fields of the existing userData in place rather than replacing it, so references
    /// to userData stay valid; balances and experience pass through CoinConversion.Parse.
    /// </summary>
    public void SetUserInfo(SSimplePlayer player)
    {
        guid = player.getGuid();
        str_guid = player.getStrGuid();
        accountId = player.getAccountId();
        UserData data = userData;
        data.NickName = player.getName();
        data.Gender = player.isGender();
        data.FacePhoto = player.getFacephoto();
        data.Level = player.getLevel();
        data.TotalExp = CoinConversion.Parse(player.getTotalExp());
        data.CurrentExp = CoinConversion.Parse(player.getCurrentExp());
        data.ToNextLevelExp = CoinConversion.Parse(player.getToNextLevelExp());
        data.Money = CoinConversion.Parse(player.getGoldCoin());
        data.TrialCoin = CoinConversion.Parse(player.getTrialCoin());
        data.LuckyCoin = CoinConversion.Parse(player.getLuckyCoin());
        data.TrialAccount = player.getTrialAccount();
        data.VIP = player.getVip();
        data.VIPExp = player.getVipExp();
        data.SilentExpireTime = player.getSilentExpireTime();
        data.InviteCode = player.getinviteCode();
        data.LoginCount = player.getContinuousLoginCount();
        data.Verified = player.isVerifiedMember;
        data.Crystal = player.getCrystal();
        data.BanTalkTime = player.getBanTalkTime();
        data.Card = player.getCard();
        data.CardUpdateTime = player.getCardUpdateTime();
        data.CardUpdateNextMonthFirstDayTime = player.getCardUpdateNextMonthFirstDayTime();
        data.CashConsumptionRecord = player.getCashConsumptionRecord();
        data.CashConsumption = player.getCashConsumption();
        data.GoldConsumptionRecord = player.getGoldConsumptionRecord();
        data.GoldConsumption = player.getGoldConsumption();
        data.DailyLotteryConsumption = player.getDailyLotteryConsumption();
    }

    /// <summary>
    /// Toggles full screen when change is set, keeping the window size.
    /// </summary>
    public void Setting_ScreenSize(bool change)
    {
        // With change false the current flag is simply reapplied at the present width and height.
        if (change)
        {
            SystemEvent_FullScreen = !SystemEvent_FullScreen;
        }
        Screen.SetResolution(Screen.width, Screen.height, SystemEvent_FullScreen);
    }

    /// <summary>
    /// A built-in head loads at once; any other photo (custom or Facebook) shows head6 until the
    /// download fills the same texture.
    /// </summary>
    public Sprite Get_Sprite_Facephoto(string facePhotoId)
    {
        // Ids containing "head", other than head7, are built-in sprites under Resources, and so is
        // an empty or null id; for example "head3" loads Texture/Heads/head3, while "head7" or any
        // other id takes the download path.
        if (string.IsNullOrEmpty(facePhotoId) || (facePhotoId.Contains("head") && facePhotoId != "head7"))
        {
            return Resources.Load<Sprite>("Texture/Heads/" + facePhotoId);
        }
        // head6 is copied into a new RGBA32 texture, so the download can resize and overwrite the
        // copy without touching the shared head6 asset.
        Texture2D head = Resources.Load<Sprite>("Texture/Heads/head6").texture;
        Texture2D texture = new Texture2D(head.width, head.height, TextureFormat.RGBA32, false);
        texture.SetPixels32(head.GetPixels32());
        texture.Apply();
        // The callback may run after this method returns; it refills the same texture, so the
        // sprite already handed out switches to the photo.
        ResourceCenter.instance.GetPlayerSprite(facePhotoId, (image, photo) =>
        {
            texture.Resize(photo.texture.width, photo.texture.height);
            texture.SetPixels32(photo.texture.GetPixels32());
            texture.Apply();
        });
        // Pivot at the centre; the rect uses the texture's size at this moment.
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    public static string NickNameFormat(string name, string color, int size = 0)
    {
        // Example: ("P1", "#ff0000", 24) gives <size=24><color=#ff0000>P1</color></size>; a size
        // of 0 or less leaves out the size tag.
        string text = string.Format("<color={0}>{1}</color>", color, name);
        return size > 0 ? string.Format("<size={0}>{1}</size>", size, text) : text;
    }

    public static string NickNameDefaultFormat(string name, int size)
    {
        // Unlike NickNameFormat, this always adds the size tag, even for 0, and adds no colour.
        return string.Format("<size={0}>{1}</size>", size, name);
    }
}
