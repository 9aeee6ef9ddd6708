/*
 * Loads the VIP level table, the bet needed per level-up and the commission rate table from
 * LevelInfoBin.bin when the singleton is first read. Each table row is filled by switching over
 * the keys it actually contains, so unknown keys are ignored and setters for absent keys are never
 * called. The lookups scan vipLevelUpInfoList in whatever order it currently has. GetMinVipLevel
 * and GetMaxVipLevel sort that shared list in place, while GetVIPInfoByLevel and
 * GetVIPLevelByBetCount give meaningful answers only when it is ascending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AMF;

public class LevelInfo_AMFConfig : AMFConfigLoader
{
	private static LevelInfo_AMFConfig m_instance = null;
	public static LevelInfo_AMFConfig instance
	{ 
		get{ 
			if(m_instance==null)
			{
				m_instance = new LevelInfo_AMFConfig();
			}
			return m_instance; 
		} 
	}

	/// <summary>
	/// Vip等级信息表 
	/// </summary>
	private List<VIPLevelUpInfo> vipLevelUpInfoList = new List<VIPLevelUpInfo>();

	/// <summary>
	/// 每轮等要多少打码量才能升等
	/// </summary>
	private Int64 levelUpNeedBet;

	/// <summary>
	/// 佣金表
	/// </summary>
	private List<CommissionRateInfo> commissionRateInfoMap = new List<CommissionRateInfo>();

	private LevelInfo_AMFConfig()
	{
		LoadData();

	}

	private void LoadData()
	{

		LoadFromPath("LevelInfoBin.bin");

		//等级表
		if(amfConfigData.Contains("levelUpNeedBet"))
		{
			// If the key is absent, levelUpNeedBet stays at its default of 0.
			levelUpNeedBet = Convert.ToInt64(amfConfigData["levelUpNeedBet"]);
		}

		//读入等级对应表
		if(amfConfigData.Contains("vipLevelUpInfoList"))
		{
			object[] infos = (object[])amfConfigData["vipLevelUpInfoList"];
			// The foreach casts every element to AMFObject and throws on any other type.
			foreach(AMFObject info_temp in infos)
			{
				VIPLevelUpInfo info_vo = new VIPLevelUpInfo();
				
				foreach(DictionaryEntry property_item in info_temp)
				{
					switch(property_item.Key.ToString())
					{
					case "level":
						info_vo.setLevel( Convert.ToInt32(property_item.Value) );
						break;
						
					case "needExp":
						info_vo.setNeedExp( Convert.ToInt64(property_item.Value) );
						break;

					case "keeptime":
						info_vo.setKeepMachineTime( Convert.ToInt32(property_item.Value) );
						break;
					case "keepcount":
						info_vo.setKeepMachineCount( Convert.ToInt32(property_item.Value) );
						break;
					case "offlinekeeptime":
						info_vo.setKeepMachineTimeOffLine( Convert.ToInt32(property_item.Value) );
						break;
					case "maxGroupMemberCount":
						info_vo.setMaxGroupMemberCount(Convert.ToInt32(property_item.Value));
						break;
					case "maxCreateGroupCount":
						info_vo.setMaxCreateGroupCount(Convert.ToInt32(property_item.Value));
						break;
					case "maxPrivateCreateGroupCount":
						info_vo.setMaxPrivateCreateGroupCount(Convert.ToInt32(property_item.Value));
						break;
					case "maxPrivateGroupMemberCount":
						info_vo.setPrivateGroupMemberCount(Convert.ToInt32(property_item.Value));
						break;
					case "playerlv":
						info_vo.setRealLevel(Convert.ToInt32(property_item.Value));
						break;
					}
				}
				// The list keeps file order until one of the sorting getters runs.
				vipLevelUpInfoList.Add( info_vo );
			}
		}
		//读入每个等级的佣金
		if (amfConfigData.Contains ("commissionRateInfoMap")) 
		{
			AMFObject com = (AMFObject)amfConfigData["commissionRateInfoMap"];
			// Only the DISTRIBUTOR_INVITE_CODE table is read; other entries of
			// commissionRateInfoMap are ignored.
			if(com.Contains("DISTRIBUTOR_INVITE_CODE"))//拿店长佣金表就好啦
			{
				object[] commrates = (object[])com["DISTRIBUTOR_INVITE_CODE"];
				foreach(AMFObject commrate_temp in commrates)
				{
					CommissionRateInfo commrate_info = new CommissionRateInfo();

					foreach(DictionaryEntry property_item in commrate_temp)
					{
						switch(property_item.Key.ToString())
						{
						case "rangeId":
							commrate_info.setRangeId( Convert.ToInt32(property_item.Value) );
							break;
							
						case "lvBeg":
							commrate_info.setLvBeg( Convert.ToInt32(property_item.Value) );
							break;							
						case "lvEnd":
							commrate_info.setLvEnd( Convert.ToInt32(property_item.Value) );
							break;							
						case "comRate":
							commrate_info.setComRate( Convert.ToSingle(property_item.Value) );
							break;

						}
					}
					commissionRateInfoMap.Add( commrate_info );
				}
			}
			// GetCommissionRate takes the first range that covers a level, so if ranges overlap,
			// the one with the lower rangeId wins.
			commissionRateInfoMap.Sort (delegate(CommissionRateInfo x, CommissionRateInfo y) {
				return x.getRangeId().CompareTo(y.getRangeId());
			});
		}
	}

	public Int64 GetLevelUpNeedBet()
	{
		return levelUpNeedBet;
	}
	
	
	
	/// <summary>
	/// 取得最小vip等级
	/// </summary>
	/// <returns>The minimum vip level.</returns>
	public int GetMinVipLevel()
	{
		// Sorts the shared list in place, which also reorders it for the scanning lookups; an
		// empty list makes the index throw.
		vipLevelUpInfoList.Sort (delegate(VIPLevelUpInfo x, VIPLevelUpInfo y) {
			return x.getLevel().CompareTo(y.getLevel());
		});
		return vipLevelUpInfoList [0].getLevel ();
	}
	/// <summary>
	/// 取得最大vip等级
	/// </summary>
	/// <returns>The maximum vip level.</returns>
	public int GetMaxVipLevel()
	{
		vipLevelUpInfoList.Sort (delegate(VIPLevelUpInfo x, VIPLevelUpInfo y) {
			// Sorted ascending like GetMinVipLevel, so the scans below keep their order.
			return x.getLevel().CompareTo(y.getLevel());
		});
		// After the ascending sort, the last element holds the highest level.
		return vipLevelUpInfoList [vipLevelUpInfoList.Count - 1].getLevel ();
	}
	/// <summary>
	/// 根據VIP等級查對應等級表，取得等級相關資訊。
	/// </summary>
	/// <returns>The VIP info.</returns>
	public VIPLevelUpInfo GetVIPInfo(int VIPLevel)
	{
		// Returns the first entry with exactly this level, or null if none matches.
		for(int i=0;i<vipLevelUpInfoList.Count;i++)
		{
			if(vipLevelUpInfoList[i].getLevel()==VIPLevel)
			{
				return (vipLevelUpInfoList[i]);
			}
		}
		return null;
	}

	public VIPLevelUpInfo GetVIPInfoByLevel(int Level)
	{
		// Scans from the end and returns the first entry whose real level is at or below Level.
		// With real levels 1, 10, 20 in list order and Level 15, it returns the realLevel 10
		// entry. Level 0 matches nothing and yields null.
		for(int i=vipLevelUpInfoList.Count-1; i>=0; i--)
		{
			if(Level>=vipLevelUpInfoList[i].getRealLevel())
			{
				return vipLevelUpInfoList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// 根據打碼量來計算VIP LEVEL
	/// </summary>
	/// <returns>The VIP level by bet count.</returns>
	/// <param name="BetCount">Bet count.</param>
	public int GetVIPLevelByBetCount(Int64 BetCount)
	{
		// Walks the list until the first needExp the bet has not reached. With needExp 0, 100, 500
		// for levels 0, 1, 2 and BetCount 250, it passes 0 and 100, then stops at 500 and returns
		// 1. A bet below the first threshold returns 0.
		int vipLevel = 0;
		for(int i=0;i<vipLevelUpInfoList.Count;i++)
		{
			if(BetCount>=vipLevelUpInfoList[i].getNeedExp())
			{
				vipLevel = vipLevelUpInfoList[i].getLevel();
			}else{
				break;
			}
		}
		return vipLevel;
	}

	/// <summary>
	/// 取得佣金
	/// </summary>
	/// <returns>The commission rate.</returns>
	/// <param name="Level">Level.</param>
	public float GetCommissionRate(int Level)
	{
		// Both ends of a range are inclusive; with lvBeg 1, lvEnd 10, comRate 0.05, Level 10
		// yields 0.05. A level that no range covers yields 0.
		float com = 0;
		for(int i =0;i<commissionRateInfoMap.Count;i++)
		{
			if (commissionRateInfoMap[i].getLvBeg() <= Level && commissionRateInfoMap[i].getLvEnd() >= Level)
			{
				com = commissionRateInfoMap[i].getComRate();
				break;
			}
		}
		return com;
	}
	public List<CommissionRateInfo> GetComRateInfoList()
	{
		// Returns the same list object held here, so a caller changing it changes later
		// GetCommissionRate results.
		return commissionRateInfoMap;
	}
}
