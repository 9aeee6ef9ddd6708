/*
 * Loads the MGDH config once the base loader has read the file. The FREE, NORMAL and RICH entries
 * of the "dataMap" table each become an MGDH_RowData, and every key in dataMap goes into a sorted
 * game type list. GetMaxBetCount is a static helper that caps a bet count by the user's level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MGDH_AMFConfig : AMFConfigLoader
{
    public MGDH_RowData Free;
	public MGDH_RowData Normal;
	public MGDH_RowData Rich;

	private List<string> m_lGameTypeList;
	public List<string> GameTypeList { get { return m_lGameTypeList; } }

	public override void LoadFromPath( string path )
    {
        base.LoadFromPath( path );

        Hashtable dataMap = (Hashtable)amfConfigData["dataMap"];

		// A missing type key yields null from the Hashtable, and InitData then throws when it
		// indexes it.
		Hashtable TableData = (Hashtable)dataMap["FREE"];
		Free = InitData (TableData);

		TableData = (Hashtable)dataMap["NORMAL"];
		Normal = InitData (TableData);

		TableData = (Hashtable)dataMap["RICH"];
		Rich = InitData (TableData);

		GameTypeListInit (dataMap);
    }

	MGDH_RowData InitData(Hashtable input)
	{
		// Each field is unboxed with (int), so every key must exist and hold a boxed int; a
		// missing key or a value of another numeric type throws.
		return new MGDH_RowData()
		{
			minBetLimit = (int)input ["minBetLimit"],
			maxBetLimit = (int)input ["maxBetLimit"],
			maxDonden = (int)input ["maxDonden"],
			maxSwitchPaiWaittime = (int)input ["maxSwitchPaiWaittime"],
			maxBlendWaittime = (int)input ["maxBlendWaittime"],
			defBetMoney = (int)input ["defBetMoney"],
			maxhaiDiWaitTime = (int)input ["maxhaiDiWaitTime"],
			maxPkWaitTime = (int)input ["maxPkWaitTime"],
			maxPKMoney = (int)input ["maxPKMoney"],
			maxTwistWaitTime = (int)input ["maxTwistWaitTime"],
			minMGbetLimit = (int)input ["minMGbetLimit"],
			maxMachine = (int)input ["maxMachine"],
			inHallMoney = (int)input ["inHallMoney"],
			maxInHallMoney = (int)input ["maxInHallMoney"],
			minUseLuckyMoney = (int)input ["minUseLuckyMoney"],
		};
	}

	public static int GetMaxBetCount( int maxcount )
	{
        int level;
        // Levels 0 and 1 both count as 1. For example, level 5 with maxcount 3 gives 3, and level
        // 0 with maxcount 3 gives 1.
        switch (User.instance.userData.Level)
        {
            case 0:
            case 1:
                level = 1;
                break;
            default:
                level = (int)User.instance.userData.Level;
                break;
        }

        return (int)Mathf.Min(level, maxcount);
	}

	void GameTypeListInit(Hashtable root)
	{
		m_lGameTypeList = new List<string> ();

		// The keys of all entries are taken, so any dataMap key besides the three above also
		// appears in the list; Sort orders them with the default string comparer.
		foreach (DictionaryEntry entry in root) {
			string item = entry.Key.ToString ();
			m_lGameTypeList.Add (item);
		}
		m_lGameTypeList.Sort ();
	}
}

/// <summary>
/// Holds one game type's limits and wait times, filled field by field from the config in InitData.
/// </summary>
public class MGDH_RowData
{
	public int minBetLimit;
    public int maxBetLimit;
    public int maxDonden;
	public int maxSwitchPaiWaittime;
	public int maxBlendWaittime;
	public int defBetMoney;
	public int maxhaiDiWaitTime;
	public int maxPkWaitTime;
	public int maxPKMoney;
	public int maxTwistWaitTime;
	public int minMGbetLimit;
	public int maxMachine;
	public int inHallMoney;
	public int maxInHallMoney;
	public int minUseLuckyMoney;
}
