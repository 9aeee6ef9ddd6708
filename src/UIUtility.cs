/*
 * Static UI helpers for a Unity project. They instantiate prefabs or objects under a parent
 * RectTransform, keep a reusable list of item GameObjects so that exactly a requested number are
 * active, store a per-account list of recently played game names in PlayerPrefs, and map month
 * numbers to string-table IDs. GetGameListByHistory reloads the shared HistoryGameList cache from
 * PlayerPrefs, and SavePlayHistory moves a name to the front of that cache and writes it back.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;


public static class UIUtility
{
    public const string PlayHistorySaveKey = "PLAY_HISTORY";

    /// <summary>
    /// Returns null when instantiation yields no GameObject or the component is absent.
    /// </summary>
    public static T AddUIFromPrefab<T>(Transform parent, string resourceName, string extension = ".prefab", string path = "Prefabs/UI/") where T : MonoBehaviour
	{
		GameObject go = AddUIFromPrefab(parent, resourceName, extension, path);
		return go != null ? go.GetComponent<T>() : null;
	}

	public static GameObject AddUIFromPrefab(Transform parent, string resourceName, string extension = ".prefab", string path = "Prefabs/UI/")
	{
		UnityEngine.Object obj = ResourceCenter.instance.getResource(resourceName, extension, path);
		return AddUIFromObject(parent, obj);
	}

	public static T AddUIFromObject<T>(Transform parent, UnityEngine.Object obj) where T : MonoBehaviour
	{
		GameObject go = AddUIFromObject(parent, obj);
		return go != null ? go.GetComponent<T>() : null;
	}

	public static GameObject AddUIFromObject(Transform parent, UnityEngine.Object obj)
	{
		// The `as` cast gives null when obj is not a GameObject, and null is then returned.
		GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
		if(go != null)
		{
			RectTransform m_Trans = go.GetComponent<RectTransform>();
			if(m_Trans != null)
			{
				// Only RectTransform objects are parented; others are returned where Instantiate
				// placed them.
				if(parent == null)
				{
					Debuger.LogError("parent is null!!");
				}
				else
				{
					// SetParent keeps world position by default, so the local position, scale and
					// anchored position are reset afterwards.
					m_Trans.SetParent(parent);
					m_Trans.localPosition = Vector3.zero;
					m_Trans.localScale = Vector3.one;
					m_Trans.anchoredPosition3D = Vector3.zero;
				}
			}
		}
		return go;
	}

    /// <summary>
    /// GetMultiItems 被呼叫時必須先建好firstOne的data
    /// </summary>
    public static IEnumerable<GameObject> GetMultiItems(int count, Transform parent, GameObject firstOne, List<GameObject> storedList)
    {
        // This is a lazy iterator: no item is created or activated until it is enumerated.
        // Example: with 3 stored items and count 5, items 0–2 are reused and 2 clones are added.
        // With 5 stored items and count 2, items 2–4 are deactivated.
        int exist = storedList.Count;
        for (int i = 0; i < count; ++i)
        {
            GameObject m_Item = null;

            if (i + 1 > exist)
            {
                // An empty list adopts firstOne itself as item 0; later items are clones of it.
                if (i == 0)
                {
                    m_Item = firstOne;
                }
                else
                {
                    m_Item = AddUIFromObject(parent, firstOne);
                }

                storedList.Add(m_Item);
            }
            else
            {
                m_Item = storedList[i];
            }

            if (m_Item != null)
            {
                m_Item.SetActive(true);
            }

            yield return m_Item;
        }

        // This runs only if the caller enumerates to the end.
        if (storedList.Count > count)
        {
            for (int i = count; i < storedList.Count; ++i)
            {
                GameObject m_Item = storedList[i];
                if (m_Item != null)
                {
                    m_Item.SetActive(false);
                }
            }
        }
    } 

	public static IEnumerable<T> GetMultiItems<T>(int count, Transform parent, GameObject firstOne, List<GameObject> storedList) where T : MonoBehaviour
	{ 
		foreach(var go in GetMultiItems(count, parent, firstOne, storedList))
		yield return go != null ? go.GetComponent<T>() : null;
	}

    public static string PLAY_HISTORY_SAVE_KEY
    {
        get {
            
            // With no user or account id, the key is just "PLAY_HISTORY_".
            var _accountID = string.Empty;
            if (User.instance != null && User.instance.accountId != null)
            {
                _accountID = User.instance.GetaccountID();
            }
            return "PLAY_HISTORY_" + _accountID;
        }
    }

    public static List<string> HistoryGameList = null;

    //取得遊玩記錄
    public static List<SHallTypeData> GetGameListByHistory()
    {
        List<SHallTypeData> data = new List<SHallTypeData>();
        // An empty saved string splits into one empty name, which is then matched like any other.
        HistoryGameList = new List<string>(PlayerPrefs.GetString(PLAY_HISTORY_SAVE_KEY, string.Empty).Split(','));
        for (int i = 0; i < HistoryGameList.Count; i++)
        {
            string gameName = HistoryGameList[i];
            // Names with no matching entry in User.instance.GameList are dropped, and the saved
            // order is kept.
            var sddata = User.instance.GameList.Find(x => x.getGameType() == gameName);
            if(sddata != null)
            {
                data.Add(sddata);
            }
        }
        return data;
    }

    //儲存遊玩紀錄
    public static void SavePlayHistory(string gameName)
    {
        // This loads the cache only if GetGameListByHistory has not already done so.
        if(HistoryGameList == null)
        {
            HistoryGameList = new List<string>(PlayerPrefs.GetString(PLAY_HISTORY_SAVE_KEY, string.Empty).Split(','));
        }
        if (HistoryGameList.Contains(gameName))
        {
            HistoryGameList.Remove(gameName);
        }
        // Example: the saved value "a,b,c" becomes "b,a,c" after saving "b".
        HistoryGameList.Insert(0, gameName);
        PlayerPrefs.SetString(PLAY_HISTORY_SAVE_KEY, string.Join(",", HistoryGameList.ToArray()));
    }

    /// <summary>
    /// 清除遊玩記錄
    /// </summary>
    public static void ClearPlayHistory()
    {
        // HistoryGameList is left as it is, so a later SavePlayHistory writes the cached names
        // back.
        PlayerPrefs.DeleteKey(PLAY_HISTORY_SAVE_KEY);
        Debuger.Log(PLAY_HISTORY_SAVE_KEY + " 帳號的遊玩記錄已清除!!");
    }

    private static Dictionary<int, int> dictMonthString = new Dictionary<int, int>()
    {
        {1,  60200669}, {2,  60200670}, {3,  60200671}, {4,  60200672}, {5,  60200673}, {6,  60200674},
        {7,  60200675}, {8,  60200676}, {9,  60200677}, {10, 60200678}, {11, 60200679}, {12, 60200680}
    };

    public static int getMonthStringID(int month)
    {
        // Months outside 1–12 yield 0, which getMonthString passes on to GetString.
        if (dictMonthString.ContainsKey(month))
        {
            return dictMonthString[month];
        }
        return 0;
    }

    public static string getMonthString(int month)
    {
        return StringTable_AMFConfig.instance.GetString(getMonthStringID(month));
    }
}
