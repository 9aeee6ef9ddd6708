/*
 * Holds the client-side state of the monthly check-in and daily missions: counters, the reward and
 * mission tables from server messages, and the cached entry prefab. setDate replaces everything
 * from a full snapshot, and updateDailyMissionProgress merges partial mission updates. The two
 * prefab-list methods either tear down or hide the cached objects. initManager must run first so
 * that the collections exist.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyTasksManager : MonoBehaviour
{
    public List<Sprite> LobbyIconList;
    public List<GameObject> prefabObjList;

    public int monthCheckCount;
    public int availableMonthCheck;
    public int monthTotalCheck;
    public int rewardTimes;
    public long startTime;

    public bool isMissionOpen;
    public int resetAvailableTimes;
    public int resetCost;
    public int resetTotalTimes;

    public Dictionary<int, SimpleRewardData> monthRewardsDic;
    public Dictionary<int, SimpleMissionData> dailyMissionsDic;

    public void initManager(List<Sprite> gameSprite)
    {
        monthRewardsDic = new Dictionary<int, SimpleRewardData>();
        dailyMissionsDic = new Dictionary<int, SimpleMissionData>();
        prefabObjList = new List<GameObject>();

        // The sprites are appended, so calling initManager twice puts duplicates in LobbyIconList.
        LobbyIconList.AddRange(gameSprite);
    }

    public void setDate(SMonthDailyMissionDataMessage data)
    {
        monthCheckCount = data.getMonthCheckCount();
        availableMonthCheck = data.getAvailableMonthCheck();
        monthTotalCheck = data.getMonthTotalCheck();
        rewardTimes = data.getRewardTimes();

        // The message's dictionaries are assigned directly and replace whatever initManager or an
        // earlier snapshot set.
        monthRewardsDic = data.getMonthRewards();
        dailyMissionsDic = data.getDailyMissions();

        startTime = data.getStartTime();
        isMissionOpen = data.getisMissionOpen();
        resetAvailableTimes = data.getResetAvailableTimes();
        resetCost = data.getResetCost();
        resetTotalTimes = data.getResetTotalTimes();
    }

    public void setRewardTimes(int data)
    {
        rewardTimes = data;
    }

    public void updateDailyMissionProgress(SUpdateDailyMissionProgressMessage data)
    {
        var cacheMissions = data.getDailyMissions();
        foreach (var key in cacheMissions.Keys)
        {
            // Indexer assignment inserts new mission keys and overwrites existing ones; missions
            // absent from the update stay as they were.
            dailyMissionsDic[key] = cacheMissions[key];
            Debuger.Log("UPDATE_DAILY_MISSION_PROGRESS : task_" + key);
        }
    }

    public void clearPrefabObjList()
    {
        for (int i = 0; i < prefabObjList.Count; i++)
        {
            GameObject go = prefabObjList[i];
            // Only objects whose name contains "Clone" are destroyed; others, such as the prefab
            // asset loadPrefab stores here, are skipped, and the list is then emptied before
            // UnloadUnusedAssets runs.
            if (!go.name.Contains("Clone"))
            {
                continue;
            }

            Destroy(go);
        }

        prefabObjList.Clear();
        Resources.UnloadUnusedAssets();
    }

    public void closePrefabObjList()
    {
        for (int i = 0; i < prefabObjList.Count; i++)
        {
            GameObject go = prefabObjList[i];
            if (!go.name.Contains("Clone"))
            {
                continue;
            }

            go.SetActive(false);
        }
    }
}
