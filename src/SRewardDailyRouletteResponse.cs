/*
 * Daily roulette reward reply: error code, spin and reward flags, roulette entries, a bingo index,
 * a reward level and an order ID. The roulette entries are stored as raw strings and only turned
 * into display text when read, through a string table lookup.
 */
using System.Collections.Generic;

public class SRewardDailyRouletteResponse
{
	/**
	 * 伺服器端異質代碼，可能為錯誤代碼、訊處代碼、輸出訊息代碼 
	 */
	private int errorCode;

	private bool isCanSpin;

	/**
	 * 領獎結果
	 */
	private bool isCanGetReward;

	/**
	 * 廣告輪盤資訊(圖片地址放Lobby取得)
	 */
	private List<string> roulette;

	/**
	 * 中獎名ID<br>
	 * 廣告輪盤ID(1為金錢膠囊機)<br>
	 * =0為謝謝參與
	 */
	private int bingoIDX;
	/** 額度等級ID(1=台幣兩千、2=台幣五千、3=台幣一萬、4=台幣兩萬) */
	private int rewardLevel;
	/** 收據orderID */
	private string orderID;

	public SRewardDailyRouletteResponse()
	{
	}

	public int getErrorCode()
	{
		return this.errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}
	
	public bool getisCanSpin ()
	{
		return this.isCanSpin; 
	}

	public void setCanSpin (bool isCanSpin)
	{
		this.isCanSpin = isCanSpin; 
	}

	public bool getisCanGetReward ()
	{
		return this.isCanGetReward; 
	}

	public void setCanGetReward (bool isCanGetReward)
	{
		this.isCanGetReward = isCanGetReward; 
	}

	/// <summary>
	/// Builds a new list on each call: every entry is parsed as an int and passed to
	/// StringTable_AMFConfig, so entries "3" and "7" yield the table strings for ids 3 and 7. An
	/// entry that fails to parse is looked up as 0, because TryParse sets index to 0 on failure; a
	/// null roulette list throws.
	/// </summary>
	public List<string> getRoulette ()
	{
		List<string>  output_list = new List<string>();
		for (int i = 0; i < roulette.Count; i++)
		{
			int index;
			int.TryParse (roulette [i], out index);
			string output_str = StringTable_AMFConfig.instance.GetString (index);
			output_list.Add(output_str);
		}


		return output_list; 
	}

	public void setRoulette (List<string> roulette)
	{
		this.roulette = roulette; 
	}

	public int getBingoIDX ()
	{
		return this.bingoIDX; 
	}

	public void setBingoIDX (int bingoIDX)
	{
		this.bingoIDX = bingoIDX; 
	}

	public int getRewardLevel ()
	{
		return this.rewardLevel; 
	}

	public void setRewardLevel (int rewardLevel)
	{
		this.rewardLevel = rewardLevel; 
	}

	public string getOrderID ()
	{
		return this.orderID; 
	}

	public void setOrderID (string orderID)
	{
		this.orderID = orderID; 
	}


}
