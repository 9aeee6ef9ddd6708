/// <summary>
/// Settings for one hall, of the kind held in the List&lt;QuanotraHallOption&gt; that
/// SQuanotraHallListResponse carries and QuanotraHallUI passes to its Gamehall component. Every
/// field is private behind a plain getter and setter with no checks, so a setter keeps zero,
/// negative or null values as given. Accessor names are uneven: the hall flags are read with
/// getisGmHall and getisActivityHall but written with setGmHall and setActivityHall, while the
/// voucher and prize flags are read with isCanBuyQuanotraVoucher and isShowBiggestPrize.
/// </summary>
public class QuanotraHallOption
{
    // 進入大廳的所需等級
	private int enterHallLevel;
    // 大廳的人數上限
    private int maxUser;

    // 是否為測試大廳
    private bool isGmHall;

    // 是否為活動期間限定
    private bool isActivityHall;

    //機臺Type
    private string halltype;

    // 大廳名稱 StringTable編號
    private int hallstringTableId;

    // 是否可購買遊戲券
    private bool canBuyQuanotraVoucher;

    // 購買遊戲券所需金幣 
    private int quanotraVoucherNeedGoldCoin;

    // 遊戲券ID
    private string quanotraVoucherId;

    // 檯面的牌 需要的數量
    private int cardCountOneRound;

    // 是否顯示大獎
    private bool showBiggestPrize;

    // 大獎金額
	private int biggestPrizeGoldCoin;

    // 遊戲活動資訊
    private GameActivitySettings gameActivitySettings;

    public int getMaxUser()
    {
        return maxUser;
    }

    public void setMaxUser(int maxUser)
    {
        this.maxUser = maxUser;
    }

	public bool getisGmHall()
	{
		return isGmHall;
	}
	
	public void setGmHall(bool isGmHall)
	{
		this.isGmHall = isGmHall;
	}

	public bool getisActivityHall()
	{
		return isActivityHall;
	}

	public void setActivityHall(bool isActivityHall)
	{
		this.isActivityHall = isActivityHall;
	}

	public string getHalltype()
    {
        return halltype;
    }

    public void setHalltype(string halltype)
    {
        this.halltype = halltype;
    }

    public int getHallstringTableId()
    {
        return hallstringTableId;
    }

    public void setHallstringTableId(int hallstringTableId)
    {
        this.hallstringTableId = hallstringTableId;
    }

    public bool isCanBuyQuanotraVoucher()
    {
        return canBuyQuanotraVoucher;
    }

    public void setCanBuyQuanotraVoucher(bool canBuyQuanotraVoucher)
    {
        this.canBuyQuanotraVoucher = canBuyQuanotraVoucher;
    }

    /// <summary>
    /// Gold coin cost of one voucher. Read it together with isCanBuyQuanotraVoucher.
    /// </summary>
    public int getQuanotraVoucherNeedGoldCoin()
    {
        return quanotraVoucherNeedGoldCoin;
    }

    public void setQuanotraVoucherNeedGoldCoin(int quanotraVoucherNeedGoldCoin)
    {
        this.quanotraVoucherNeedGoldCoin = quanotraVoucherNeedGoldCoin;
    }

    public string getQuanotraVoucherId()
    {
        return quanotraVoucherId;
    }

    public void setQuanotraVoucherId(string quanotraVoucherId)
    {
        this.quanotraVoucherId = quanotraVoucherId;
    }

    public int getCardCountOneRound()
    {
        return cardCountOneRound;
    }

    public void setCardCountOneRound(int cardCountOneRound)
    {
        this.cardCountOneRound = cardCountOneRound;
    }

    public bool isShowBiggestPrize()
    {
        return showBiggestPrize;
    }

    public void setShowBiggestPrize(bool showBiggestPrize)
    {
        this.showBiggestPrize = showBiggestPrize;
    }

    public int getBiggestPrizeGoldCoin()
    {
        return biggestPrizeGoldCoin;
    }

    public void setBiggestPrizeGoldCoin(int biggestPrizeGoldCoin)
    {
        this.biggestPrizeGoldCoin = biggestPrizeGoldCoin;
    }

    public GameActivitySettings getGameActivitySettings()
    {
        return gameActivitySettings;
    }

    public void setGameActivitySettings(GameActivitySettings gameActivitySettings)
    {
        this.gameActivitySettings = gameActivitySettings;
    }

    public int getEnterHallLevel()
    {
        return enterHallLevel;
    }

    public void setEnterHallLevel(int enterHallLevel)
    {
        this.enterHallLevel = enterHallLevel;
    }
}
