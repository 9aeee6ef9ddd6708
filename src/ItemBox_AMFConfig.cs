/*
 * Loads item definitions once from the ItemBoxBin.bin AMF config, the first time the singleton is
 * read, and stores them in a dictionary keyed by item id. Each entry of "itemMap" must carry a
 * fixed set of base fields. It is built into an ItemBasic and then wrapped in a subtype chosen by
 * classId. Entries missing a field, missing their subtype's extra field, or having an unhandled
 * classId are silently dropped. GetItem looks items up by id, and GetItemID searches them linearly
 * by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AMF;

public class ItemBox_AMFConfig : AMFConfigLoader
{
	/// <summary>
	/// 在此记录itemId和物品
	/// </summary>
	private Dictionary<string,ItemBasic> dicItemBox = new Dictionary<string, ItemBasic>();

	/// <summary>
	/// Created on first read of instance; the constructor parses the whole file, so that first
	/// access carries the loading cost.
	/// </summary>
	private static ItemBox_AMFConfig m_instance = null;
	public static ItemBox_AMFConfig instance
	{ 
		get{ 
			if(m_instance==null)
			{
				m_instance = new ItemBox_AMFConfig();
			}
			return m_instance; 
		} 
	}

	private ItemBox_AMFConfig()
	{
		LoadData();

	}

	private void LoadData()
	{
		// Every read below goes through amfConfigData from AMFConfigLoader, so it must follow this
		// call.
		LoadFromPath("ItemBoxBin.bin");

		//从amf对象取出数据
		if(amfConfigData.Contains("itemMap"))
		{
			// The cast throws if "itemMap" holds something other than an AMFObject.
			AMFObject itemMap = (AMFObject)amfConfigData["itemMap"];
			
			//遍历itemMap子物件
			foreach(DictionaryEntry item in itemMap)
			{
				//先取得itemId
				string itemId = item.Key.ToString();
				
				//取得ItemVO对象
				AMFObject vo = (AMFObject)item.Value;
				
				//确认基本的道具VO字段都存在
				if( vo.Contains("classId") && 
				    vo.Contains("iconId") && 
				    vo.Contains("name") &&
					vo.Contains("needTarget") && 
					vo.Contains("type") && 
					vo.Contains("functionDesc") &&
					vo.Contains("stackable") && 
					vo.Contains("refineExpireTime") &&
					vo.Contains("refineCrystalCostList") )
				{
					//将项目建立为基础道具
					ItemBasic itemVO = new ItemBasic(
						itemId, 
						vo["iconId"].ToString(), 
						vo["name"].ToString(), 
						Convert.ToBoolean(vo["needTarget"].ToString() ),
						Convert.ToInt32(vo["type"].ToString()),
						Convert.ToInt32(vo["classId"].ToString()),
						vo["functionDesc"].ToString(), 
						Convert.ToBoolean(vo["stackable"].ToString()),
						Convert.ToInt32(vo["refineExpireTime"].ToString()),
						vo["refineCrystalCostList"] as object[]
					);
	
					//根据不同的道具类型，建立属于自己的item
					switch(Convert.ToInt32(vo["classId"].ToString()) )
					{
							//创造符咒（动画卡）
						case 1:
							// A classId 1 entry without animationId is not stored at all, not even
							// as a plain ItemBasic.
							if(vo.Contains("animationId"))
							{
								ItemAnimationCard item_animation_card = new ItemAnimationCard(itemVO);
								item_animation_card.setAnimationId( vo["animationId"].ToString() );
	
								// Dictionary.Add throws if the same id was already added.
								dicItemBox.Add(itemId, item_animation_card);
							}
						break;

						//开启静音咒（静音卡）
						case 3:
							if(vo.Contains("durationSec"))
							{
								ItemSilentCard item_sound_card = new ItemSilentCard(itemVO);
								item_sound_card.setDurationSec( Convert.ToInt32(vo["durationSec"].ToString()) );
								
								dicItemBox.Add(itemId, item_sound_card);
							}
						break;

						//频道喇叭
						case 2:
							// classId 2 needs no extra field; any classId other than 1 to 4 falls
							// through the switch unstored, so GetItem returns null for it.
							ItemChannelBroadcastCard item_channel_broadcast_card = new ItemChannelBroadcastCard(itemVO);
							
							dicItemBox.Add(itemId, item_channel_broadcast_card);
						break;

						//奖励礼包
						case 4:
							ItemBonusPack item_bonus_pack = new ItemBonusPack(itemVO);
							
							dicItemBox.Add(itemId, item_bonus_pack);
						break;

					}
				}
			}
		}
	}

	/// <summary>
	/// 根据ID取得物品，(取得的是Basic类，基础类，还需要再进一步转为ItemVO类，才能拿到需要的数值)
	/// </summary>
	/// <returns>The item.</returns>
	public ItemBasic GetItem(string ItemID)
	{
		// Returns null both for unknown ids and for entries skipped while loading.
		if (dicItemBox.ContainsKey (ItemID)) {
			return (dicItemBox [ItemID]);
		} else {
			return null;
		}
	}

    public string GetItemID(string sItemName)
	{
		// Returns the id of the first name match in dictionary enumeration order, or an empty
		// string when no item has that name.
		foreach(KeyValuePair<string,ItemBasic> item in dicItemBox)
		{
			ItemBasic vItem = item.Value;
			if (vItem.getName () == sItemName) {
				return vItem.getItemId();
			}
		}
        return string.Empty;
	}
}
