/*
 * Acts as the one persistent Unity object that boots the game, drives the per-frame managers and
 * handles the application's lifecycle events. Start runs Init, which sets up the stage, UI and
 * game managers, enters the login stage and begins the first remote version check. Each Update
 * passes the real elapsed seconds to the stage, timer, UI and game managers in that order. Pause
 * and resume notify the server, switch the official red-envelope broadcast listeners, and
 * reconnect or disconnect depending on how long the app was away and which stage is current.
 * Version and important-notice XML files are downloaded by coroutines guarded by lock flags with
 * limited retries, and their values drive update prompts.
 */
using System;
using System.IO;
using System.Xml;
using System.Net;
using System.Xml.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using I2.Loc;

using Utility;
using Utility.CommonTool;

public class GameMain: MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake only; later instances never replace it.
	/// </summary>
	static GameMain m_instance = null;
	/// <summary>
	/// Static wrapper over m_sessionErrorOccur, which sessionError sets to true.
	/// </summary>
	public static bool SessionErrorOccur { get { return m_sessionErrorOccur; } set { m_sessionErrorOccur = value; } }
	public E_Country language;
	public StageType stage;
	public ScreenSimulate screenSimulate;

    /// <summary>
    /// Filled by SetVersionControlParameter from every "announcement" element in the version XML,
    /// without duplicates; entries are never removed here.
    /// </summary>
    public List<string> announcement_list;
    public Dictionary<E_Language, List<string>> announcement_Dic;

	#region Setting
    public GameSetting setting;
    public ScreenSetting m_ScreenSetting;
	#endregion

	#region For 繁體中文
	public LanguageSource m_LanguagePrefab_FORMAL;
	#endregion

	public bool TouchScreenEnter = true;
	public bool m_LoginFirstTime = true;
    /// <summary>
    /// Created lazily by initBackgroundTimer and reused across pauses; its Elapsed handler runs on
    /// a thread-pool thread, not on Unity's main thread.
    /// </summary>
    private System.Timers.Timer backgroundTimer;
    private System.Threading.Timer backgroundThreadTimer;

    /// <summary>
    /// Timer period in milliseconds for both background timers.
    /// </summary>
    private const int backgroundTimerInterval = 1000;
    /// <summary>
    /// Seconds of pause after which a background timer callback disconnects, provided
    /// checkBackgroundStatus allows it.
    /// </summary>
    private const int backgroundTimeOut = 10;
    private bool isbackgroundTimerTimeOut = false;
	public bool isFrombackground = false;
    /// <summary>
    /// Shared by OnApplicationPause and both background timers as the moment the pause began; each
    /// of them overwrites it when a pause starts.
    /// </summary>
    private DateTime pauseStartTime = DateTime.Now;
	private float currentTime;
	/// <summary>
	/// Realtime of the last Update; starts at 0, so the first frame's delta equals the whole time
	/// since startup.
	/// </summary>
	private float previousTime;

	private static bool m_bLogin;
	private static bool m_sessionErrorOccur;
	public CanvasScaler m_Canvas = null;
	public Transform m_RootTrans = null;
	// 天使紅包活動開始時間
	private long m_OfficialRedMoneyStartTime = 0;
	// 天使紅包活動模式
	private bool isRushRedMoney = false;

    /// <summary>
    /// False until the player confirms the quit dialog; OnApplicationQuit cancels quitting while it
    /// is false.
    /// </summary>
    private bool CanClosewindow = false;

    private bool ServerPushNotification = false;
    /// <summary>
    /// Guard so only one version-check coroutine runs at a time; released before each retry and
    /// once a response arrives.
    /// </summary>
    private bool IsLockCheckVersion = false;
    /// <summary>
    /// Compact local version built from the local version numbers, e.g. 1, 2, 5 gives "1205",
    /// compared against Type_0 to Type_2.
    /// </summary>
    private string version = string.Empty;
    private string updateURL = string.Empty;
    private int updateType = -1;
	/// <summary>
	/// Remote version parts parsed from the version XML; they stay -1 until a download succeeds.
	/// </summary>
	private int First_VerNum = -1;
	private int Second_VerNum = -1;
	private int Third_VerNum = -1;
	/// <summary>
	/// Compact-version thresholds from the version XML that pick the update type when only the
	/// third version part is behind.
	/// </summary>
	private int Type_0 = -1;
	private int Type_1 = -1;
	private int Type_2 = -1;
    private string sNecessaryMessage = string.Empty;
    private string sUnnecessaryMessage = string.Empty;
    private bool ImportantMessage_OpenSwitch = false;
    private string ImportantMessage_Title = string.Empty;
    private string ImportantMessage_Content = string.Empty;
    /// <summary>
    /// Guard so only one important-notice coroutine runs at a time, released the same way as
    /// IsLockCheckVersion.
    /// </summary>
    private bool IsLockCheckInportantMessage = false;
    private string ImportantMessage_GoURL = string.Empty;

	#region Property
	public static bool isLogin()
    {
        return m_bLogin;
    }

    public static void setLogin(bool b)
    {
        m_bLogin = b;
    }

    /// <summary>
    /// 取得遊戲主體
    /// </summary>
    public static GameMain instance
    {
        // Logs a warning when no instance exists yet but still returns null, so callers before
        // Awake must handle null.
        get
        {
            if (m_instance == null)
            {
                Debuger.LogWarning("GameMain instance is null");
            }
            return m_instance;
        }
    }
	#endregion

	#region Monobehavior
    void Awake()
    {
        // Only the first GameMain becomes the instance; screen setup below still runs for every
        // instance.
        if (m_instance == null)
        {
            m_instance = this;
        }

        DeviceScreenSetting.Setting(m_ScreenSetting, m_Canvas, m_RootTrans, true);
    }

    void Start()
    {
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;

		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;

        Debuger.enable = UtilityConfig.GetGameSetting().Debuglog;

		// DontDestroyOnLoad
		DontDestroyOnLoad(this.gameObject);

        Init();

		// 添加音樂Item
		foreach(var item in Enum.GetValues(typeof(LobbyEffect)))
		{
			AudioManager.instance.AddNewItem(item.ToString(), false);
		}

		//開場音樂
		AudioManager.instance.BGM_Init();

		//logger
		GameObject reporter = GameObject.Find("Reporter");
		if(reporter != null)
		{
			reporter.SetActive(UtilityConfig.GetGameSetting().Debuglog);
		}

		// Scales the drag threshold by screen density relative to 160 dpi, never going below the
		// default: a default of 10 at 320 dpi gives 20, and an unknown dpi of 0 keeps 10.
		int defaultDragDistance = EventSystem.current.pixelDragThreshold;
		EventSystem.current.pixelDragThreshold = Mathf.Max(
			defaultDragDistance, 
			(int)(defaultDragDistance * Screen.dpi / 160f)); 
		Debuger.Log(string.Format("pixelDragThreshold {0}", EventSystem.current.pixelDragThreshold));
    }

    /// <summary>
    /// 遊戲主體循環
    /// </summary>
    void Update()
    {
		// The F6 debug-button toggle only exists when debug logging is enabled in the game
		// settings.
		if(UtilityConfig.GetGameSetting().Debuglog)
		{
			if(Input.GetKeyDown(KeyCode.F6)) // debug info btn open
			{
				var debugUIBtn = UIManager.instance.GetUI<MainStageUI>().m_DebugUIBtn;
				debugUIBtn.SetActive(!debugUIBtn.activeSelf);
			}
		}
		// The shortcut keys; Escape's back step in the lobby is taken there, once a press.
		HotKeyManager.KeyUpdate();
		// F11 switches the screen-size setting and, when the QuanotraUI is showing, lets its
		// controller adjust to the new size.
		if(Input.GetKeyDown(KeyCode.F11))
		{
			User.instance.Setting_ScreenSize(true);
			if(UIManager.instance.IsUIExistAndActive<QuanotraUI>())
			{
				UIManager.instance.GetUI<QuanotraUI>().m_Controller.FullSenceChange();
			}
		}
		// An exception from any manager is logged and stops the remaining managers for that frame
		// only; e.g. if StageManager throws, the timer, UI and game managers are skipped until the
		// next frame.
		try
		{
			// 驅動 遊戲主體
			this.currentTime = Time.realtimeSinceStartup;

			float ptime = 0.0f;
			// Guards against a non-increasing clock so the delta passed to the managers is never
			// negative.
			if(currentTime > previousTime)
			{
				ptime = this.currentTime - this.previousTime;
			}
			this.previousTime = this.currentTime;

			StageManager.instance.update(ptime);
			TimerManager.instance.update(ptime);
            UIManager.instance.Update(ptime);
			GameManager.instance.Update(ptime);
        }
        catch (System.Exception e)
        {
            Debuger.LogError("GameMain try catch log:" + e.ToString());
			DebugLog.Instance.AddGameMain(e.ToString());

			Debuger.LogError("GameMain try catch log:" + e.Message.ToString());
			DebugLog.Instance.AddGameMain(e.Message.ToString());
        }
	}

	void OnGUI()
	{
		// Stage debug drawing happens only in development builds.
		if(Debug.isDebugBuild)
		{
			StageManager.instance.draw();
		}
	}

	#region 天使廣播管理
	/// <summary>
	/// Registers or removes the two official broadcast listeners; disabling removes them by message
	/// id, so calling with true twice relies on MessageHandler to handle repeated registration.
	/// </summary>
	public void Set_S_OFFICIAL_BROCAST_RESPONSE(bool enable)
	{
		if(enable)
		{
			MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_OFFICIAL_BROCAST_RESPONSE, (object r) =>
			{
				var scc = r as HonboOfficialActiveBrocastResponse;
				// The payload is used only when the error code passes the check; failures are
				// reported at the chat message position.
				if(MessageErrorCodeManager.instance.CheckReturnSucess(scc.getErrorCode().ToString(), MessageBoxPos.Chat))
				{
					// Type 1 announces an event and only records its start time; type 2 starts an
					// envelope grab whose style comes from the honbo type string.
					if(scc.getType() == 1)    //活動開始直播
					{
						// 更新紅包活動顯示開始時間
						m_OfficialRedMoneyStartTime = scc.getStarttime();
					}
					else if(scc.getType() == 2)    //活動搶紅包直播
					{
						// "RUSH" opens the timed grab with the server's id, seconds and count and
						// marks rush mode; "DRAW" opens the lottery window with fixed values 5 and
						// 1 and clears rush mode. Any other string does nothing.
						if(scc.getHonboType() == "RUSH")
						{
							OfficialRedMoney.ShowRedMoney(scc.getHonboid(), (float)scc.getHonbosec(), scc.getHonbocount());
							isRushRedMoney = true;
						}
						else if(scc.getHonboType() == "DRAW")
						{
							RotteryRedMoney.ShowRedMoney(scc.getHonboid(), 5, 1);
							isRushRedMoney = false;
						}
					}
				}
			});

			MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_OFFICIAL_BULLET_RESPONSE, (object r) =>
			{
				HonboOfficialBulletResponse scc = r as HonboOfficialBulletResponse;
	            if (MessageErrorCodeManager.instance.CheckReturnSucess(scc.getErrorCode().ToString(), MessageBoxPos.Chat))
				{
					Debuger.LogWarning("-------[" + User.instance.Game2ServerTime + "]----------");
					var officialDrawDataList = scc.getList();
					for (int i = 0; i < officialDrawDataList.Count; i++)
	                {
						Debuger.LogWarning("紅包: " + i);
	                    // Formats each winner line with string 6008701, passing the nickname, the
	                    // money with thousands separators (1234567 becomes "1,234,567") and the
	                    // raw money as the third argument.
	                    string str = string.Format(StringTable_AMFConfig.instance.GetString(6008701), officialDrawDataList[i].nickname, officialDrawDataList[i].money.ToString("#,0"), officialDrawDataList[i].money);
	                    TextBullet.AddBullet(str);
	                }
					Debuger.LogWarning("-------[ 結束 ]----------");
				}
			});
		}
		else
		{
			MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_OFFICIAL_BROCAST_RESPONSE);
			MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_OFFICIAL_BULLET_RESPONSE);
		}
	}
	#endregion

    /// <summary>
    /// Runs on both pause (true) and resume (false); unused assets are released in both directions.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
		Debuger.Log ("OnApplicationPause : " + pauseStatus + ", IsBackgroundTimeOut : " + this.isbackgroundTimerTimeOut);
		Resources.UnloadUnusedAssets();
		if (pauseStatus)
		{
			StageType _stage = StageManager.instance.getNowStageType();
			// Broadcast listeners are only toggled in the main stage, matching where they are
			// turned back on after a resume.
			if (_stage == StageType.STAGE_MAIN)
			{ 
				// 關閉收紅包廣播訊息
				this.Set_S_OFFICIAL_BROCAST_RESPONSE(false);
			}

			bool sbSendCheckResult = MessageHandler.instance.send(MessageTypeID.C_CHANGE_DEVICE_FRONT_OR_BACKGROUND_MODE, true);
			Debuger.Log("OnApplicationPause : Send to Server IsBackgroundMode : true, sendCheck = " + sbSendCheckResult);

			// Recorded here so the resume branch can measure how long the app stayed in the
			// background.
			this.pauseStartTime = System.DateTime.Now;
			this.isFrombackground = true;
		}
		else
		{
			// A resume without a recorded pause is ignored.
			if(!this.isFrombackground)
			{
				return;
			}
			double PauseTotalMiliSec = DateTime.Now.Subtract(this.pauseStartTime).TotalMilliseconds;
			// The pause length is in milliseconds, so the reconnect-token timeout is compared as
			// milliseconds; past it the socket is dropped instead of resumed.
			if(LoginConfig.userReconnectTokenTimeOut < PauseTotalMiliSec)
			{
				Debuger.Log("OnApplicationPause : Reconnect Token time out, Start Time " + this.pauseStartTime + " Total Pause Second " + PauseTotalMiliSec);
				MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 383), ChangeStageParamater.Value.NONE);
			}
			else
			{
				bool sendCheck = false;
				sendCheck = MessageHandler.instance.send(MessageTypeID.C_CHANGE_DEVICE_FRONT_OR_BACKGROUND_MODE, false);
				Debuger.Log("OnApplicationPause : Send to Server IsBackgroundMode : false, Send Sucess = " + sendCheck);

				StageType _stage = StageManager.instance.getNowStageType();
				Debuger.Log("OnApplicationPause : nowStage = " + _stage);
				// A successful foreground notice means the connection survived: listeners come
				// back in the main stage and the version is checked again.
				if (sendCheck)
				{
					if (_stage == StageType.STAGE_MAIN)
					{ 
						// 開啟收紅包廣播訊息
						this.Set_S_OFFICIAL_BROCAST_RESPONSE(true);
					}
					this.CheckVersion();
				}
				else if (_stage == StageType.STAGE_MAIN)
				{
					// When the notice fails in the main stage, trial accounts are disconnected,
					// while regular accounts reconnect to the lobby, and back into their game when
					// a game name is set.
					if(User.instance.trialAccount == false)
					{
						if(!string.IsNullOrEmpty(User.instance.GameName))
						{
							MainStage stage = StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage;
							// If only this game is under maintenance, the player is shown a
							// one-button notice and the lobby reconnect waits for its click.
							if(stage.IsSingleMaintain)
							{
								MessageBoxUI.VoidDelegate cb = new MessageBoxUI.VoidDelegate(
									(object obj) =>
									{
										MessageHandler.instance.SocketRecoonectIntoLobby();
									});

								MessageBoxUI messbox = UIManager.instance.GetUI<MessageBoxUI>();
								string text = StringTable_AMFConfig.instance.GetString(6001051);
								messbox.hideUI();
								string ok = StringTable_AMFConfig.instance.GetString(1001009);
								messbox.ShowCustomWindow(text, MessageBoxType.BOX_Custom_1btn,ok,string.Empty, cb, null, cb, null, false, false, null, false);
								return;
							}
							else
							{
								Debuger.Log("OnApplicationPause : STAGE_MAIN SocketRecoonectIntoLobby and RecoonectIntoGame");
								stage.IsRecoonectIntoGame = true;
								MessageHandler.instance.SocketRecoonectIntoLobby();
							}
						}
						else
						{
							Debuger.Log("OnApplicationPause : STAGE_MAIN SocketRecoonectIntoLobby");
							MessageHandler.instance.SocketRecoonectIntoLobby();
						}
					}
					else
					{
						Debuger.Log("OnApplicationPause : STAGE_MAIN TrialAccount SocketDisconnect_Form_EverySTAGE ");
						MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 441), ChangeStageParamater.Value.NONE);
					}
				}
				else if (_stage != StageType.STAGE_LOGIN)
				{
					Debuger.Log("OnApplicationPause : Other_Stage SocketDisconnect_Form_EverySTAGE ");
					MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 447), ChangeStageParamater.Value.NONE);
				}

				//stagechang loading 
				if (_stage == StageType.STAGE_LOGIN)
				{
					var LoginUI = UIManager.instance.GetUI<LoginUI>();
					MainTainUI mainTainUI = LoginUI.getMainTainUIScript();
					mainTainUI.OpenMaintainPage(null);
				}
			}
			// Cleared so the next resume is ignored unless another pause happens first.
			this.isFrombackground = false;
		}
	}
	void OnApplicationFocus(bool focusStatus)
	{
		// Passes the focus state to WindowMod so it can track whether the game window is focused.
		WindowMod.instance.TargetWindow_FocusStatus = focusStatus;
	}

    void OnApplicationQuit()
    {
        // The first quit is cancelled and a yes/no box is shown; choosing yes sets CanClosewindow
        // and quits again, which then takes the cleanup branch.
        if (!CanClosewindow)
        {
            Application.CancelQuit();

            MessageBoxUI messbox = UIManager.instance.GetUI<MessageBoxUI>();
            string str = StringTable_AMFConfig.instance.GetString(10010);
            messbox.ShowSystemWindow(str, MessageBoxType.BOX_YES_NO,null, CloseWindowMessageBox_Yes);

        }
        else
        {
            // Lets the current stage react to quitting, clears all game events and disconnects the
            // socket before the application exits.
            BasicStage stage = StageManager.instance.getNowStage();
            if (stage != null)
            {
                stage.onApplicationQuit();
            }
            GameEventManger.eventTable.Clear();
			MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 488), ChangeStageParamater.Value.NONE);
            Debuger.Log("OnApplicationQuit --- SocketDisconnect_Form_EverySTAGE");
        }
    }
	#endregion


    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // Fixes the frame rate at 60, keeps the screen awake and limits auto-rotation to the two
        // landscape orientations.
        Application.targetFrameRate = 60;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;

		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;

		// StageManager and UIManager are initialised before the login stage is entered; the
		// language is set before the stage change, while the start stage type and touch setting
		// are assigned after it.
		StageManager.instance.init();

        AspectUtility.screenSimulate = this.screenSimulate;
        AspectUtility.SetupAspect();

        CoroutineManager.Initialization();
        LoginConfig.InitConfig();

        UIManager.instance.init();

        StageManager.instance.language = this.language;
        StageManager.instance.changeStage(StageType.STAGE_LOGIN);
        StageManager.instance.startStageType = this.stage;
        StageManager.instance.TouchScreenEnter = this.TouchScreenEnter;

        GameManager.instance.init();

        FacebookController.Instance.Init();

        // Starts the first remote version check; the result arrives later through
        // CheckVersionCoroutine.
        this.CheckVersion();

        Debuger.Log("Maximum Available Disk Space : " + Caching.maximumAvailableDiskSpace);
        Debuger.Log("Space Free : " + Caching.spaceFree);
        Debuger.Log("Space Occupied : " + Caching.spaceOccupied);
        Debuger.Log("SystemLanguage : " + Application.systemLanguage);
	}
    
    private void StateChange()
    {
    }

	#region messagebox callback
    private void CloseWindowMessageBox_Yes(object obj)
    {
        // Setting the flag before Application.Quit makes the resulting OnApplicationQuit call take
        // its cleanup branch instead of asking again.
        CanClosewindow = true;
        Debuger.Log("CloseGame-------------");
        Application.Quit();
    }

    public static void OnSessionErrorClick(object obj)
    {

        Application.Quit();
    }
    #endregion

    #region MessageError

    /// <summary>
    /// Marks the session error and removes any existing message box object.
    /// </summary>
    public static void sessionError(object obj)
    {
        m_sessionErrorOccur = true;
        if (UIManager.instance.IsUIExist<MessageBoxUI>())
        {
            UIManager.instance.UnloadUIGObj(typeof(MessageBoxUI));
        }
        Debuger.Log("Session error!");
    }

    public static void OnHeartbeatTimeoutErrorClick(object obj)
    {
        // Returns to the login stage; the third argument is passed as true.
        StageManager.instance.changeStage(StageType.STAGE_LOGIN, null, true);
    }

    public static void OnReconnectToServer(object obj)
    {
    }

	/// <summary>
	/// Shows the forced-update prompt directly, without the loading-mode and release checks
	/// CheckUpdateType applies.
	/// </summary>
	public void OpenStoreTest()
	{
		UpdateNecessary();
	}

    /// <summary>
    /// 檢查server端是否允許多開
    /// </summary>
    /// <returns></returns>
    private bool checkMultiRunSetting()
    {
        string value = string.Empty;
        string serverMultiRunSettingVersion = string.Empty;
        // The file-time query parameter makes each request URL different so a cached copy is not
        // returned.
        string RedirectUrl = UtilityConfig.getVersionControlXmlPath() + "?p=" + System.DateTime.Now.ToFileTimeUtc();

        using (StreamReader stream = new StreamReader(new WebClient().OpenRead(RedirectUrl)))
        {
            if (stream == null)
            {
                serverMultiRunSettingVersion = "false";
            }

            XDocument xml = XDocument.Load(stream);
            var xele = xml.Root;
            // Reads the device-specific multiRun tag; Convert.ToBoolean below accepts "true" or
            // "false" in any case and throws on other text.
            serverMultiRunSettingVersion = xele.Element(UtilityConfig.getDeviceTagNameChange("multiRun")).Value;
        }
        // When the server allows multiple instances the answer is true; otherwise it depends on
        // whether another copy of this process is running.
        if (Convert.ToBoolean(serverMultiRunSettingVersion))
        {
            return true;
        }
        else
        {
            return checkMultiProcess();
        }
    }

    /// <summary>
    /// 檢查客戶端程序是否允許多開
    /// </summary>
    /// <returns></returns>
    private bool checkMultiProcess()
    {
        System.Diagnostics.Process processes = System.Diagnostics.Process.GetCurrentProcess();
        string currentProccesname = processes.ProcessName;
        System.Diagnostics.Process[] myCurrentProcesses = System.Diagnostics.Process.GetProcessesByName(currentProccesname);
        // True only when this is the single process with the current process name.
        return myCurrentProcesses.Length > 1 ? false : true;
    }
    #endregion

    #region Version
	/// <summary>
	/// Check currentVersion
	/// </summary>
	public void CheckVersion(int reCheckTimes = 0)
    {
		// A check already in progress makes this call a no-op, so overlapping triggers from Init
		// and resume do not start two downloads.
		if(this.IsLockCheckVersion)
		{
			Debuger.LogWarning("Still Check Version, abort this time.");
			return;
		}
		this.IsLockCheckVersion = true;
		string RedirectUrl = UtilityConfig.getVersionControlXmlPath() + "?p=" + System.DateTime.Now.ToFileTimeUtc();
        StartCoroutine(this.CheckVersionCoroutine(RedirectUrl, reCheckTimes));
    }


    /// <summary>
    /// Downloads the version XML, parses the remote version and thresholds, then sets the game
    /// release state and may prompt an update.
    /// </summary>
    IEnumerator CheckVersionCoroutine(string newURL, int reCheckTimes)
    {
        int NewVersion = int.MaxValue;
        float LocalVersion = UtilityConfig.GetGameSetting().Version;
        int Localfirst_VerNum = UtilityConfig.GetGameSetting().First_VerNum;
        int LocalSecond_VerNum = UtilityConfig.GetGameSetting().Second_VerNum;
        int LocalThird_VerNum = UtilityConfig.GetGameSetting().Third_VerNum;
        int LocalBundleVersion = UtilityConfig.GetGameSetting().Bundle_Version; //原本的

        Dictionary<string, string> XMLFile = new Dictionary<string, string>();

		WWW newURLWWW = new WWW(newURL);
		yield return newURLWWW;

		if(newURLWWW == null || newURLWWW.error != null)
		{
			string errorMsg = (newURLWWW == null) ?  "newURLWWW is null or empty." : newURLWWW.error;

			Debuger.LogError(string.Format("Check Version error. Now ReCheckTimes = {0}, Error = {1} .", reCheckTimes, errorMsg));
			// Retries while the count is 0 to 3, one second apart, so a failing server gets up to
			// five requests in total before the check gives up.
			if(reCheckTimes <= 3)
			{
				yield return new WaitForSeconds(1);
				reCheckTimes ++;
				// The lock is released before calling CheckVersion again, otherwise the retry
				// would be rejected by its own guard.
				this.IsLockCheckVersion = false;
				this.CheckVersion(reCheckTimes);
			}
			else
			{
				this.IsLockCheckVersion = false;
				Debuger.LogError(string.Format("Check Version error. ReCheck Max. Error = {0}", errorMsg));
			}
		}
		else
		{
			reCheckTimes = 0;
			this.IsLockCheckVersion = false;

        string ftpVersion = string.Empty;
        XMLFile = SetVersionControlParameter(newURLWWW);
        // An empty dictionary leaves ftpVersion empty, which leads to the retry dialog below; a
        // missing tag makes the dictionary indexer throw and ends the coroutine.
        if (XMLFile.Count != 0)
        {
            ftpVersion = XMLFile[UtilityConfig.getDeviceTagNameChange("newVersion")];
			// The remote version is expected as at least three dot-separated parts such as
			// "1.2.7"; non-numeric parts parse to 0.
			var vers = ftpVersion.Split('.');
			int.TryParse(vers[0], out this.First_VerNum);
			int.TryParse(vers[1], out this.Second_VerNum);
			int.TryParse(vers[2], out this.Third_VerNum);
			int.TryParse(XMLFile[UtilityConfig.getDeviceTagNameChange("Type_0")], out this.Type_0);
			int.TryParse(XMLFile[UtilityConfig.getDeviceTagNameChange("Type_1")], out this.Type_1);
			int.TryParse(XMLFile[UtilityConfig.getDeviceTagNameChange("Type_2")], out this.Type_2);
			version = Localfirst_VerNum.ToString() + LocalSecond_VerNum.ToString() + LocalThird_VerNum.ToString("00");
            updateType = Convert.ToInt16(XMLFile[UtilityConfig.getDeviceTagNameChange("UpdateType")]);
            ServerPushNotification = Convert.ToBoolean(XMLFile[UtilityConfig.getDeviceTagNameChange("ServerPushNotification")]);
            updateURL = XMLFile[UtilityConfig.getDeviceTagStr_UpdataURL()];
            sNecessaryMessage = XMLFile[UtilityConfig.getDeviceTagNameChange("NecessaryMessage")];
            sUnnecessaryMessage = XMLFile[UtilityConfig.getDeviceTagNameChange("UnnecessaryMessage")];
            UtilityConfig.IsServerPush = ServerPushNotification;
            Debuger.Log("遠程推播" + (UtilityConfig.IsServerPush ? "開" : "關"));
        }

		// No remote version means the download or parse gave nothing usable, so the game is
		// treated as old and the OK button starts another check.
		if(string.IsNullOrEmpty(ftpVersion))
		{
			UtilityConfig.GetGameSetting().e_GameRelease = GameRelease.Old;
			var messbox = UIManager.instance.GetUI<MessageBoxUI>();
			string text = StringTable_AMFConfig.instance.GetString(1001010);
			string showText = string.Format(text, "cdn_1");
			messbox.ShowSystemWindow(showText, MessageBoxType.BOX_OK, (object obj) => { CheckVersion(); });
		}
		else if(Localfirst_VerNum < First_VerNum || (Localfirst_VerNum == First_VerNum && LocalSecond_VerNum < Second_VerNum))
        {
			updateType = (int)UpdateType.Necessary;
            UtilityConfig.GetGameSetting().e_GameRelease = GameRelease.Old;
            CheckUpdateType((UpdateType)updateType);
        }
		else if(Localfirst_VerNum == First_VerNum && LocalSecond_VerNum == Second_VerNum && LocalThird_VerNum == Third_VerNum)
        {
			UtilityConfig.GetGameSetting().e_GameRelease = GameRelease.FORMAL;
        }
		else if(Localfirst_VerNum > First_VerNum || LocalSecond_VerNum > Second_VerNum || (Localfirst_VerNum == First_VerNum && LocalSecond_VerNum == Second_VerNum && LocalThird_VerNum > Third_VerNum))
        {
			UtilityConfig.GetGameSetting().e_GameRelease = GameRelease.FORMAL_QA;
        }
		else
		{
			UtilityConfig.GetGameSetting().e_GameRelease = GameRelease.Old;
			if (Localfirst_VerNum < First_VerNum || LocalSecond_VerNum < Second_VerNum)
			{
				updateType = (int)UpdateType.Necessary;
			}
			else if (int.TryParse(version, out NewVersion))
			{
				// Necessary is the default and is kept when the local version is not below any
				// threshold; e.g. local 1205 with Type_0 1200 and Type_1 1210 gives Unnecessary.
				updateType = (int)UpdateType.Necessary;
				if(NewVersion < Type_0)
					updateType = (int)UpdateType.Necessary;
				else if(NewVersion < Type_1)
					updateType = (int)UpdateType.Unnecessary;
				else if(NewVersion < Type_2)
					updateType = (int)UpdateType.UnnecessaryAndSilence;
				CheckUpdateType((UpdateType)updateType);
			}
			else
			{
				UtilityConfig.GetGameSetting().e_GameRelease = GameRelease.Old;
				var messbox = UIManager.instance.GetUI<MessageBoxUI>();
				string text = StringTable_AMFConfig.instance.GetString(1001010);
				string showText = string.Format(text, "cdn_2");
				messbox.ShowSystemWindow(showText, MessageBoxType.BOX_OK, (object obj) => { CheckVersion(); });
			}
		}

            // NewVersion logs as int.MaxValue unless the threshold branch parsed the local compact
            // version into it.
            Debuger.Log(string.Format("CheckVersion : localVersion = {0}, ftpVersion = {1}, GameRelease = {2}", LocalVersion, NewVersion, UtilityConfig.GetGameSetting().e_GameRelease.ToString()));
		}
    }

    void CheckUpdateType(UpdateType type)
    {
        // Prompts only apply when assets load from asset bundles and the release was judged old;
        // the silent type shows nothing.
        if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE && UtilityConfig.GetGameSetting().e_GameRelease == GameRelease.Old)
        {
            switch (type)
            {
                case UpdateType.Necessary:
                    UpdateNecessary();
                    break;
                case UpdateType.Unnecessary:
                    UpdateUnnecessary();
                    break;
                case UpdateType.UnnecessaryAndSilence:
                    break;
            }
        }
    }

    void UpdateNecessary()
    {
		// Avoids stacking a second prompt while the update guide is already showing.
		if(UIManager.instance.IsUIExistAndActive<UpdateGuideUI>())
		{
			return;
		}

        MessageBoxUI messbox = UIManager.instance.GetUI<MessageBoxUI>();
        GameSetting GameSetting = UtilityConfig.GetGameSetting();
        // In official-web deposit mode a second button opens an installation guide page; otherwise
        // a single OK triggers the store update, ClickOkToForceUpdate being passed in two
        // positions.
        if(GameSetting.e_DepositMode == DepositMode.OfficalWeb)
        {
            string url = "https://download.example/apk_install_teach/apk-setup-htc.php";
            messbox.ShowCustomWindow(sNecessaryMessage, MessageBoxType.BOX_Custom_2btn,
                        StringTable_AMFConfig.instance.GetString(60200457),
                        StringTable_AMFConfig.instance.GetString(1205006),
                        null, ClickOkToForceUpdate, (object obj) => { Application.OpenURL(url); },null, false, true, null, true);
        }
        else
        {
            messbox.ShowSystemWindow(sNecessaryMessage, MessageBoxType.BOX_OK, ClickOkToForceUpdate,null, null, null, false, ClickOkToForceUpdate, false);
        }

    }
    void UpdateUnnecessary()
    {
        //可略過更新
        if (LoginConfig.IsSkipUnnecessaryUpdate)
        {
            return;
        }

        MessageBoxUI messbox = UIManager.instance.GetUI<MessageBoxUI>();


        // Both skip callbacks set the skip flag, so any way of declining suppresses later optional
        // prompts.
        messbox.ShowCustomWindow(sUnnecessaryMessage, MessageBoxType.BOX_Custom_2btn, 
                    StringTable_AMFConfig.instance.GetString(60200457),
                   StringTable_AMFConfig.instance.GetString(1204010),
                    null, ClickOkToForceUpdate, (object obj) => { LoginConfig.IsSkipUnnecessaryUpdate = true; }, null,false, true, (object obj) => { LoginConfig.IsSkipUnnecessaryUpdate = true; }, false, true, true);
    }

    /// <summary>
    /// Same lock-and-retry pattern as CheckVersion, but for the important-notice file kept next to
    /// the asset bundles.
    /// </summary>
    public void CheckImportantMessage(int reCheckTimes = 0)
    {
        if (IsLockCheckInportantMessage)
        {
            Debuger.LogWarning("Still Check Version, abort this time.");
            return;
        }
        IsLockCheckInportantMessage = true;
        string RedirectUrl = UtilityConfig.getAssetBundleLink(true) + "ImportantNotice.xml" + "?p=" + System.DateTime.Now.ToFileTimeUtc();
        StartCoroutine(this.CheckImportantMessageCoroutine(RedirectUrl, reCheckTimes));
    }

    IEnumerator CheckImportantMessageCoroutine(string newURL, int reCheckTimes)
    {
        Dictionary<string, string> XMLFile = new Dictionary<string, string>();

		WWW newURLWWW = new WWW(newURL);
		yield return newURLWWW;

		if(newURLWWW == null || newURLWWW.error != null)
		{
			string errorMsg = (newURLWWW == null) ?  "newURLWWW is null or empty." : newURLWWW.error;
			Debuger.LogError(string.Format("Check ImportantMessage error. Now ReCheckTimes = {0}, Error = {1} .", reCheckTimes, errorMsg));
			// Up to four retries one second apart; the lock is released before each one so the
			// guard lets it through.
			if(reCheckTimes <= 3)
			{
				yield return new WaitForSeconds(1);
				reCheckTimes ++;
				this.IsLockCheckInportantMessage = false;
				this.CheckImportantMessage(reCheckTimes);
			}
			else
			{
				this.IsLockCheckInportantMessage = false;
				Debuger.LogError(string.Format("Check ImportantMessage error. ReCheck Max. Error = {0}", errorMsg));
			}
		}
		else
		{
			reCheckTimes = 0;
			this.IsLockCheckInportantMessage = false;

        XMLFile = SetImportantMessageParameter(newURLWWW);
        if (XMLFile.Count != 0)
        {
            ImportantMessage_OpenSwitch = Convert.ToBoolean(XMLFile[UtilityConfig.getDeviceTagNameChange("OpenSwitch")]);
            ImportantMessage_Title = XMLFile[UtilityConfig.getDeviceTagNameChange("ImportantTitle")];
            ImportantMessage_Content = XMLFile[UtilityConfig.getDeviceTagNameChange("ImportantMessage")];
            ImportantMessage_GoURL = XMLFile[UtilityConfig.getDeviceTagNameChange("OkToGoURL")];
            // The notice page is shown on the login UI only when the file's open switch is true.
            if (ImportantMessage_OpenSwitch == true)
            {
                var LoginUI = UIManager.instance.ShowUI<LoginUI>();
                LoginUI.ShowImportantMessagePage(ImportantMessage_OpenSwitch, ImportantMessage_Title, ImportantMessage_Content, ImportantMessage_GoURL);
            }
        }
    }
    }

    public void ClickOkToForceUpdate(object obj)
    {
        // Hands the update URL read from the version XML to the store helper.
        InstanceMaker<AppStoreHandler>.Instance.updateAppHelper(updateURL);
    }

    /// <summary>
    /// VersionControl內的'XML解析'。products的xml已改為使用可決定index的格式
    /// </summary>
    /// <param name="xmlFile"></param>
    private Dictionary<string, string> SetVersionControlParameter(WWW xmlFile)
    {
        var XMLFileValueToKey = new Dictionary<string, string>();

        if (xmlFile.isDone)
        {
            XmlDocument xml = new XmlDocument();
            // Clearing the resolver stops the parser from fetching external entities or DTDs.
            xml.XmlResolver = null;
            xml.LoadXml(xmlFile.text);
            XmlNodeList xnl = xml.SelectSingleNode("Application").ChildNodes;

            foreach (XmlElement xe in xnl)
            {
                //Index of XML
                if (xe.Name == "announcement")
                {
                    if (!this.announcement_list.Contains(xe.InnerText))
                    {
                        this.announcement_list.Add(xe.InnerText);
                    }
                }
                else
                {
                    XMLFileValueToKey.Add(xe.Name, xe.InnerText);
                }
            }
        }
        else
        {
            Debuger.LogError("DownloadXmlVersion Error!!");
        }

        return XMLFileValueToKey;
	}

	private Dictionary<string, string> SetImportantMessageParameter(WWW xmlFile)
    {
        var XMLFileValueToKey = new Dictionary<string, string>();

        if (xmlFile.isDone)
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
			xml.LoadXml(xmlFile.text);
			XmlNodeList xnl = xml.SelectSingleNode("Application").ChildNodes;

			foreach (XmlElement xe in xnl)
            {
				// Every child of the Application root is stored by tag name; a repeated tag makes
				// Add throw.
				XMLFileValueToKey.Add(xe.Name, xe.InnerText);
			}
        }
        else
        {
            Debuger.LogError("DownloadXml＂ImportantMessage＂ Error!!");
        }

        return XMLFileValueToKey;
    }
    #endregion


    #region Background TimeOut
    // System.Timers.Timer
    private System.Timers.Timer initBackgroundTimer()
    {
        // The timer and its Elapsed handler are created once; later calls only reset the timeout
        // flag and reuse the same object.
        if (this.backgroundTimer == null)
        {
            this.backgroundTimer = new System.Timers.Timer();
            this.backgroundTimer.Interval = backgroundTimerInterval;
            this.backgroundTimer.Elapsed += (sender, e) =>
            {
                this.backgroundTimerEvent(sender, e);
            };
        }

        this.isbackgroundTimerTimeOut = false;
        return this.backgroundTimer;
    }

    private void startBackgroundTimer()
    {
        // No timer starts while a purchase, Facebook post, verification, ad or bundle load is in
        // progress.
        if (!this.checkBackgroundStatus())
        {
            return;
        }

        this.pauseStartTime = System.DateTime.Now;
        Debuger.Log("Application Pause Start Time = " + this.pauseStartTime);
        this.backgroundTimer = initBackgroundTimer();
        this.backgroundTimer.Start();
    }

    private bool checkBackgroundStatus()
    {
        if (LoginConfig.IsPurchaseStatus || LoginConfig.IsPostFBStatus || LoginConfig.IsVerifyCodeStatus || LoginConfig.IsActiveAdsStatus || ResourceCenter.instance.onLoadAssetBundle)
        {
            return false;
        }

        return true;
    }

    private void backgroundTimerEvent(object sender, System.Timers.ElapsedEventArgs e)
    {
        // Elapsed seconds are measured from pauseStartTime using the time the timer signalled,
        // e.g. a start at 10:00:00 and a signal at 10:00:11 give 11, which exceeds the 10-second
        // limit.
        double pauseTime = e.SignalTime.Subtract(this.pauseStartTime).TotalSeconds;
        Debuger.Log("Application Pause check Time = " + e.SignalTime + ", Total Pause Time = " + pauseTime);
        // The status is checked again on each tick, so a purchase or load that begins during the
        // pause postpones the disconnect.
        if (checkBackgroundStatus() && pauseTime > backgroundTimeOut)
        {
            Debug.Log("Application Pause TimeOut Time = " + e.SignalTime + ", Total Pause Time = " + pauseTime);
            this.backgroundTimer.Stop();
            this.backgroundTimer.Close();
            this.backgroundTimer.Dispose();
            MessageAction.Disconnect();
            this.isbackgroundTimerTimeOut = true;
        }
    }

    private void stopBackgroundTimer()
    {
        // Clears the timeout flag, stops the timer if one exists and logs the pause length without
        // disposing it.
        this.isbackgroundTimerTimeOut = false;
        if (this.backgroundTimer != null)
        {
            this.backgroundTimer.Stop();
            this.backgroundTimer.Close();
            DateTime nowTime = System.DateTime.Now;
            double pauseTime = nowTime.Subtract(this.pauseStartTime).TotalSeconds;
            Debuger.Log("Application Pause End Time = " + nowTime + ", Total Pause Time = " + pauseTime);
        }
    }

    // System.Threading.Timer
    private void startBackgroundThreadTimer()
    {
        this.pauseStartTime = System.DateTime.Now;
        Debuger.Log("Application Pause Start Time = " + this.pauseStartTime);
        System.Threading.TimerCallback timerDelegate = new System.Threading.TimerCallback(this.backgroundThreadTimerCB);
        // A due time of 0 makes the first callback run at once, then every backgroundTimerInterval
        // milliseconds.
        this.backgroundThreadTimer = new System.Threading.Timer(timerDelegate, null, 0, backgroundTimerInterval);
    }

    private void backgroundThreadTimerCB(object state)
    {
        // This local check leaves out the ad and asset-bundle conditions that
        // checkBackgroundStatus includes.
        System.Func<bool> checkBackgroundStatus = () =>
        {
            if (LoginConfig.IsPurchaseStatus || LoginConfig.IsPostFBStatus || LoginConfig.IsVerifyCodeStatus)
            {
                return false;
            }

            return true;
        };

        System.DateTime singalTime = System.DateTime.Now;
        double pauseTime = singalTime.Subtract(this.pauseStartTime).TotalSeconds;
        Debuger.Log("Application Pause check Time = " + singalTime + ", Total Pause Time = " + pauseTime);
        if (checkBackgroundStatus() && pauseTime > backgroundTimeOut)
        {
            Debug.Log("Application Pause TimeOut Time = " + singalTime + ", Total Pause Time = " + pauseTime);
            this.backgroundThreadTimer.Dispose();
            MessageAction.Disconnect();
            this.isbackgroundTimerTimeOut = true;
        }
    }

    private void stopBackgroundThreadTimer()
    {
        // Clears the timeout flag and disposes the threading timer if one was ever created.
        this.isbackgroundTimerTimeOut = false;
        if (this.backgroundThreadTimer != null)
        {
            this.backgroundThreadTimer.Dispose();
            DateTime nowTime = System.DateTime.Now;
            double pauseTime = nowTime.Subtract(this.pauseStartTime).TotalSeconds;
            Debuger.Log("Application Pause End Time = " + nowTime + ", Total Pause Time = " + pauseTime);
        }
    }

    #endregion

    public void setHeartBeat(bool enable)
    {
        if (enable)
        {
            // The IsInvoking checks make enabling or disabling twice harmless, so only one
            // repeating heartbeat runs.
            if (this.IsInvoking("sendHeartBeat")) return;
            Debuger.LogWarning("Start setHeartBeat, now = " + DateTime.Now);
            // Sends the first heartbeat at once and then every 5 seconds until cancelled.
            this.InvokeRepeating("sendHeartBeat", 0, 5);
        }
        else
        {
            if (!this.IsInvoking("sendHeartBeat")) return;
            Debuger.LogWarning("Cancel setHeartBeat, now = " + DateTime.Now);
            this.CancelInvoke("sendHeartBeat");
        }
    }

    void sendHeartBeat()
    {
        // The heartbeat carries the local time in milliseconds computed from DateTime ticks.
        long currentTime = (System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
        MessageHandler.instance.send(MessageTypeID.C_PERIOD_SYNC_REQUEST, currentTime, null, false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_CREATEPLAYER_PERIOD_SYNC);
    }



}
