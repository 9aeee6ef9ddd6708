/*
 * Reads slot game settings from SGBasicBin.bin and copies them into the SGBasicBin.Instance
 * singleton. Unlike the other loaders, the constructor loads nothing, so LoadData must be called
 * explicitly. Nothing here clears SGBasicBin's lists before appending, so a second call adds every
 * entry again. Each list element is converted with AMFunction.AMFTrans into a new info object.
 * GetMaxBetCount derives the bet multiplier cap from user level, the active buff and betCountMax.
 */
using AMF ;

public class SGBasicBin_AMFConfig : AMFConfigLoader
{
	private static SGBasicBin_AMFConfig m_instance = null;
	public static SGBasicBin_AMFConfig instance
	{		
		get				
		{			
			if(m_instance==null)			
			{									
				m_instance = new SGBasicBin_AMFConfig();	
			}		
			
			return m_instance; 		
		}	
	}
	
	private SGBasicBin_AMFConfig() {  }

    public void LoadData()
	{
		LoadFromPath("SGBasicBin.bin");
		// Direct casts with no Contains check: a missing key or a value not boxed as int makes the
		// load fail here.
		SGBasicBin.Instance.betCost			= (int)amfConfigData["betCost"];
		SGBasicBin.Instance.betCountMax		= (int)amfConfigData["betCountMax"];
		
		object[] symbolInfoList				= (object[])amfConfigData["symbolList"];
		foreach (object item in symbolInfoList)
		{
			// A fresh SlotSymbolInfo is handed to AMFTrans for each element, so no two list
			// entries share an object.
			SGBasicBin.Instance.symbolList.Add(AMFunction.AMFTrans<SlotSymbolInfo>(item, new SlotSymbolInfo()));
		}
		
		object[] payLine					= (object[])amfConfigData["payLineList"];
		foreach (object item in payLine)
		{
            SGBasicBin.Instance.payLineList.Add(AMFunction.AMFTrans<Slot5ReelPayLineInfo>(item, new Slot5ReelPayLineInfo()));
		}
		
		object[] payoutRateList				= (object[])amfConfigData["payoutRateList"];
		foreach (object item in payoutRateList)
		{
			SGBasicBin.Instance.payoutRateList.Add(AMFunction.AMFTrans<SlotRegularPayoutInfo>(item, new SlotRegularPayoutInfo()));
		}	
		
		object[] bonusGameTriggerList		= (object[])amfConfigData["bonusGameTriggerList"];
		foreach (object item in bonusGameTriggerList)
		{	
			SGBasicBin.Instance.bonusGameTriggerList.Add(AMFunction.AMFTrans<SGBonusGameTriggerInfo>(item, new SGBonusGameTriggerInfo()));
		}
		
		object[] stampSymbolList			= (object[])amfConfigData["stampSymbolList"];
		foreach (object item in stampSymbolList)
		{
			SGBasicBin.Instance.stampSymbolList.Add(AMFunction.AMFTrans<SGStampGameSymbolInfo>(item, new SGStampGameSymbolInfo()));
		}
		SGBasicBin.Instance.freeSpinCount	= (int)amfConfigData["freeSpinCount"];

		object[] ballSymbolList				= (object[])amfConfigData["ballSymbolList"];
		foreach (object item in ballSymbolList)
		{
			SGBasicBin.Instance.ballSymbolList.Add(AMFunction.AMFTrans<SGBallGameSymbolInfo>(item, new SGBallGameSymbolInfo()));
		}
		
		object[] flagSymbolList				= (object[])amfConfigData["flagSymbolList"];
		foreach (object item in flagSymbolList)
		{
			SGBasicBin.Instance.flagSymbolList.Add(AMFunction.AMFTrans<SGFlagGameSymbolInfo>(item, new SGFlagGameSymbolInfo()));
		}
		SGBasicBin.Instance.flagStageCount	= (int)amfConfigData["flagStageCount"];

		object[] winScoreEffectList			= (object[])amfConfigData["winScoreEffectList"];
		foreach (object item in winScoreEffectList)
		{
			SGBasicBin.Instance.winScoreEffectList.Add(AMFunction.AMFTrans<SGWinScoreEffect>(item, new SGWinScoreEffect()));
		}

        // Runs last, after every list on SGBasicBin.Instance has been filled.
        SGBasicBin.Instance.TransSymbolList();
	}

    /// <summary>
    /// 取得最大壓注倍數
    /// </summary>
    /// <value>The max bet count.</value>
    public int GetMaxBetCount()
    {
        // A level of 0 or below caps the bet at 1 before any other rule applies.
        if (User.instance.userData.Level <= 0)//新手之前
        {
            return 1;
        }

        // While the ADVANCED_BET_KEY buff is active, the cap is the item's refineLevelBetCount at
        // index 5, regardless of level and betCountMax.
        if(ItemBoxController.Instance.now_BuffType == BuffCardType.ADVANCED_BET_KEY)
        {
            return ItemBoxController.Instance.GetItem(BuffCardType.ADVANCED_BET_KEY.ToString()).refineLevelBetCount[5];
        }

        // The cap is the smaller of level and betCountMax: level 7 with betCountMax 5 gives 5,
        // level 3 gives 3.
        return User.instance.userData.Level > SGBasicBin.Instance.betCountMax ? SGBasicBin.Instance.betCountMax : User.instance.userData.Level;
    }
}
