/*
 * Runs the lobby side of a daily-missions and monthly check-in feature as a single lazily created
 * controller. InitDailyTasksUI asks the server for month and mission data. A good reply registers
 * an info-update listener and, if the feature is open, shows DailyTasksUI asynchronously, takes
 * its DailyTasksManager, stores the data and sets the lobby red point. Page opening, reward claims
 * and resets go through MessageHandler, and their replies refresh the manager and re-run
 * CheckMissionProgress. dailyTasksUI and tasksManager stay null until the UI is shown, and are
 * nulled again when the server closes the feature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DailyTasksController
{
    /// <summary>
    /// Filled on the first read of Instance; the private constructor keeps other code from making a
    /// second controller.
    /// </summary>
    private static DailyTasksController m_instance = null;
    public static DailyTasksController Instance
    {
        get
        {
            DailyTasksController instance = m_instance;

            if (instance == null)
                instance = new DailyTasksController();

            m_instance = instance;
            return instance;
        }
    }
    private DailyTasksUI dailyTasksUI;
    private DailyTasksManager tasksManager;

    private List<Sprite> lobbyTempSprite;

    /// <summary>
    /// Keys of tasks already announced with a completion message, so a finished task is announced
    /// at most once; no code here removes entries.
    /// </summary>
    private List<int> showCompleteList;

    /// <summary>
    /// Holds the once-only init continuation so the timeout handler can finish init; set to null
    /// once it has run.
    /// </summary>
    private Action pendingInitCallBack;

    /* prefabName */
    private const string sDailyTasksMonthPage = "DailyTasksMonthPage";
    private const string sDailyTasksDailyPage = "DailyTasksDailyPage";
    private const string sDailyTasksDescriptionPage = "DailyTasksDescriptionPage";
    /* prefabName */

    private const int iMinVipLevel = 0;

    /// <summary>
    /// rewardTimes must stay below this value for the double-reward branch of CheckMissionProgress
    /// to light the red point.
    /// </summary>
    private const int iMaxRewardTime = 2;

    /// <summary>
    /// String-table format whose placeholder takes the completed task's title.
    /// </summary>
    private const int iCompleteIndex = 8000209;       //任務-完成XXX

    private DailyTasksController()
    {
    }

    /* N_Lobby通知 Lobby初始化DailyTasksUI, 只能呼叫一次. */
    public void InitDailyTasksUI(List<Sprite> gameSprite, Action initCallBack)
    {
        // initDone makes the continuation run at most once, even if both a reply and a timeout
        // arrive; the second call returns at once.
        bool initDone = false;
        Action runInit = () =>
        {
            if (initDone) { return; }
            initDone = true;
            pendingInitCallBack = null;
            if (initCallBack != null) { initCallBack(); }
        };
        pendingInitCallBack = runInit;
        // No waiting UI during lobby init; the lambda carries the sprites and the once-only
        // continuation into the reply handler.
        request_C_GET_MONTH_DAILY_MISSION_REQUEST(obj => receive_S_GET_MONTH_DAILY_MISSION_RESPONSE_CheckTasksData(obj, gameSprite, runInit), false);
    }

    /* N_Lobby通知 Lobby load/unload DailyTasksUI/tasksManager. */
    public void ShowDailyTasksUI(bool enable)
    {
        // tasksManager is null before init shows the UI and after the server closes the feature,
        // so the call does nothing then.
        if (tasksManager == null)
            return;

        // clearPrefabObjList runs on every toggle, whether showing or hiding.
        tasksManager.clearPrefabObjList();

        if (enable)
            dailyTasksUI.showUI();
        else
            dailyTasksUI.hideUI();
    }

    /* N_Lobby點選UI按鈕, 查看並執行各項領取 */
    public void OpenDailyTasksMonthPage()
    {
        // Fetches fresh data with the waiting UI shown; the page itself opens in
        // receive_S_GET_MONTH_DAILY_MISSION_RESPONSE.
        request_C_GET_MONTH_DAILY_MISSION_REQUEST(receive_S_GET_MONTH_DAILY_MISSION_RESPONSE, true);
    }

    /* N_Lobby點選UI按鈕, 查看各項目的進度與重設 */
    public void OpenDailyTasksDailyPage()
    {
        // Uses the manager's cached data without a request; tasksManager is dereferenced here with
        // no null check, so init must have shown the UI first.
        var prefab = loadPrefab<DailyTasksDailyPageControl>(sDailyTasksDailyPage);
        prefab.InitDailyTasksDailyPage();
    }

    /* N_Lobby點選UI按鈕, 查看活動說明須知 */
    public void OpenDailyTasksDescriptionPage()
    {
        var prefab = loadPrefab<DailyTasksDescriptionPageControl>(sDailyTasksDescriptionPage);
        prefab.InitDailyTasksDescriptionPage();
    }

    /* N_Lobby都會領小獎, 發送C任務完成領取需求 */
    public void GetDailyMissionReward(int missionSN)
    {
        CGetDailyMissionRewardMessage getReward = new CGetDailyMissionRewardMessage();

        // The Daily page passes its slot index plus one as the serial number.
        getReward.setMissionSN(missionSN);

        request_C_GET_DAILY_MISSION_REWARD_REQUEST(getReward);
    }

    /* N_Lobby點選重設進度, 因為次數不夠需要使用 M幣, 確定執行 */
    public void ResetDailyMission(Action receiveCallBack)
    {
        // receiveCallBack runs only after a well-formed, successful reply.
        request_C_RESET_MISSION_REQUEST(obj => receive_S_RESET_MISSION_RESPONSE(obj, receiveCallBack));
    }


    /* NP_Lobby用, 當遊戲結束 or S封包更新進度時檢查開啟每月登入page */
    public void CheckMissionProgress(bool promptAction = false, bool isFirstinit = false)
    {
        // Sets the lobby button red point and, when isFirstinit is true, opens the month page. It
        // branches on whether any mission has reached its goal, then on rewardTimes. Every call in
        // this file passes false for promptAction.
        if (tasksManager == null || tasksManager.dailyMissionsDic == null)
        {
            return;
        }
        List<int> completeTaskList = new List<int>();

        // Keys of missions whose progress has reached the goal, e.g. {1: 3/5, 2: 5/5} gives [2].
        completeTaskList = tasksManager.dailyMissionsDic
                            .Where(obj => obj.Value.getMissionProgress() >= obj.Value.getMissionGoal()).
                            Select(obj => obj.Key).ToList();

        if (completeTaskList.Count == 0)    //所有任務尚未完成
        {
            // With nothing complete, the red point only means that monthCheckCount still differs
            // from availableMonthCheck.
            if (tasksManager.monthCheckCount != tasksManager.availableMonthCheck)
            {
                dailyTasksUI.enableBtnRedPoint(true);
                if (isFirstinit)
                {
                    openDailyTasksMonthPage();
                }
            }
            else
            {
                dailyTasksUI.enableBtnRedPoint(false);
            }
        }
        else if (tasksManager.rewardTimes == 0) //隔天簽到和雙倍獎勵沒領
        {
            // When the counts are equal, this returns early and leaves the red point as it was.
            if (tasksManager.monthCheckCount == tasksManager.availableMonthCheck)
                return;

            dailyTasksUI.enableBtnRedPoint(true);
            if (isFirstinit)
            {
                openDailyTasksMonthPage();
            }
            //有完成新的項目, 跑提示動畫
            if (promptAction)
            {
                if (showCompleteList == null)
                {
                    showCompleteList = new List<int>();
                }

                // Drops tasks already announced, e.g. complete [1,2] and announced [1] gives [2].
                var showCompleteTaskList = completeTaskList.Where(showKey => !showCompleteList.Contains(showKey)).ToList();

                showCompleteTaskList.ForEach(taskCompleteKey =>
              {
                  var taskTitle = tasksManager.dailyMissionsDic[taskCompleteKey].getMissionTitle();
                  // A task with an empty title is not added to showCompleteList, so it is looked
                  // at again on every call.
                  if (string.IsNullOrEmpty(taskTitle))
                  {
                      return;
                  }

                  string CompleteNoticeContent = StringTable_AMFConfig.instance.GetString(iCompleteIndex);

                  string MessageContent =
                         string.Format(CompleteNoticeContent, taskTitle);

                  showCompleteList.Add(taskCompleteKey);

                  UIManager.instance.GetUI<MessageLineUI>(true).MessagLineShow(MessageContent, true);
                  AudioManager.instance.EffectSound_Play(EffectSound.Play_event_QuestComplete, false, 0f, 0.8f);
                  new WaitForSeconds(5);
              });
            }
        }
        else
        {
            // With rewardTimes nonzero, the check only goes on once monthCheckCount equals
            // availableMonthCheck.
            if (tasksManager.monthCheckCount != tasksManager.availableMonthCheck)
                return;

            // Expects monthRewardsDic to hold an entry for availableMonthCheck; indexing a missing
            // key throws.
            var curDailyReward = tasksManager.monthRewardsDic[tasksManager.availableMonthCheck];

            var doubleRewardLevel = curDailyReward.getDoubleVIPLevel();

            //有任務達成, 處於雙倍獎勵期間, 檢查等級
            if (doubleRewardLevel != 0)
            {
                // E.g. VIP 3, level 2, rewardTimes 1 gives 2 > 1, so the point lights; with
                // rewardTimes 2 it turns off.
                var isVipEnable = (User.instance.userData.VIP >= doubleRewardLevel) && (iMaxRewardTime > tasksManager.rewardTimes);

                if (isVipEnable)
                {
                    dailyTasksUI.enableBtnRedPoint(true);
                    if (isFirstinit)
                    {
                        openDailyTasksMonthPage();
                    }
                }
                else
                {
                    dailyTasksUI.enableBtnRedPoint(false);
                }
            }
        }
    }

    private void openDailyTasksMonthPage()
    {
        var prefab = loadPrefab<DailyTasksMonthPageControl>(sDailyTasksMonthPage);
        prefab.InitDailyTasksMonthPage();
    }

    private T loadPrefab<T>(string prefabName)
    {
        // Reuses the first cached page whose name contains prefabName, so an instantiated clone's
        // name still matches.
        var prefabObj =
        tasksManager.prefabObjList.Where(obj => obj.name.Contains(prefabName)).
        Take(1).FirstOrDefault();

        if (prefabObj == null)
        {
            // Loads from Prefabs/UI/ and parents under the manager's transform without keeping
            // world position. The page Awake methods rely on that parent.
            prefabObj = GameObject.Instantiate(ResourceCenter.instance.getResource(prefabName, ".prefab", "Prefabs/UI/") as GameObject);
            prefabObj.transform.SetParent(dailyTasksUI.tasksManager.transform, false);

            tasksManager.prefabObjList.Add(prefabObj);
        }
        // Page Awake hides the object on first instantiate, so it is activated here; GetComponent
        // returns null if the prefab lacks T.
        prefabObj.SetActive(true);
        return prefabObj.GetComponent<T>();
    }

    #region N向G主動呼叫發送封包區域


    /* 當N_Lobby要初始化dailyTasksUI時, 發送 */
    private void request_C_GET_MONTH_DAILY_MISSION_REQUEST(VoidDelegate callBack, bool showWaitingUI = false)
    {
        // 創建MessageHandler
        MessageHandler.instance.send(MessageTypeID.C_GET_MONTH_DAILY_MISSION_REQUEST, MessageTypeID.S_GET_MONTH_DAILY_MISSION_RESPONSE, null, callBack, new VoidDelegate(timeout_C_GET_MONTH_DAILY_MISSION_REQUEST), showWaitingUI, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE, 0f);
    }

    /* 當N_Lobby要領任務獎勵時, 發送C任務完成領取需求 */
    private void request_C_GET_DAILY_MISSION_REWARD_REQUEST(object obj)
    {
        // Sends the prepared message with the waiting UI; the reply goes to
        // receive_S_GET_DAILY_MISSION_REWARD_RESPONSE.
        MessageHandler.instance.send(MessageTypeID.C_GET_DAILY_MISSION_REWARD_REQUEST, MessageTypeID.S_GET_DAILY_MISSION_REWARD_RESPONSE, obj, new VoidDelegate(receive_S_GET_DAILY_MISSION_REWARD_RESPONSE), new VoidDelegate(timeout_C_GET_DAILY_MISSION_REWARD_REQUEST), true, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE, 0f);
    }


    /* 當N_Lobby要使用妙札重置進度, 發送重設任務要求 */
    private void request_C_RESET_MISSION_REQUEST(VoidDelegate callBack)
    {
        MessageHandler.instance.send(MessageTypeID.C_RESET_MISSION_REQUEST, MessageTypeID.S_RESET_MISSION_RESPONSE, null, callBack, new VoidDelegate(timeout_C_RESET_MISSION_REQUEST), true, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE, 0f);
    }
    #endregion


    #region 接收S方被呼叫後的回應

    /* 接收S指定首次初始化月登入所有資訊, 存取並建立SimpleMonthCheckData */
    private void receive_S_GET_MONTH_DAILY_MISSION_RESPONSE_CheckTasksData(object obj, List<Sprite> gameSprite, System.Action initCallBack)
    {
        // A reply of another type or a failed error code aborts init but still runs initCallBack,
        // so the lobby's continuation goes on.
        var res = obj as SMonthDailyMissionDataMessage;
        if (res == null)
        {
            if (initCallBack != null) { initCallBack(); }
            return;
        }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.ToLobby))
        {
            if (initCallBack != null) { initCallBack(); }
            return;
        }

        // Registered on every successful reply, even when the feature is closed, so a later info
        // push can build the UI.
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_UPDATE_DAILY_MISSION_INFOS, receive_S_UPDATE_DAILY_MISSION_INFOS);

        var isOpen = res.getisMissionOpen();

        if (!isOpen)
        {
            Debuger.LogWarning("DailyTasks is close.");
            // Sprites are kept so receive_S_UPDATE_DAILY_MISSION_INFOS can initialise the manager
            // if the server opens the feature later.
            lobbyTempSprite = new List<Sprite>(gameSprite);
            if (initCallBack != null) { initCallBack(); }
        }
        else
        {
            lobbyTempSprite = gameSprite == null ? null : new List<Sprite>(gameSprite);
            // The continuation waits until the UI has loaded; the UI and manager fields are set
            // only inside this callback.
            UIManager.instance.AsyShowUI<DailyTasksUI>((ui) =>
            {
                dailyTasksUI = ui as DailyTasksUI;
                tasksManager = dailyTasksUI.tasksManager;
                tasksManager.initManager(gameSprite);
                MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_UPDATE_DAILY_MISSION_PROGRESS, receive_S_UPDATE_DAILY_MISSION_PROGRESS);
                Debuger.Log("Init DailyTasksUI finish.");

                // Data must be stored before CheckMissionProgress, which reads the manager;
                // isFirstinit true may open the month page.
                tasksManager.setDate(res);
                //************** hide or show DailyTask hit
                CheckMissionProgress(false, true);
                //**************
                if (initCallBack != null) { initCallBack(); }
            }, false);
        }
    }

    /* 接收S指定首次初始化月登入所有資訊, 存取並建立SimpleMonthCheckData */
    private void receive_S_GET_MONTH_DAILY_MISSION_RESPONSE(object obj)
    {
        var res = obj as SMonthDailyMissionDataMessage;
        if (res == null)
        {
            return;
        }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.ToLobby))
        {
            return;
        }

        // Serves OpenDailyTasksMonthPage; stores the new data before the page builds from it, and
        // expects tasksManager to be set.
        tasksManager.setDate(res);

        var prefab = loadPrefab<DailyTasksMonthPageControl>(sDailyTasksMonthPage);
        prefab.InitDailyTasksMonthPage();
    }

    /* N_Lobby 時間到沒接收S回傳資料封包, 直接拋回去 */
    private void timeout_C_GET_MONTH_DAILY_MISSION_REQUEST(object obj)
    {
        string message = "C_GET_MONTH_DAILY_MISSION_REQUEST time out.";
        Debuger.Log(message);
        // Lets lobby init go on without a reply; once the continuation has run it is null, so
        // later month-page timeouts only log.
        if (pendingInitCallBack != null) { pendingInitCallBack(); }
    }

    /* 當N_收到S回傳的領獎資料, 播放獎勵動畫 */
    private void receive_S_GET_DAILY_MISSION_REWARD_RESPONSE(object obj)
    {
        var res = obj as SGetDailyMissionRewardMessage;
        if (res == null)
        {
            return;
        }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.ToLobby))
        {
            return;
        }

        // Open pages are closed before the reward animation plays.
        tasksManager.closePrefabObjList();

        var rewardTimes = res.getGetRewardTimes();
        // The stored count decides which branch CheckMissionProgress takes; the red point is then
        // switched off whatever the count.
        tasksManager.setRewardTimes(rewardTimes);
        dailyTasksUI.enableBtnRedPoint(false);

        string rewardItemId = res.getRewardItemID();
        int rewardItemAmount = res.getRewardParValue();

        // An empty item id skips the animation and only logs.
        if (string.IsNullOrEmpty(rewardItemId))
        {
            string debug = "item id is null or empty.";
            Debuger.Log(debug);
        }
        else
        {
            ItemAnimData data = new ItemAnimData(rewardItemId, string.Empty, true, rewardItemAmount, false);
            ItemAnimUI itemAnim = UIManager.instance.GetUI<ItemAnimUI>(true);
            itemAnim.AddAnimationEvent(data);
        }
    }

    /* N_Lobby 時間到沒接收S回傳資料封包, 直接拋回去 */
    private void timeout_C_GET_DAILY_MISSION_REWARD_REQUEST(object obj)
    {
        string message = "C_GET_DAILY_MISSION_REWARD_REQUEST time out.";
        Debuger.Log(message);
    }

    /* 當N_收到S主動更新的任務進度, 重新建立SimpleMissionData, 檢查完成進度看是否打開每個月登入顯示 */
    private void receive_S_UPDATE_DAILY_MISSION_PROGRESS(object obj)
    {
        var res = obj as SUpdateDailyMissionProgressMessage;
        if (res == null)
        {
            return;
        }

        // Reached only while the listener is registered, between UI setup and feature close, so
        // tasksManager is set here.
        tasksManager.updateDailyMissionProgress(res);
        //************** hide or show DailyTask hit
        CheckMissionProgress(false);
        //**************

        if (tasksManager.prefabObjList.Count > 0)
        {
            var prefabObj = tasksManager.prefabObjList.Where(pageObj => pageObj.name.Contains(sDailyTasksDailyPage)).Take(1).FirstOrDefault();

            // Only a visible Daily page is refreshed; a hidden cached one rebuilds on its next
            // InitDailyTasksDailyPage.
            if (prefabObj != null && prefabObj.activeSelf)
            {
                prefabObj.GetComponent<DailyTasksDailyPageControl>().refreshDailyTasksDailyPage();
            }
        }
    }

    /* N_Lobby時間到沒接收S回傳資料封包, 直接拋回去 */
    private void timeout_C_RESET_MISSION_REQUEST(object obj)
    {
        string message = "C_RESET_MISSION_REQUEST time out.";
        Debuger.Log(message);
    }

    /* 當N_收到S回傳的重設任務進度資料存取 */
    private void receive_S_RESET_MISSION_RESPONSE(object obj, System.Action receiveCallBack)
    {
        var res = obj as SMonthDailyMissionDataMessage;
        if (res == null)
        {
            return;
        }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.ToLobby))
        {
            return;
        }

        // The Daily page passes refreshDailyTasksDailyPage as the callback, so it redraws after
        // the new data is stored.
        tasksManager.setDate(res);
        //************** hide or show DailyTask hit
        CheckMissionProgress(false);
        //**************
        if (receiveCallBack != null)
        {
            receiveCallBack();
        }
    }

    /* N_收到S主動回傳更新 hall 可選UI */
    private void receive_S_UPDATE_DAILY_MISSION_INFOS(object obj)
    {
        var res = obj as SMonthDailyMissionDataMessage;
        if (res == null)
        {
            return;
        }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.ToLobby))
        {
            return;
        }

        // Three cases: closed (tear down if built), open with UI (refresh), open without UI (build
        // it now).
        var isOpen = res.getisMissionOpen();

        if (!isOpen)
        {
            Debuger.LogWarning("DailyTasks need close.");
            if (dailyTasksUI != null)
            {
                //先關閉彈出提示, 再關閉ui (close前)
                if (!dailyTasksUI.IsHide())
                {
                    tasksManager.closePrefabObjList();
                    tasksManager.clearPrefabObjList();

                    dailyTasksUI.hideUI();
                }

                // The progress listener is removed before the fields are nulled, so no progress
                // push reaches a null manager.
                MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_UPDATE_DAILY_MISSION_PROGRESS);

                tasksManager = null;
                dailyTasksUI = null;
            }
        }
        else if(dailyTasksUI != null)
        {
            // Takes the manager back from the UI when the field is null while the UI is set.
            if (tasksManager == null)
            {
                tasksManager = dailyTasksUI.tasksManager;
            }

            tasksManager.setDate(res);
            CheckMissionProgress(false);

            if (tasksManager.prefabObjList.Count > 0)
            {
                var prefabDailyObj = tasksManager.prefabObjList.Where(pageObj => pageObj.name.Contains(sDailyTasksDailyPage)).Take(1).FirstOrDefault();

                if (prefabDailyObj != null && prefabDailyObj.activeSelf)
                {
                    prefabDailyObj.GetComponent<DailyTasksDailyPageControl>().refreshDailyTasksDailyPage();
                }

                var prefabMonthObj = tasksManager.prefabObjList.Where(pageObj => pageObj.name.Contains(sDailyTasksMonthPage)).Take(1).FirstOrDefault();

                if (prefabMonthObj != null && prefabMonthObj.activeSelf)
                {
                    // The month page is re-initialised rather than refreshed, since it only has
                    // InitDailyTasksMonthPage.
                    prefabMonthObj.GetComponent<DailyTasksMonthPageControl>().InitDailyTasksMonthPage();
                }
            }
        }
        else
        {
            //如果次級保險為null, 但一級主要任務狀態為開啟, 重新抓取資料 (ex : S推送的時間, lobby還沒切到game)
            UIManager.instance.AsyShowUI<DailyTasksUI>((ui) =>
            {
                dailyTasksUI = ui as DailyTasksUI;
                tasksManager = dailyTasksUI.tasksManager;
                // Uses sprites saved at init; they are null if init never got a valid reply.
                tasksManager.initManager(lobbyTempSprite);
                MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_UPDATE_DAILY_MISSION_PROGRESS, receive_S_UPDATE_DAILY_MISSION_PROGRESS);
                Debuger.Log("Init DailyTasksUI finish.");

                // Data is stored before the red-point check, as in the init path, but isFirstinit
                // stays false, so no page opens.
                tasksManager.setDate(res);
                //************** hide or show DailyTask hit
                CheckMissionProgress(false);
                //**************
            }, false);
        }
    }

    #endregion

}
