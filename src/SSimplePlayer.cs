/*
 * Player profile snapshot: identity (two id forms, account id, name, gender, face photo, zone),
 * progress (level, experience, VIP level and VIP exp), coin balances, items, moderation and card
 * timestamps, and consumption figures. isVerifiedMember and useInviteCode are public fields with
 * no accessors; every other field is private and reached only through its get/set pair, which
 * stores and returns values unchanged. SPlayerLoginZoneResult carries one of these as its player.
 */
using System;
using System.Collections.Generic;

public class SSimplePlayer
{
	/// <summary>
	/// The id is kept twice, as a GUID in guid and as text in str_guid; setGuid and setStrGuid each
	/// change only their own field, so a caller that needs both must set both to keep them
	/// matching.
	/// </summary>
	private GUID guid;
	private String str_guid;
	
	private GUID accountId;
	
	private String name;
	
	
	/// <summary>
	/// isGender returns the raw flag as stored; it defaults to false.
	/// </summary>
	private bool gender;
	
	
	private int level;

	/// <summary>
	/// The three experience values are strings, not numbers, so any arithmetic on them needs the
	/// caller to parse first.
	/// </summary>
	private string exp;

	private string expCurrentLevel;

	private string expToNextLevel;

	private String facephoto;

	/// <summary>
	/// Coin balances are strings too, while crystal is an int; the getters return the stored text
	/// with no parsing or formatting.
	/// </summary>
	private string goldCoin;

	private string trialCoin;

	private string luckyCoin;
	
	private String zoneId;
	
	private long nameModifyTime;

	/// <summary>
	/// trialAccount and trialCoin are separate fields; nothing here links one to the other.
	/// </summary>
	private bool trialAccount;

	private int vip;

	private long vipExp;

	/// <summary>
	/// itemFields is stored and returned by reference, so changes a caller makes to the list are
	/// seen through this object.
	/// </summary>
	private List<ItemField> itemFields;

	/// <summary>
	/// silentExpireTime and banTalkTime are longs stored as given; this class never compares them
	/// to any clock.
	/// </summary>
	private long silentExpireTime;

	private string inviteCode;

	private int continuousLoginCount;

	/// <summary>
	/// Read and written directly; both default to false.
	/// </summary>
	public bool isVerifiedMember;

	public bool useInviteCode;

	private int crystal;

	private long banTalkTime;

	private int card;

	private long cardUpdateTime; 

	private long cardUpdateNextMonthFirstDayTime;

	/// <summary>
	/// The consumption values are strings, stored and returned without parsing.
	/// </summary>
	private string cashConsumptionRecord;

	private string cashConsumption;

	private string goldConsumptionRecord;

	private string goldConsumption;

	private string dailyLotteryConsumption;

	public SSimplePlayer ()
	{
	}

	public GUID getGuid ()
	{
		return guid;
	}

	public String getStrGuid ()
	{
		return str_guid;
	}

	public GUID getAccountId ()
	{
		return accountId;
	}

	public String getName ()
	{
		return name;
	}

	public String getGoldCoin ()
	{
		return goldCoin;
	}

	public void setGuid (GUID guid)
	{
		this.guid = guid;
	}

	public void setStrGuid (String str_guid)
	{
		this.str_guid = str_guid;
	}

	public void setAccountId (GUID accountId)
	{
		this.accountId = accountId;
	}

	public void setName (String name)
	{
		this.name = name;
	}

	/// <summary>
	/// Takes a lowercase string while getGoldCoin returns String; with System imported both name
	/// the same System.String type.
	/// </summary>
	public void setGoldCoin (string goldCoin)
	{
		this.goldCoin = goldCoin;
	}

	public String getZoneId ()
	{
		return zoneId;
	}

	public void setZoneId (String zoneId)
	{
		this.zoneId = zoneId;
	}

	public String getFacephoto ()
	{
		return facephoto;
	}

	public void setFacephoto (String facephoto)
	{
		this.facephoto = facephoto;
	}

	public bool isGender ()
	{
		return gender;
	}

	public void setGender (bool gender)
	{
		this.gender = gender;
	}

	public int getLevel ()
	{
		return level;
	}

	public void setLevel (int level)
	{
		this.level = level;
	}

	public string getTrialCoin ()
	{
		return trialCoin;
	}

	public void setTrialCoin (string trialCoin)
	{
		this.trialCoin = trialCoin;
	}

	public bool getTrialAccount ()
	{
		return trialAccount;
	}

	public void setTrialAccount (bool trialAccount)
	{
		this.trialAccount = trialAccount;
	}

	public long getNameModifyTime ()
	{
		return nameModifyTime;
	}

	public void setNameModifyTime (long nameModifyTime)
	{
		this.nameModifyTime = nameModifyTime;
	}

	public string getLuckyCoin ()
	{
		return luckyCoin;
	}

	public void setLuckyCoin (string luckyCoin)
	{
		this.luckyCoin = luckyCoin;
	}

	public int getVip ()
	{
		return vip;
	}

	public void setVip (int vip)
	{
		this.vip = vip;
	}
	
	public long getVipExp ()
	{
		return vipExp;
	}

	public void setVipExp (long vipExp)
	{
		this.vipExp = vipExp;
	}

	public List<ItemField> getItemFields ()
	{
		return itemFields;
	}

	public void setItemFields (List<ItemField> itemFields)
	{
		this.itemFields = itemFields;
	}

	public long getSilentExpireTime ()
	{
		return silentExpireTime;
	}

	public void setSilentExpireTime (long silentExpireTime)
	{
		this.silentExpireTime = silentExpireTime;
	}

	public string getinviteCode()
	{
		return inviteCode;
	}

	/// <summary>
	/// The setter is spelled setinviteCodee while the getter is getinviteCode; both touch the same
	/// inviteCode field.
	/// </summary>
	public void setinviteCodee(string inviteCode)
	{
		this.inviteCode = inviteCode;
	}

	/// <summary>
	/// getTotalExp and setTotalExp use the exp field, getCurrentExp uses expCurrentLevel, and
	/// getToNextLevelExp uses expToNextLevel.
	/// </summary>
	public string getTotalExp()
	{
		return exp;
	}

	public void setTotalExp(string exp)
	{
		this.exp = exp;
	}

	public string getCurrentExp()
	{
		return expCurrentLevel;
	}

	public void setCurrentExp(string expCurrentLevel)
	{
		this.expCurrentLevel = expCurrentLevel;
	}

	public string getToNextLevelExp()
	{
		return expToNextLevel;
	}

	public void setToNextLevelExp(string expToNextLevel)
	{
		this.expToNextLevel = expToNextLevel;
	}
	


	/// <summary>
	/// Stored as given; nothing here keeps the count non-negative.
	/// </summary>
	public int getContinuousLoginCount() {
		return continuousLoginCount;
	}

	public void setContinuousLoginCount(int continuousLoginCount) {
		this.continuousLoginCount = continuousLoginCount;
	}

	public int getCrystal()
	{
		return this.crystal;
	}

	public void setCrystal(int crystal)
	{
		this.crystal = crystal;
	}

	public long getBanTalkTime()
	{
		return banTalkTime;
	}
	
	public void setBanTalkTime(long banTalkTime)
	{
		this.banTalkTime = banTalkTime;
	}

	public int getCard()
	{
		return card;
	}

	public void setCard(int card)
	{
		this.card = card;
	}

	public long getCardUpdateTime()
	{
		return cardUpdateTime;
	}

	public void setCardUpdateTime(long cardUpdateTime)
	{
		this.cardUpdateTime = cardUpdateTime;
	}

	public long getCardUpdateNextMonthFirstDayTime()
	{
		return cardUpdateNextMonthFirstDayTime;
	}

	public void setCardUpdateNextMonthFirstDayTime(long cardUpdateNextMonthFirstDayTime)
	{
		this.cardUpdateNextMonthFirstDayTime = cardUpdateNextMonthFirstDayTime;
	}

	public string getCashConsumptionRecord()
	{
		return cashConsumptionRecord;
	}

	public void setCashConsumptionRecord(string cashConsumptionRecord)
	{
		this.cashConsumptionRecord = cashConsumptionRecord;
	}

	public string getCashConsumption()
	{
		return cashConsumption;
	}

	public void setCashConsumption(string cashConsumption)
	{
		this.cashConsumption = cashConsumption;
	}

	public string getGoldConsumptionRecord()
	{
		return goldConsumptionRecord;
	}

	public void setGoldConsumptionRecord(string goldConsumptionRecord)
	{
		this.goldConsumptionRecord = goldConsumptionRecord;
	}

	public string getGoldConsumption()
	{
		return goldConsumption;
	}

	public void setGoldConsumption(string goldConsumption)
	{
		this.goldConsumption = goldConsumption;
	}

	public string getDailyLotteryConsumption()
	{
		return dailyLotteryConsumption;
	}

	public void setDailyLotteryConsumption(string dailyLotteryConsumption)
	{
		this.dailyLotteryConsumption = dailyLotteryConsumption;
	}
}
