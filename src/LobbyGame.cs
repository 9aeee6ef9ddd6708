/*
 * Drives one game tile in the lobby grid. SetLobbyGame sets the tile sprite, status badge, name
 * and bonus flag, and disables entry with a download button when the game's asset bundle is
 * missing. Downloads go through LobbyGameControl's static queue: a busy queue makes the tile
 * enqueue itself, otherwise SHARE01 is fetched before the game bundle, and each finish handler
 * restores the tile and advances the queue. Update mirrors bundle percentages into the progress
 * display, while a separate repeating CountDown shows activity times from the dictionary given to
 * setTimerDic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using LobbyGUI;
using LobbyPage;
using UnityEngine.Networking;
using System.Text;

public class LobbyGame : MonoBehaviour {
	private GameObject m_goGlow;
	public GameObject m_MainTain;
    
    public GameObject m_Comingsoon;

	public GameObject btn_Download;
	public GameObject Download;
	public Button m_DownloadBtn;

	private LobbyGameControl Grid;

	public Image m_GameTexture;
	public Image m_GameStatus;
	public Image m_DownloadMask;
	public Text m_GameName;
	private string m_GameType;
	
	public GameObject progress;
	private bool downloading = false;
	private LobbyGameStatus m_Status;
	private AssetBundleSource ABname;
	public Text progressText;

    public string m_GameUIName;

    //顏色
    private Color progressColor_Start = new Color(1.00f, 0.80f, 0.15f);
    private Color progressColor_End = new Color(0.32f, 1.00f, 0.15f);

	[HideInInspector]
	public bool m_Is3D;
	
	public GameObject Timer;
	public Text Timer_Text;

	public Button m_EnterBtn;	
	public GameObject bonusFlag;//Briratra 玩法想要把按鈕改亮 所以蓋一個新的上去	

	/// <summary>
	/// True while counting down to an activity's start, when the timer stays hidden; false while
	/// counting down to its end, when the timer is shown.
	/// </summary>
	private bool CountDownToOpen;
	/// <summary>
	/// Seconds left in the current countdown; CountDown subtracts one per call.
	/// </summary>
	private double mSec;
	/// <summary>
	/// Kept by setTimerDic so Start, OnEnable and CountDown can rebuild the timer later.
	/// </summary>
	private Dictionary<string, GameActivitySettings> m_dic;

	/// <summary>
	/// True when SHARE01 is left out of the progress bar: AssetBundleHasDownload reported it done,
	/// or CheackBundleExist returned true for it. Update then shows only the game bundle's
	/// percentage.
	/// </summary>
	private bool m_IsLoadShare = false;

	private Sprite Btn_Open;

	void Awake()
	{
	}

	/// <summary>
	/// Must run before the other members, on a tile whose parent holds a LobbyGameControl, because
	/// Grid, m_GameType, m_Status and Btn_Open come from here. isOpen decides whether a missing
	/// bundle shows the download button.
	/// </summary>
	public void SetLobbyGame(string GameType, LobbyGameStatus GameStatus,bool isOpen)
	{
		Grid = transform.parent.gameObject.GetComponent<LobbyGameControl>();
		downloading = false;
		m_GameType = GameType;
		m_Status = GameStatus;

		Btn_Open = Grid.GetSprite("LobbyGameBtn_" + GameType);

		// SpriteState is a struct, so st is a copy; the pressed sprite takes effect only when st
		// is assigned back further down.
		SpriteState st = m_GameTexture.gameObject.GetComponent<Button>().spriteState;
		m_GameTexture.sprite = Btn_Open;
		st.pressedSprite = Btn_Open;

		ABname = LobbyGameControl.GetAeestBundleType(GameType);
		// Re-enabled before CheckAssetBundle and SetGameType run, because either may disable it
		// and neither turns it back on.
		m_GameTexture.gameObject.GetComponent<Button>().interactable = true;
		CheckAssetBundle(GameType,isOpen);
		m_GameTexture.gameObject.GetComponent<Button>().spriteState = st;

		SetGameType(GameStatus);
		SetBonusFlag(GameType);

		if (m_GameName != null) 
		{
			m_GameName.text = BasicSetting_AMFConfig.instance.GetGameName(GameType);
		}
	}

	/// <summary>
	/// Hides every badge and overlay first so a reused tile keeps no old status. NEW, HOT,
	/// RECOMMEND and ACTIVITY show a badge sprite, COMINGSOON and MAINTAIN show their overlay, and
	/// any other status leaves all of them hidden.
	/// </summary>
	private void SetGameType(LobbyGameStatus gameStatus)
	{

        GameObjectUtil.SetGobjActive(m_MainTain, false);
		GameObjectUtil.SetGobjActive(m_Comingsoon, false);
		GameObjectUtil.SetGobjActive(m_GameStatus.gameObject, false);

		switch (gameStatus)
		{
			//NEW---------------------
			case LobbyGameStatus.NEW:
				m_GameStatus.sprite = Grid.GetSprite("LobbyGame_btn_new");
				GameObjectUtil.SetGobjActive(m_GameStatus.gameObject, true);
				break;
			//HOT---------------------
			case LobbyGameStatus.HOT:
				m_GameStatus.sprite = Grid.GetSprite("LobbyGame_btn_hot");
				GameObjectUtil.SetGobjActive(m_GameStatus.gameObject, true);
				break;
			//RECOMMEND---------------------
			case LobbyGameStatus.RECOMMEND:
				m_GameStatus.sprite = Grid.GetSprite("LobbyGame_btn_recommend");
				GameObjectUtil.SetGobjActive(m_GameStatus.gameObject, true);
				break;
			//ACTIVITY---------------------
			case LobbyGameStatus.ACTIVITY:
				m_GameStatus.sprite = Grid.GetSprite("LobbyGame_btn_activity");
				GameObjectUtil.SetGobjActive(m_GameStatus.gameObject, true);
				break;
			//COMINGSOON---------------------
			case LobbyGameStatus.COMINGSOON:
				GameObjectUtil.SetGobjActive(m_Comingsoon, true);
				// Coming-soon and maintenance tiles cannot be entered. SetGameType never sets
				// interactable back to true; SetLobbyGame resets it before each status is applied.
				m_GameTexture.gameObject.GetComponent<Button>().interactable = false;
				break;
			//MAINTAIN---------------------
			case LobbyGameStatus.MAINTAIN:
				GameObjectUtil.SetGobjActive(m_MainTain, true);					
				m_GameTexture.gameObject.GetComponent<Button>().interactable = false;
				break;
		}
	}

	/// <summary>
	/// A bundle type of NONE needs no download, so nothing changes. Otherwise a missing bundle
	/// disables entry, and the download button's listeners are replaced rather than added, so
	/// repeated calls leave only one DownloadAB.
	/// </summary>
	public void CheckAssetBundle(string GameType, bool isOpen)
	{
		AssetBundleSource ABname = LobbyGameControl.GetAeestBundleType(GameType);

		if (ABname != AssetBundleSource.NONE)
		{
			if (!InstanceMaker<AssetBundleManger>.Instance.CheackBundleExist(ABname))
			{
				m_GameTexture.gameObject.GetComponent<Button>().interactable = false;
				if(isOpen)
					GameObjectUtil.SetGobjActive(Download, true);
			}

			Button btn;
			btn = btn_Download.GetComponent<Button>();
			btn.onClick.RemoveAllListeners();
			btn.onClick.AddListener(DownloadAB);
		}
	}


	/// <summary>
	/// The work is wrapped in a VoidDelegate and run at once; when another download is active, the
	/// method itself is handed to AddDownLoadQueue and the tile shows Waiting....
	/// </summary>
	public void DownloadAB()
	{
		VoidDelegate dlAssetBundle = delegate (System.Object o)
		{ 
			LobbyGameControl.isNextDownload = false;

			if (LobbyGameControl.CheckDownLoading())
			{
				// Only a tile whose download button is still visible gets queued. Queuing hides
				// that button, so a second click or rerun while the queue is busy returns here
				// without queuing twice.
				if (!this.Download.activeSelf)
				{
					return;
				}

				LobbyGameControl.AddDownLoadQueue(this.DownloadAB);
				if (progressText != null)
					progressText.text = "Waiting...";

				GameObjectUtil.SetGobjActive(Download, false);
			 	GameObjectUtil.SetGobjActive(progress, true);

				return;
			}

			m_DownloadBtn.interactable = false;

			GameObjectUtil.SetGobjActive(Download, false);
			GameObjectUtil.SetGobjActive(progress, true);
			downloading = true;

			// SHARE01 comes first: DownLoadGameAB is passed as its completion callback, so the
			// game bundle starts only after it. When SHARE01 is already downloaded, the game
			// bundle starts directly.
			if (InstanceMaker<AssetBundleManger>.Instance.AssetBundleHasDownload(AssetBundleSource.SHARE01) == false)
			{
				if (InstanceMaker<AssetBundleManger>.Instance.CheackBundleExist(AssetBundleSource.SHARE01))
					m_IsLoadShare = true;

				InstanceMaker<AssetBundleManger>.Instance.DownloadAssetBundle(AssetBundleSource.SHARE01, DownLoadGameAB, false);
			}
			else
			{
				m_IsLoadShare = true;

				DownLoadGameAB(null);
			}
		};
        
        dlAssetBundle(null);
    }
    /// <summary>
    /// Set by DownloadAB_Callback and called by onFinishDownload_NoAB. It is never cleared, so a
    /// later download through that path without a new callback calls the same one again.
    /// </summary>
    private VoidDelegate onFinishedDownload_Callback = null;

	/// <summary>
	/// Sends a HEAD request for the game bundle's URL and turns Content-Length from bytes into
	/// megabytes with one decimal, so 15728640 bytes becomes "15.0". A yes/no box then asks the
	/// player: yes runs p_action, while no and cancel restore the download button, clear
	/// downloading and advance the queue.
	/// </summary>
	IEnumerator GetABFileSize(VoidDelegate p_action)
	{
		UnityWebRequest _uwr = UnityWebRequest.Head(UtilityConfig.getAssetBundleLink(false) + CommonFunc.GetStringValue(LobbyGameControl.GetAeestBundleType(this.m_GameType)));
        Debug.Log(UtilityConfig.getAssetBundleLink(false) + CommonFunc.GetStringValue(LobbyGameControl.GetAeestBundleType(this.m_GameType)));

        yield return _uwr.SendWebRequest();
		
		string _fileSizeStr = _uwr.GetResponseHeader("Content-Length");
		if (_uwr.isHttpError || _uwr.isNetworkError || string.IsNullOrEmpty(_fileSizeStr))
		{
			Debug.Log("Error While Getting Length: " + _uwr.error);
			yield break;
		}
		// float.Parse throws if the Content-Length header is missing, for example after a failed
		// request. The error state and the header are checked before parsing.
		float _fileSizeInt = float.Parse(_fileSizeStr);

		_fileSizeInt = _fileSizeInt / 1024 / 1024;

		_fileSizeStr = _fileSizeInt.ToString("0.0");
        Debug.Log("<color=yellow>" + "Formal : " + _fileSizeStr + "</color>");

        if (_uwr.isHttpError || _uwr.isNetworkError)
		{
			Debug.Log("Error While Getting Length: " + _uwr.error);
		}
		else
		{
			string tipText = string.Format(StringTable_AMFConfig.instance.GetString(60200811), _fileSizeStr);

            MessageBoxUI msgUI = UIManager.instance.GetUI<MessageBoxUI>(true);

			msgUI.ShowSystemWindow(tipText, MessageBoxType.BOX_YES_NO, null,
			(object obj) => { Debug.Log("Yes Call Back" + m_GameType); p_action(null); },
			(object obj) => { Debug.Log("No Call Back" + m_GameType); m_DownloadBtn.interactable = true;Download.SetActive(true);progress.SetActive(false);
				downloading = false;
				if (LobbyGameControl.CheckDLQueueCnt() > 0)
				{
					LobbyGameControl.NextDownLoad();
				}
			},
			null,
			false,
				(object obj) => { Debug.Log("Cancel Call Back" + m_GameType); m_DownloadBtn.interactable = true; Download.SetActive(true); progress.SetActive(false);
				downloading = false;
				if (LobbyGameControl.CheckDLQueueCnt() > 0)
				{
					LobbyGameControl.NextDownLoad();
				}
			});
		}
		yield return null;
	}

	private void DownLoadGameAB(System.Object obj)
	{
		InstanceMaker<AssetBundleManger>.Instance.DownloadAssetBundle(LobbyGameControl.GetAeestBundleType(m_GameType), onFinishDownload, false);
	}
    /// <summary>
    /// Starts the same SHARE01-then-game download as DownloadAB but skips the queue check, so it
    /// begins at once even while another download runs. It finishes through onFinishDownload_NoAB,
    /// which also calls the stored callback.
    /// </summary>
    public void DownloadAB_Callback(GameObject go, VoidDelegate callbackFunc = null)
    {
        m_DownloadBtn.interactable = false;

        GameObjectUtil.SetGobjActive(Download, false);
        GameObjectUtil.SetGobjActive(progress, true);
        downloading = true;

        if(callbackFunc != null)
        {
            onFinishedDownload_Callback = callbackFunc;
        }

        if (InstanceMaker<AssetBundleManger>.Instance.AssetBundleHasDownload(AssetBundleSource.SHARE01) == false)
        {
            if (InstanceMaker<AssetBundleManger>.Instance.CheackBundleExist(AssetBundleSource.SHARE01))
                m_IsLoadShare = true;

            InstanceMaker<AssetBundleManger>.Instance.DownloadAssetBundle(AssetBundleSource.SHARE01, DownLoadGame_NoAB, true);
           
        }
        else
        {
            m_IsLoadShare = true;

            DownLoadGame_NoAB(null);
        }
    }

    private void DownLoadGame_NoAB(System.Object obj)
    {
        InstanceMaker<AssetBundleManger>.Instance.DownloadAssetBundle(LobbyGameControl.GetAeestBundleType(m_GameType), onFinishDownload_NoAB, false);
    }
    private void onFinishDownload_NoAB(System.Object obj)
    {
        downloading = false;

        GameObjectUtil.SetGobjActive(progress, false);
        m_GameTexture.sprite = Btn_Open;
        // Enabled before SetGameType reapplies the status, so a COMINGSOON or MAINTAIN tile still
        // ends disabled.
        m_GameTexture.gameObject.GetComponent<Button>().interactable = true;
        SetGameType(m_Status);

        if (onFinishedDownload_Callback != null)
            onFinishedDownload_Callback(null);

        // Within this class, queued downloads are advanced only from the finish handlers and from
        // GetABFileSize's decline handlers, so each path that ends a download reaches this check.
        if (LobbyGameControl.CheckDLQueueCnt() > 0)
        {
            LobbyGameControl.NextDownLoad();
        }
    }

    private void onFinishDownload(System.Object obj)
	{
		//Fix Google Pay 過久返回遊戲返回大廳後遊戲鈕的Progress報錯的問題
		if (progress == null)
		{
			return;
		}

		downloading = false;
		
		GameObjectUtil.SetGobjActive(progress, false);
		m_GameTexture.sprite = Btn_Open;
		// Same order as in onFinishDownload_NoAB: enable first, then let SetGameType disable it
		// again for a status that cannot be entered.
		m_GameTexture.gameObject.GetComponent<Button>().interactable = true;
		SetGameType(m_Status);

		if (LobbyGameControl.CheckDLQueueCnt() > 0)
		{
			LobbyGameControl.NextDownLoad();
		}
	}

	/// <summary>
	/// Polls AssetBundleManger.AssetBundlePercent every frame in asset-bundle mode. While SHARE01
	/// is also being fetched, the bar is split in half: share01 at 1.0 and the game at 0.4 give 0.5
	/// + 0.2 = 0.7. A key not yet in the dictionary counts as 0 there, while the direct branch
	/// waits until the key appears.
	/// </summary>
	void Update() {
		if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE)
		{
			if (downloading)
			{
				if (m_IsLoadShare == false)
				{
					float share = 0f;
					if (AssetBundleManger.AssetBundlePercent.ContainsKey("share01"))
					{
						share = AssetBundleManger.AssetBundlePercent["share01"];
					}

					float game = 0f;
					if (AssetBundleManger.AssetBundlePercent.ContainsKey(CommonFunc.GetStringValue(ABname)))
					{
						game = AssetBundleManger.AssetBundlePercent[CommonFunc.GetStringValue(ABname)];
					}

					float value = 0.5f * share + 0.5f * game;

					ShowProgress(value);
				}
				else   //直接下載遊戲
				{
					if (AssetBundleManger.AssetBundlePercent.ContainsKey(CommonFunc.GetStringValue(ABname))) {
						ShowProgress(AssetBundleManger.AssetBundlePercent[CommonFunc.GetStringValue(ABname)]);
					}
				}
			}
		}
	}

	/// <summary>
	/// p is a 0..1 fraction: 0.7 shows "70%", moves the label colour 70% of the way to green, and
	/// leaves the mask filled to 0.3, so the mask shrinks as the download grows.
	/// </summary>
	private void ShowProgress(float p)
	{
		if (progressText != null)
			progressText.text = (p * 100).ToString("f0") + "%";

		if (progressText != null)
			progressText.color = Color.Lerp(progressColor_Start, progressColor_End, p);

		if (m_DownloadMask != null)
			m_DownloadMask.fillAmount = 1 - p;
	}

	void OnEnter(GameObject go)
	{
		GameObjectUtil.SetGobjActive(m_goGlow, true);
	}
	void OnExist(GameObject go)
	{
		GameObjectUtil.SetGobjActive(m_goGlow, false);
	}

	void Start()
	{		
		SetTimer(m_dic);
	}

    /// <summary>
    /// Start and OnEnable both rebuild the timer from m_dic, and OnDisable cancels the repeating
    /// CountDown so a hidden tile stops ticking.
    /// </summary>
    private void OnEnable()
	{
		SetTimer(m_dic);
	}

	private void OnDisable()
	{
		if (IsInvoking())
			CancelInvoke();
	}

	public void setTimerDic(Dictionary<string, GameActivitySettings> dic){
		m_dic = dic;
	}

	/// <summary>
	/// Cancels any running countdown and hides the timer when there are no activities. Otherwise
	/// every activity's regular and extra time lists go through setActivityTime, whose rules decide
	/// which single countdown is left running.
	/// </summary>
	public void SetTimer(Dictionary<string, GameActivitySettings> dic)
	{
		if (IsInvoking())
		{
			CancelInvoke();
		}

		if (dic == null || dic.Count == 0)
		{
			GameObjectUtil.SetGobjActive(Timer, false);
			return;
		}
		foreach (KeyValuePair<string, GameActivitySettings> item in dic)
		{
			setActivityTime(item.Value.getActivityTimes());
			setActivityTime(item.Value.getExtraActivityTimes(), true);
		}
	}

	/// <summary>
	/// Falls back to the child named Game when no enter button was assigned, and replaces its
	/// listeners so only ac runs on click.
	/// </summary>
	public void SetBtnLisent(UnityAction ac) {
		if (m_EnterBtn == null)
		{
			m_EnterBtn = transform.Find("Game").GetComponent<Button>();
		}
		m_EnterBtn.onClick.RemoveAllListeners();
		m_EnterBtn.onClick.AddListener(ac);	
	}

	/// <summary>
	/// Turns each window into local start and end times and compares them with Game2LocalTime. A
	/// window already running cancels any other countdown and shows the time to its end, so the
	/// last running window scanned wins. A future window starts a hidden countdown to its start
	/// only when nothing is being invoked yet.
	/// </summary>
	private void setActivityTime(List<GameActivityTimeContainer> list,bool isExtraActivity = false)
	{
		if (list == null || list.Count == 0)
		{
			return;
		}

		if (!IsInvoking())
		{
			GameObjectUtil.SetGobjActive(Timer, false);
		}

		DateTime from = System.DateTime.Now;
		DateTime to = System.DateTime.Now;
		string fromStr = string.Empty;
		string toStr = string.Empty;

		for (int i = 0; i < list.Count; i++)
		{
			double spanTimeFromStart = 0;
			double spanTimeFromEnd = 0;

			//固定時間
			if (!isExtraActivity)
			{
				// Regular times are HHMM numbers, so 1430 formats as "14:30". The end is shown one
				// minute early with the hour borrow handled: 1500 ends in 00, so 1500 - 41 = 1459
				// gives "14:59", while 1431 gives 1430. The minute is added back below.
				fromStr = string.Format("{0:00:00}", list[i].getFrom());
				long _tmp = list[i].getTo();

                toStr = string.Format("{0:00:00}", _tmp - ((_tmp % 100) == 0 ? 41 : 1));

				// The "HH:MM" strings are joined to the server date from Game2ServerTime, then
				// converted through TimerManager from the server time zone to the local one.
				string tmp = string.Format("{0}/{1}/{2} ", User.instance.Game2ServerTime.Year, User.instance.Game2ServerTime.Month, User.instance.Game2ServerTime.Day);
				string spanTimeFromStartStr = tmp + fromStr;
				string spanTimeFromEndStr = tmp + toStr;

				DateTime spanTimeFromStartDate = DateTime.Parse(spanTimeFromStartStr);
				DateTime spanTimeFromEndDate = DateTime.Parse(spanTimeFromEndStr);
				
				long fromLocalTimeLongStartTime = TimerManager.instance.transLongTime(spanTimeFromStartDate, LoginConfig.serverTimeZone, 10000);
				long toLocalTime = TimerManager.instance.transLongTime(spanTimeFromEndDate, LoginConfig.serverTimeZone, 10000);

				from = TimerManager.instance.transDateTime(fromLocalTimeLongStartTime, LoginConfig.localTimeZone, 10000);
				to = TimerManager.instance.transDateTime(toLocalTime, LoginConfig.localTimeZone, 10000);
				to = to.AddMinutes(1);

				spanTimeFromStart = spanTimeFromStartDate.Subtract(User.instance.Game2ServerTime).TotalSeconds;
				spanTimeFromEnd = spanTimeFromEndDate.Subtract(User.instance.Game2ServerTime).TotalSeconds;
			}
			else
			{
				// Extra windows arrive as longs with a different scale passed to transDateTime. A
				// window that does not start on the current local date is skipped.
				from = TimerManager.instance.transDateTime(list[i].getFrom(), LoginConfig.localTimeZone, 10000000);
				to = TimerManager.instance.transDateTime(list[i].getTo(), LoginConfig.localTimeZone, 10000000);

                if (from.Date != User.instance.Game2LocalTime.Date)
                    continue;

				// The label shows the end one minute early, so an end of 16:00 shows "15:59"; the
				// minute is restored before the countdown is computed.
				to = to.AddMinutes(-1);

				fromStr = string.Format("{0}:{1}", string.Format("{0:00}",from.Hour), string.Format("{0:00}", from.Minute));
				toStr = string.Format("{0}:{1}", string.Format("{0:00}", to.Hour), string.Format("{0:00}", to.Minute));
				to = to.AddMinutes(1);
				
			} 

			spanTimeFromStart = from.Subtract(User.instance.Game2LocalTime).TotalSeconds;
			spanTimeFromEnd = to.Subtract(User.instance.Game2LocalTime).TotalSeconds;

			if (spanTimeFromStart < 0 && spanTimeFromEnd > 0)
			{
				mSec = spanTimeFromEnd;
				GameObjectUtil.SetGobjActive(Timer, true);
				CountDownToOpen = false;

				TimeSpan _time = TimeSpan.FromSeconds(mSec);
				string _timeDisplayStr = string.Format("{0}:{1}:{2}", string.Format("{0:00}", _time.Hours), string.Format("{0:00}", _time.Minutes), string.Format("{0:00}", _time.Seconds));
                                
                if (MainStageUI.isNewUIUX)
                {
                    // This layout shows total minutes and seconds, so 1 h 5 min 9 s displays as
                    // "65:09".
                    if (m_GameUIName == "QUANOTRA")
					{//由於FNBO的活動時間設定較長 content-size可能會超出框框 所以要改顯示方式
                        _timeDisplayStr = string.Format("{0}:{1}", string.Format("{0:00}", _time.Minutes + (_time.Hours * 60)), string.Format("{0:00}", _time.Seconds));

						if (Timer_Text != null)
						{
							Timer_Text.text = string.Format(StringTable_AMFConfig.instance.GetString(60200720), _timeDisplayStr);
						}
					}
					else
					{
						_timeDisplayStr = string.Format("{0}:{1}:{2}", string.Format("{0:00}", _time.Hours), string.Format("{0:00}", _time.Minutes), string.Format("{0:00}", _time.Seconds));

						if (Timer_Text != null)
						{
							Timer_Text.text = string.Format(StringTable_AMFConfig.instance.GetString(6010009), _timeDisplayStr);
						}
					}
				}
				else
				{
					if (Timer_Text != null)
					{						
						Timer_Text.text = string.Format(StringTable_AMFConfig.instance.GetString(6010009), _timeDisplayStr);
					}
				}

				if (IsInvoking()){
					CancelInvoke();
				}

				// CountDown first runs one second after this call and then once every second.
				InvokeRepeating("CountDown", 1, 1);
			}
			else if (spanTimeFromStart > 0 && spanTimeFromEnd > 0 && !IsInvoking())
			{
				CountDownToOpen = true;
				mSec = spanTimeFromStart;
				InvokeRepeating("CountDown", 1, 1);

			}
		}
	}

	/// <summary>
	/// Subtracts one second per call and redraws the label; while counting toward an activity's
	/// start the timer stays hidden. At zero it rebuilds from m_dic, which checks the windows again
	/// against the current time.
	/// </summary>
	private void CountDown()
	{
		mSec--;
		TimeSpan _time = TimeSpan.FromSeconds(mSec);
		string _timeDisplayStr = string.Format("{0}:{1}:{2}", string.Format("{0:00}", _time.Hours), string.Format("{0:00}", _time.Minutes), string.Format("{0:00}", _time.Seconds));

        if (MainStageUI.isNewUIUX)
        {
            if (m_GameUIName == "QUANOTRA") //特例
            {
                _timeDisplayStr = string.Format("{0}:{1}", string.Format("{0:00}", _time.Minutes + (_time.Hours * 60)), string.Format("{0:00}", _time.Seconds));
            }
            else
            {
                _timeDisplayStr = string.Format("{0}:{1}:{2}", string.Format("{0:00}", _time.Hours), string.Format("{0:00}", _time.Minutes), string.Format("{0:00}", _time.Seconds));
            }
        }

        if (!CountDownToOpen)
        {
            if (MainStageUI.isNewUIUX && m_GameUIName == "QUANOTRA")
            {
				if (Timer_Text != null)
				{
					Timer_Text.text = string.Format(StringTable_AMFConfig.instance.GetString(60200720), _timeDisplayStr);
				}
			}
			else
			{
				if (Timer_Text != null)
				{
					Timer_Text.text = string.Format(StringTable_AMFConfig.instance.GetString(6010009), _timeDisplayStr);
				}
			}
        }
        else
        {
            GameObjectUtil.SetGobjActive(Timer, false);
        }

		if (mSec <= 0)
		{
			CancelInvoke();
			SetTimer(m_dic);
		}
	}

	/// <summary>
	/// Shows bonusFlag only when an entry in User.instance.GameList with this game type reports
	/// IsBriraTra; the search stops at the first match.
	/// </summary>
	private void SetBonusFlag(string gameName)
	{
		bool tmWifTsen = false;

		foreach (SHallTypeData item in User.instance.GameList)
		{
			if (item.getGameType() == gameName && item.IsBriraTra())
			{
				tmWifTsen = true;
				break;
			}
		}

		if(bonusFlag != null)
		{
			this.bonusFlag.SetActive(tmWifTsen);
		}
	}
}
