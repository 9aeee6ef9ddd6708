/*
 * Shows up to three daily missions from the parent DailyTasksManager, with icon, localized title,
 * content, progress and a reward button shown once a mission is complete. Awake hides the page,
 * finds the manager on its parent and wires the buttons. InitDailyTasksDailyPage fills and shows
 * the page, while refreshDailyTasksDailyPage only refills it for the controller's progress and
 * reset replies. Claims and resets go through DailyTasksController.Instance.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class DailyTasksDailyPageControl : MonoBehaviour
{
    /// <summary>
    /// A struct, so setTaskData edits a copy; the serialized slot keeps its own TaskSN.
    /// </summary>
    [System.Serializable]
    public struct TaskData
    {
        public int TaskSN;
        public Image TaskIcon;
        public Text TaskTitle;
        public Text TaskContent;
        public Text TaskProgress;
        public Button RewardBtn;
    }

    [SerializeField]
    private List<TaskData> TaskDataList;

    /// <summary>
    /// Awake rebuilds TaskDataList from these three slots, so only mission keys 1 to 3 have a slot
    /// to fill.
    /// </summary>
    [SerializeField]
    private TaskData Task_1;
    [SerializeField]
    private TaskData Task_2;
    [SerializeField]
    private TaskData Task_3;

    [SerializeField]
    private Button BlockPage;

    [SerializeField]
    private Button CloseBtn;
    [SerializeField]
    private Button ResetTasksBtn;

    [SerializeField]
    private Text ResetTasksTimes;

    [SerializeField]
    private GameObject ResetTasksMask;

    [SerializeField]
    private DailyTasksManager tasksManager;
    [SerializeField]
    private List<Sprite> taskIconList;

    private const int iTitleIndex = 8000170;       //任務-XXX
    private const int iProgressIndex = 8000172;       //任務-進度YYY/ZZZ
    private const int iResetTasksTimesIndex = 6010102;       //任務-剩餘XX/XX次
    private const int iResetTasksCheckIndex = 6010103;       //任務-需要花費X個MM重置每日目標, 是否要重設?
    private const int iResetTasksFailIndex = 6010104;

    private const int iMinResetAvailableTimes = 0;
    private const int iMaxResetAvailableTimes = 10;

    private void Awake()
    {
        // Hidden at once, since only an Init call should show the page.
        gameObject.SetActive(false);

        // The parent is the manager because DailyTasksController.loadPrefab parents pages under
        // it.
        tasksManager = transform.parent.GetComponent<DailyTasksManager>();
        // Icons are the serialized list plus the manager's lobby icons, added once per instance.
        taskIconList.AddRange(tasksManager.LobbyIconList);

        BlockPage.onClick.AddListener(closeDailyPage);
        CloseBtn.onClick.AddListener(closeDailyPage);
        ResetTasksBtn.onClick.AddListener(resetTasks);

        TaskDataList = new List<TaskData>() { Task_1, Task_2, Task_3 };
    }

    private void OnEnable()
    {
        // Esc closes the page only while it is enabled.
        HotKeyManager.Escmanger.Add(closeDailyPage);
    }

    private void OnDisable()
    {
        HotKeyManager.Escmanger.Remove(closeDailyPage);
    }

    public void InitDailyTasksDailyPage()
    {
        // Walks keys 1 to Count and skips missing ones, e.g. keys {1,2,4}: Count 3 checks 1, 2, 3,
        // so mission 4 is never shown.
        for (int iter = 0; iter < tasksManager.dailyMissionsDic.Count; iter++)
        {
            if (!tasksManager.dailyMissionsDic.ContainsKey(iter + 1))
                continue;
            setTaskData(iter, tasksManager.dailyMissionsDic[iter + 1]);
        }

        // Reset stays usable while remaining resets are above zero; otherwise the mask covers the
        // button.
        bool IsResetTimeEnable = tasksManager.resetAvailableTimes > iMinResetAvailableTimes;
        ResetTasksBtn.interactable = IsResetTimeEnable;
        ResetTasksMask.SetActive(!IsResetTimeEnable);

        string ResetTimesNoticeContent = StringTable_AMFConfig.instance.GetString(iResetTasksTimesIndex);

        ResetTasksTimes.text =
        string.Format(ResetTimesNoticeContent, tasksManager.resetAvailableTimes, tasksManager.resetTotalTimes);

        // Activated after filling, so the page never shows stale rows.
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Same filling as Init without activation, used for a page that is already open.
    /// </summary>
    public void refreshDailyTasksDailyPage()
    {
        for (int iter = 0; iter < tasksManager.dailyMissionsDic.Count; iter++)
        {
            if (!tasksManager.dailyMissionsDic.ContainsKey(iter + 1))
                continue;
            setTaskData(iter, tasksManager.dailyMissionsDic[iter + 1]);
        }

        bool IsResetTimeEnable = tasksManager.resetAvailableTimes > iMinResetAvailableTimes;
        ResetTasksBtn.interactable = IsResetTimeEnable;
        ResetTasksMask.SetActive(!IsResetTimeEnable);

        string ResetTimesNoticeContent = StringTable_AMFConfig.instance.GetString(iResetTasksTimesIndex);

        ResetTasksTimes.text =
        string.Format(ResetTimesNoticeContent, tasksManager.resetAvailableTimes, tasksManager.resetTotalTimes);
    }

    private void setTaskData(int index, SimpleMissionData data)
    {
        TaskData task = TaskDataList[index];

        // The lambda below captures this local copy, so a claim sends index plus one.
        task.TaskSN = index + 1;

        string iconName = data.getGameType();

        // Picks the first sprite whose name contains the game type; an empty type always falls
        // back to the quest_icon_none sprite.
        var taskIcon =
        taskIconList.Where(icon =>
        !string.IsNullOrEmpty(iconName) && icon.name.Contains(iconName)).
        Take(1).FirstOrDefault();

        if (taskIcon != null)
        {
            task.TaskIcon.sprite = taskIcon;
        }
        else
        {
            task.TaskIcon.sprite =
            taskIconList.Where(icon => icon.name.Contains("quest_icon_none")).
            Take(1).FirstOrDefault();
        }

        string taskTitle = data.getMissionTitle();

        string titleContent = StringTable_AMFConfig.instance.GetString(iTitleIndex);

        var title = string.Format(titleContent, taskTitle);

        task.TaskTitle.text = title;

        var gameTypeTable = BasicSetting_AMFConfig.instance.GetGameTypeTable();
        string taskDetail;
        // {GAME} becomes the localized game name; sGameName must parse as an int string-table
        // index, and an unknown type leaves it blank.
        if (gameTypeTable.ContainsKey(data.getGameType()))
        {
            taskDetail = data.getMissionContent().Replace("{GAME}", StringTable_AMFConfig.instance.GetString(int.Parse(gameTypeTable[data.getGameType()].sGameName)));
        }
        else
        {
            taskDetail = data.getMissionContent().Replace("{GAME}", string.Empty);
        }
        string[] param = new string[data.getParameters().Count];

        data.getParameters().CopyTo(param);

        // Mission parameters fill the numbered placeholders of the content text.
        var missionContent = string.Format(taskDetail, param);

        task.TaskContent.text = missionContent;

        int progress = data.getMissionProgress();
        int goal = data.getMissionGoal();

        string missionProgress = StringTable_AMFConfig.instance.GetString(iProgressIndex);

        var curProgress = string.Format(missionProgress, progress, goal);

        task.TaskProgress.text = curProgress;

        // The listeners are cleared first so repeated refreshes don't stack claim handlers on the
        // same button.
        if (progress >= goal)
        {
            task.RewardBtn.onClick.RemoveAllListeners();
            task.RewardBtn.onClick.AddListener(() =>
            {
                getTaskReward(task.TaskSN);
            });

            task.RewardBtn.gameObject.SetActive(true);
        }
        else
        {
            task.RewardBtn.onClick.RemoveAllListeners();
            task.RewardBtn.gameObject.SetActive(false);
        }
    }

    private void getTaskReward(int missionSN)
    {
        DailyTasksController.Instance.GetDailyMissionReward(missionSN);
    }

    private void closeDailyPage()
    {
        Debuger.Log("Close DailyTasks DailyPage");
        gameObject.SetActive(false);
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close, false, 0, 0.8f);
    }

    private void resetTasks()
    {
        string enoughCoinsContent = StringTable_AMFConfig.instance.GetString(iResetTasksCheckIndex);

        string enoughCoinsMessage = string.Format(enoughCoinsContent, tasksManager.resetCost);

        MessageBoxUI SystemMessage = UIManager.instance.GetUI<MessageBoxUI>(true);
        // Only the Yes callback sends the reset; the reply handler then calls
        // refreshDailyTasksDailyPage.
        SystemMessage.ShowSystemWindow(enoughCoinsMessage, MessageBoxType.BOX_YES_NO, null, (obj) =>
        {
            DailyTasksController.Instance.ResetDailyMission(refreshDailyTasksDailyPage);
        }, null, null, false, null, true, 7f, 548, true);
    }

    private void resetTasksCallBack()
    {
    }
}
