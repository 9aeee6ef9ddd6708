/*
 * Drives the monthly check-in page. It reads state from the parent's DailyTasksManager and sets
 * the title, progress and blocking-mask texts. It then builds, refreshes or clears one
 * DailyTasksEntry per day in the grid and scrolls toward the current day. initTasksGridGroup and
 * updateTasksGridGroup share the per-day logic: checkEnableState decides mask and check mark,
 * checkBtnAction picks the click behaviour for unchecked days, and the icon is matched by item ID.
 * InitDailyTasksMonthPage must run after the manager's data is set, since every decision reads it.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using XUI;

public class DailyTasksMonthPageControl : SerializedMonoBehaviour
{
    [SerializeField]
    private GameObject TasksGridGroup;
    [SerializeField]
    private ScrollRect TasksScrollRect;
    [SerializeField]
    private GameObject UnUseMask;

    [SerializeField]
    private Text Text_Title;
    [SerializeField]
    private Text Text_Complete;
    [SerializeField]
    private Text Text_UnUse;

    [SerializeField]
    private Button BlockPage;
    [SerializeField]
    private Button CloseBtn;
    [SerializeField]
    private Button DescriptionBtn;

    [SerializeField]
    private List<Sprite> itemIconList;
    [SerializeField]
    private DailyTasksManager tasksManager;

    private const string sEntryName = "DailyTasksEntry";
    private const string unDefinedIcon = "UnDefined";

    private const int iMinVipLevel = 0;
    private const int iMinRewardTime = 0, iMaxRewardTime = 2;

    private const int iTitleIndex = 8000165;
    private const int iCompleteIndex = 8000166;
    private const int iUnStartIndex = 8000207;
    private const int iUnCertifiedIndex = 8000168;
    private const int iNoMonthTasksIndex = 8000208;
    private const int iNextDayTask = 8000214;

    /// <summary>
    /// Month of the last build; it starts at 0, so the first call never counts as the same month.
    /// </summary>
    private int nowMonth;

    void Awake()
    {
        // The page starts hidden and is shown only by InitDailyTasksMonthPage; the manager is
        // taken from the parent object, replacing any serialized reference.
        this.gameObject.SetActive(false);
        tasksManager = base.transform.parent.GetComponent<DailyTasksManager>();
        BlockPage.onClick.AddListener(closeMonthPage);
        CloseBtn.onClick.AddListener(closeMonthPage);
        DescriptionBtn.onClick.AddListener(openDescriptionPage);
    }

    private void OnEnable()
    {
        // Registering on enable and removing on disable keeps the Escape handler active only while
        // the page is visible.
        HotKeyManager.Escmanger.Add(closeMonthPage);
    }

    private void OnDisable()
    {
        HotKeyManager.Escmanger.Remove(closeMonthPage);
    }

    public void InitDailyTasksMonthPage()
    {
        DateTime now = TimerManager.instance.transDateTime(tasksManager.startTime, LoginConfig.localTimeZone, 10000);
        int month = now.Month, day = now.Day;

        string sTitleStr = StringTable_AMFConfig.instance.GetString(iTitleIndex);
        Text_Title.text = sTitleStr;

        string sCompleteStr = StringTable_AMFConfig.instance.GetString(iCompleteIndex);
        Text_Complete.text = string.Format(sCompleteStr, tasksManager.monthCheckCount, tasksManager.monthTotalCheck);

        // The mask message has a priority order: first no tasks this month, then a period that has
        // not started by game time, then trial, free or unverified accounts; the mask is hidden
        // only when none of these applies.
        if (tasksManager.monthTotalCheck == 0)
        {
            Text_Complete.gameObject.SetActive(false);

            string sNoMonthTasksStr = StringTable_AMFConfig.instance.GetString(iNoMonthTasksIndex);
            Text_UnUse.text = string.Format(sNoMonthTasksStr, day);
            UnUseMask.SetActive(true);
        }
        else
        {
            Text_Complete.gameObject.SetActive(true);

            long gameTime = User.instance.GameTime;
            if (tasksManager.startTime > gameTime)
            {
                string sUnStartStr = StringTable_AMFConfig.instance.GetString(iUnStartIndex);
                Text_UnUse.text = string.Format(sUnStartStr, day);
                UnUseMask.SetActive(true);
            }
            else
            {
                bool enableMask = User.instance.userData.TrialAccount || User.instance.userData.IsFreePlayer() || !User.instance.userData.Verified;
                if (enableMask)
                {
                    string sUnCertifiedStr = StringTable_AMFConfig.instance.GetString(iUnCertifiedIndex);
                    Text_UnUse.text = sUnCertifiedStr;
                    UnUseMask.SetActive(true);
                }
                else
                {
                    Text_UnUse.text = string.Empty;
                    UnUseMask.SetActive(false);
                }
            }
        }

        // Comparing before overwriting tells whether the existing grid belongs to the same month:
        // a new month destroys and rebuilds the cells, the same month updates them in place, and
        // an empty month clears them.
        bool isSameMonth = nowMonth.Equals(month);
        nowMonth = month;

        if (TasksGridGroup.transform.childCount > 0)
        {
            if (!isSameMonth)
            {
                clearTasksGridGroup();
                if (tasksManager.monthTotalCheck > 0)
                {
                    initTasksGridGroup();
                }
            }
            else
            {
                if (tasksManager.monthTotalCheck > 0)
                {
                    updateTasksGridGroup();
                }
                else
                {
                    clearTasksGridGroup();
                }
            }
        }
        else
        {
            if (tasksManager.monthTotalCheck > 0)
            {
                initTasksGridGroup();
            }
        }

        this.gameObject.SetActive(true);
        // Rows hold five cells; with 30 total checks and 7 done there are 6 rows and row 1 is
        // reached, so the position is 1 - 1/6 ≈ 0.83, clamped at 0. From 15 checks on the grid
        // sits at 0.2, and from 20 it sits at the bottom.
        if (tasksManager.monthCheckCount < 15)//無自動捲動
        {
            float iTotalRows = Mathf.Ceil(tasksManager.monthTotalCheck / 5f);
            float fRow = 1f / iTotalRows;
            int iAvailableRow = tasksManager.monthCheckCount / 5;

            float position = 1f - iAvailableRow * fRow;
            TasksScrollRect.verticalNormalizedPosition = position > 0f ? position : 0f;
        }
        else//有自動捲動
        {
            TasksScrollRect.verticalNormalizedPosition = (tasksManager.monthCheckCount >= 20) ? 0f : 0.2f;
        }
    }

    private void initTasksGridGroup()
    {
        // Days are keyed from 1, and a day missing from monthRewardsDic gets no cell.
        for (int i = 0; i < tasksManager.monthTotalCheck; i++)
        {
            int key = i + 1;
            if (!tasksManager.monthRewardsDic.ContainsKey(key))
            {
                continue;
            }

            SimpleRewardData data = tasksManager.monthRewardsDic[key];
            int doubleVIPLevel = data.getDoubleVIPLevel();
            bool enableMask = false, enableCompleteCheck = false, enableTween = false;
            Action tweenAction = null, btnAction = null;

            checkEnableState(key, doubleVIPLevel, out enableMask, out enableCompleteCheck);
            // Checked days get no click action, so their entry's button stays disabled.
            if (!enableCompleteCheck)
            {
                btnAction = checkBtnAction(key, out enableTween);
            }

            string itemID = data.getItemID();
            // The first sprite named exactly like the item ID is used, and an empty ID never
            // matches; the "UnDefined" sprite is the fallback, leaving null if that sprite is also
            // absent.
            Sprite iconSprite = itemIconList.Where(icon => !string.IsNullOrEmpty(itemID) && icon.name.Equals(itemID)).Take(1).FirstOrDefault();
            if (iconSprite == null)
            {
                iconSprite = itemIconList.Where(icon => icon.name.Equals(unDefinedIcon)).Take(1).FirstOrDefault();
            }

            DailyTasksEntry entry = loadPrefab(key);
            entry.SetEntryData(data, iconSprite, enableMask, enableCompleteCheck, enableTween, btnAction, tweenAction);
        }
    }

    private void clearTasksGridGroup()
    {
        for (int i = 0; i < TasksGridGroup.transform.childCount; i++)
        {
            GameObject entryObj = TasksGridGroup.transform.GetChild(i).gameObject;
            Destroy(entryObj);
        }
    }

    private void updateTasksGridGroup()
    {
        // Child i is treated as day i + 1, which relies on the cells staying in creation order.
        for (int i = 0; i < TasksGridGroup.transform.childCount; i++)
        {
            int key = i + 1;
            if (!tasksManager.monthRewardsDic.ContainsKey(key))
            {
                continue;
            }

            SimpleRewardData data = tasksManager.monthRewardsDic[key];
            int doubleVIPLevel = data.getDoubleVIPLevel();
            bool enableMask = false, enableCompleteCheck = false, enableTween = false;
            Action tweenAction = null, btnAction = null;

            checkEnableState(key, doubleVIPLevel, out enableMask, out enableCompleteCheck);
            if (!enableCompleteCheck)
            {
                btnAction = checkBtnAction(key, out enableTween);
            }

            string itemID = data.getItemID();
            Sprite iconSprite = itemIconList.Where(icon => !string.IsNullOrEmpty(itemID) && icon.name.Equals(itemID)).Take(1).FirstOrDefault();
            if (iconSprite == null)
            {
                iconSprite = itemIconList.Where(icon => icon.name.Equals(unDefinedIcon)).Take(1).FirstOrDefault();
            }

            GameObject entryObj = TasksGridGroup.transform.GetChild(i).gameObject;
            DailyTasksEntry entry = entryObj.GetComponent<DailyTasksEntry>();
            entry.SetEntryData(data, iconSprite, enableMask, enableCompleteCheck, enableTween, btnAction, tweenAction);
        }
    }

    private void checkEnableState(int index, int doubleVIPLevel, out bool enableMask, out bool enableCompleteCheck)
    {
        // Days other than the currently available one are masked and checked once monthCheckCount
        // has reached them.
        if (tasksManager.availableMonthCheck != index)
        {
            enableMask = tasksManager.monthCheckCount >= index;
            enableCompleteCheck = tasksManager.monthCheckCount >= index;
        }
        else
        {
            // An available day that is already counted stays open only for a second, VIP-doubled
            // claim. rewardTimes must be exactly 1 (above 0, below 2), the reward must have a VIP
            // requirement, and the user's VIP must meet it. With rewardTimes 1, requirement 3 and
            // VIP 4 the day stays open; with rewardTimes 2 it is masked.
            if (tasksManager.monthCheckCount == index)//[可領取/未開啟]
            {
                if (tasksManager.rewardTimes > iMinRewardTime)
                {
                    if (doubleVIPLevel != iMinVipLevel)
                    {
                        bool flag = User.instance.userData.VIP >= doubleVIPLevel && iMaxRewardTime > tasksManager.rewardTimes;
                        if (flag)//可領取
                        {
                            enableMask = false;
                            enableCompleteCheck = false;
                        }
                        else//未開啟
                        {
                            enableMask = true;
                            enableCompleteCheck = true;
                        }
                    }
                    else//未開啟
                    {
                        enableMask = true;
                        enableCompleteCheck = true;
                    }
                }
                else//未開啟
                {
                    enableMask = true;
                    enableCompleteCheck = true;
                }
            }
            else
            {
                // An available day not yet counted stays open, while one already passed is masked.
                if (tasksManager.monthCheckCount > index)
                {
                    enableMask = true;
                    enableCompleteCheck = true;
                }
                else
                {
                    enableMask = false;
                    enableCompleteCheck = false;
                }
            }
        }
    }

    private Action checkBtnAction(int index, out bool enableTween)
    {
        int taskCompleteKey = 0;
        if(tasksManager.dailyMissionsDic != null)
        {
            // FirstOrDefault on a dictionary yields a default pair with key 0 when no mission has
            // reached its goal, so 0 means none is completed.
            taskCompleteKey = tasksManager.dailyMissionsDic.Where(obj => obj.Value.getMissionProgress() >= obj.Value.getMissionGoal()).Take(1).FirstOrDefault().Key;
        }

        if (index == tasksManager.availableMonthCheck)
        {
            // With a completed mission and one reward already taken, the click claims that
            // mission's reward; otherwise the available day opens the daily page. Both cases
            // highlight the cell.
            if (taskCompleteKey != 0 && tasksManager.rewardTimes == 1)
            {
                enableTween = true;
                return delegate ()
                {
                    DailyTasksController.Instance.GetDailyMissionReward(taskCompleteKey);
                };
            }

            enableTween = true;
            return delegate ()
            {
                DailyTasksController.Instance.OpenDailyTasksDailyPage();
            };
        }
        else
        {
            // Other days show the next-day message instead and are not highlighted.
            enableTween = false;
            return delegate ()
            {
                showNextDayTaskMessage();
            };
        }
    }

    private void closeMonthPage()
    {
        Debuger.Log("Close DailyTasks MonthPage");
        this.gameObject.SetActive(false);
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close, false, 0f, 0.8f);
    }

    private void openDescriptionPage()
    {
        DailyTasksController.Instance.OpenDailyTasksDescriptionPage();
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Confirm, false, 0f, 0.8f);
    }

    private DailyTasksEntry loadPrefab(int index)
    {
        // The prefab is looked up by name in the manager's shared list, loaded from resources only
        // on first use, and then cached there.
        GameObject entryPrefab = tasksManager.prefabObjList.Where(obj => obj.name.Contains(sEntryName)).Take(1).FirstOrDefault();
        if (entryPrefab == null)
        {
            entryPrefab = ResourceCenter.instance.getResource(sEntryName, ".prefab", "Prefabs/UI/") as GameObject;
            tasksManager.prefabObjList.Add(entryPrefab);
        }
        GameObject myGameObject = Instantiate(entryPrefab);

        // Passing false keeps the prefab's local layout under the grid; the name is set to the day
        // key because DailyTasksEntry parses it as the day number.
        myGameObject.transform.SetParent(TasksGridGroup.transform, false);
        myGameObject.name = index.ToString();
        return myGameObject.GetComponent<DailyTasksEntry>();
    }

    private void showNextDayTaskMessage()
    {
        string sNextDayTask = StringTable_AMFConfig.instance.GetString(iNextDayTask);

        MessageBoxUI messsageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
        messsageBox.ShowSystemWindow(sNextDayTask, MessageBoxType.BOX_OK, null, null, null, null, false, null, true, 7f, 548, true);
    }
}
