/*
 * Makes sure the lobby bundles in ResourceCenter.m_LobbyBundles are downloaded and loaded before
 * the stage switches to the main stage. init shows LoadingUI and, in asset-bundle mode, fetches
 * the manifest, then CheckBundleResources walks the bundles one index at a time, with the download
 * and load callbacks re-entering it. The walk raises cloudGoNextStage, and update consumes that
 * flag once the stage manager and item box are idle. A separate size check can ask the player to
 * confirm a download or send them back to login.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class ServerInfo
{
    public string serverID;
    public string serverName;
    public string serverURL;
    public string tutorialID;//新手教學關卡編號
    public string serverState;
    public string saveFlag;
    public string webViewServerURL;
}

/// <summary>
/// The list lives in a static field, so every caller shares the one list that GetServerInfoList
/// returns and can modify it.
/// </summary>
public class ServerInfoList
{
    private static List<ServerInfo> infos = new List<ServerInfo>();


    public static List<ServerInfo> GetServerInfoList()
    {
        return ServerInfoList.infos;
    }

    /// <summary>
    /// Every call appends; no duplicate check is made, so the same entry can appear more than once.
    /// </summary>
    public static void AddTo(ServerInfo _newInfo)
    {
        bool checker = false;

        if (!checker)
        {
            ServerInfoList.infos.Add(_newInfo);
        }
    }
}

public class PreDownloadStage : BasicStage
{
    public static GameObject predownloadBGM = null;
    private const string PREDOWNLOAD_BGM = "SLB_Predownload_BGM";

    private bool listLoaded, fileversionlistLoaded, cardskilllistLoaded, effectskilllistLoaded, maplistLoaded, skillspritelistLoaded, iconlistloaded;
    private int listIndex;
    private float totalDLSize;
    private float currDLSize;
    private bool needDownload;
    private ResourceCenter rc;
    /// <summary>
    /// While true, update forwards the bundle load progress to LoadUI.
    /// </summary>
    private bool loading;
    /// <summary>
    /// Raised when the walk ends or in non-asset-bundle mode; update clears it after changing
    /// stage.
    /// </summary>
    private bool cloudGoNextStage = false;

    private PreDownloadUI preDownloadUI;

    private LoadingUI LoadUI;

    /// <summary>
    /// 用于判断是否获取地址和端口号
    /// </summary>
    public bool m_GetLocalServerInfo;

    private int m_NowIdx = 0;

    /// <summary>
    /// Finished-bundle count, compared with the array length to stop the walk; onLoadFinish
    /// advances neither counter.
    /// </summary>
    private int m_LoadCnt = 0;

    /// <summary>
    /// The bundle at m_NowIdx takes one of three paths: if it is not downloaded, it is downloaded
    /// and then loaded in the callback; if it is already loaded, it is counted and the walk
    /// recurses; otherwise it is loaded. The last index uses the callbacks that end the walk. With
    /// three fresh bundles, indexes 0 and 1 go through onNextDownload and onLoadFinishWithNext, and
    /// index 2 goes through onFinishDownload and onLoadFinish, which raises cloudGoNextStage. Index
    /// 0 is read unconditionally, so the array must not be empty.
    /// </summary>
    private void CheckBundleResources()
    {
        if (!InstanceMaker<AssetBundleManger>.Instance.AssetBundleHasDownload(ResourceCenter.m_LobbyBundles[m_NowIdx]))
        {
            if (m_NowIdx == (ResourceCenter.m_LobbyBundles.Length - 1))
            {
                InstanceMaker<AssetBundleManger>.Instance.DownloadAssetBundle(ResourceCenter.m_LobbyBundles[m_NowIdx], onFinishDownload, true);
            }
            else
            {
                InstanceMaker<AssetBundleManger>.Instance.DownloadAssetBundle(ResourceCenter.m_LobbyBundles[m_NowIdx], onNextDownload, true);
            }

            MessageHandler.instance.m_IsDLAB = true;
        }
        else if (InstanceMaker<AssetBundleManger>.Instance.AssetBundleResourceHasLoad(ResourceCenter.m_LobbyBundles[m_NowIdx]))
        {
            m_LoadCnt++;
            m_NowIdx++;
            if (m_LoadCnt < ResourceCenter.m_LobbyBundles.Length)
            {
                CheckBundleResources();
            }
        }
        else
        {
            if (m_NowIdx == (ResourceCenter.m_LobbyBundles.Length - 1))
            {
                rc.LoadABResource(ResourceCenter.m_LobbyBundles[m_NowIdx], onLoadFinish);
            }
            else
            {
                rc.LoadABResource(ResourceCenter.m_LobbyBundles[m_NowIdx], onLoadFinishWithNext);
            }

            loading = true;
        }

        // A full count is reached here only when the trailing bundles were already loaded.
        if (m_LoadCnt >= ResourceCenter.m_LobbyBundles.Length)
        {
            cloudGoNextStage = true;
        }
    }

    public override void init(ChangeStageParamater param)
    {
        rc = ResourceCenter.instance;
        // Empties Unity's built-in AssetBundle cache each time this stage starts.
        Caching.ClearCache();
        UIManager.instance.SetWaitingUIshow(false); //等待白圈圈取消顯示

        //這裡不管又會彈什麼可怕訊息所以先關閉它吧
        UIManager.instance.HideUI<MessageBoxUI>();

        m_LoadCnt = 0;
        m_NowIdx = 0;
        VoidDelegate nextAction_InformDL = delegate (object o)
        {
            // LoadUI is assigned before CheckBundleResources can set loading, so update has it
            // when it reads progress.
            LoadUI = UIManager.instance.GetUI<LoadingUI>(true);

            if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE)
            {
                CheckBundleResources();
            }
            else
            {
                ItemBoxController.Instance.SetDonwLoadInfo(true);

                cloudGoNextStage = true;
            }

            ChangeStageParamater tempParam = param;
            if (tempParam.sourceStage == StageType.STAGE_CREATE_PLAYER) 
                unloadLoginStageUI();
        };


        // Only the Windows standalone player calls HandleFile.
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            InstanceMaker<AssetBundleManger>.Instance.HandleFile();
        }

        //放個第一張圖
        UIManager.instance.AsyShowUI<LoadingUI>((a =>
        {
            if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE)
            {
                rc.StartCoroutine(AssetBundleManger.GetManifest(nextAction_InformDL));
            }
            else
            {
                nextAction_InformDL(null);
            }

        }));

    }

    private void GetABFileSize(ChangeStageParamater p_param, VoidDelegate p_action)
    {
      

        GameMain.instance.StartCoroutine(IeGetABFileSize(p_param, p_action));

    }

    /// <summary>
    /// Sums the megabytes of bundles not flagged in PlayerPrefs, using one HEAD request per bundle
    /// spaced 0.05 s apart. Content-Length is divided by 1024 twice, so 5242880 bytes adds 5.0. A
    /// failed request adds nothing to the total but still marks its bundle as needing a download.
    /// </summary>
    IEnumerator IeGetABFileSize(ChangeStageParamater p_param, VoidDelegate p_action)
    {
        UnityWebRequest _uwr = new UnityWebRequest();

        float _totalSize = 0;
        bool[] isNeedCheckABSize = new bool[ResourceCenter.m_LobbyBundles.Length];
        for (int i = 0; i < ResourceCenter.m_LobbyBundles.Length; i++)
        {
            // A bundle is skipped only when its key exists and the lowercased key stores 1.
            if ((PlayerPrefs.HasKey(ResourceCenter.m_LobbyBundles[i].GetStringValue()) && PlayerPrefs.GetInt(ResourceCenter.m_LobbyBundles[i].GetStringValue().ToLower()) == 1))
            {
                isNeedCheckABSize[i] = false;
                Debug.Log("<color=green>key : " + ResourceCenter.m_LobbyBundles[i].GetStringValue() + " has : " + PlayerPrefs.HasKey(ResourceCenter.m_LobbyBundles[i].GetStringValue()) + " value : " + PlayerPrefs.GetString(ResourceCenter.m_LobbyBundles[i].GetStringValue()) + "</color>");
            }
            else
            {
                Debug.Log("<color=red>key : " + ResourceCenter.m_LobbyBundles[i].GetStringValue() + " has : " + PlayerPrefs.HasKey(ResourceCenter.m_LobbyBundles[i].GetStringValue()) + " value : " + PlayerPrefs.GetString(ResourceCenter.m_LobbyBundles[i].GetStringValue()) + "</color>");
                isNeedCheckABSize[i] = true;
                _uwr = UnityWebRequest.Head(UtilityConfig.getAssetBundleLink(false) + ResourceCenter.m_LobbyBundles[i].GetStringValue());
                Debug.Log("<color=blue>" + UtilityConfig.getAssetBundleLink(false) + ResourceCenter.m_LobbyBundles[i].GetStringValue() + "</color>");
                yield return _uwr.SendWebRequest();

                if (_uwr.isHttpError || _uwr.isNetworkError)
                {
                    Debug.Log("Error While Getting Length: " + _uwr.error);
                }
                else
                {
                    string sizeStr = _uwr.GetResponseHeader("Content-Length");
                    _totalSize += (float.Parse(sizeStr) / 1024) / 1024;
                    string size = ((float.Parse(sizeStr) / 1024) / 1024).ToString();
                    Debug.Log("<color=yellow>ABSize : " + size + "</color>");
                }
                yield return new WaitForSeconds(0.05f);
            }

          
        }

        // The prompt opens at the first bundle that needs a download. The proceed branch runs only
        // if the last index is reached with none needing one, and with an empty list neither
        // branch runs.
        for (int i = 0; i < isNeedCheckABSize.Length; i++)
        {
            if (isNeedCheckABSize[i])
            {
                CheckToDownLoadAssetBundle(_totalSize.ToString("0.0"), p_param, p_action);
                break;
            }
            else if(i == (isNeedCheckABSize.Length - 1))
            {
                UIManager.instance.AsyShowUI<LoadingUI>((a =>
                {
                    if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE)
                    {
                        rc.StartCoroutine(AssetBundleManger.GetManifest(p_action));
                    }
                    else
                    {
                        p_action(null);
                    }
                }));
            }
        }
       
        yield return null;
    }

    /// <summary>
    /// Yes shows LoadingUI and continues with p_action, through the manifest in asset-bundle mode;
    /// cancel returns to login.
    /// </summary>
    private void CheckToDownLoadAssetBundle(string p_totalFileSize, ChangeStageParamater p_param, VoidDelegate p_action)
    {
        var content = string.Format(StringTable_AMFConfig.instance.GetString(60200811), p_totalFileSize);

        var _messageBoxUI = UIManager.instance.GetUI<MessageBoxUI>(true);

        // Restores the time scale, clears the queued downloads and the load flag, switches to
        // login and disconnects the socket, tagged with this type's name and 915.
        MessageBoxUI.VoidDelegate cancelEvent = (a =>
        {
            ChangeStageParamater tempParam = p_param;
            if (tempParam.sourceStage == StageType.STAGE_CREATE_PLAYER) 
                unloadLoginStageUI();
            Time.timeScale = 1;
            InstanceMaker<AssetBundleManger>.Instance.CleanDownloadABQueue();
            ResourceCenter.instance.IsLoadABResource = false;
            StageManager.instance.changeStage(StageType.STAGE_LOGIN, null, true, new string[0]);
            MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(
                $"{ this.GetType().Name }:{ 915 }");
        });

        // cancelEvent is passed in two parameter positions, so both lead to the same teardown.
        _messageBoxUI.ShowSystemWindow(
            content,
            MessageBoxType.BOX_YES_NO,
            null,
            (a => {
                UIManager.instance.AsyShowUI<LoadingUI>((_a =>
                {
                    if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE)
                    {
                        rc.StartCoroutine(AssetBundleManger.GetManifest(p_action));
                    }
                    else
                    {
                        p_action(null);
                    }
                }));

                ChangeStageParamater tempParam = p_param;
                if (tempParam.sourceStage == StageType.STAGE_CREATE_PLAYER) 
                    unloadLoginStageUI();
            }),
            cancelEvent,
            null,
            false,
            cancelEvent,
            true,
            7,
            548,
            true);
    }





    /// <summary>
    /// 更新新玩家加入時會跳出再詢問下載AB一次，但已經下載了，所以判斷要移除畫面調用位置
    /// </summary>
    private void unloadLoginStageUI()
    {

        UIManager.instance.UnloadUIGObj(typeof(CreatePlayerUI));
        UIManager.instance.UnloadUIGObj(typeof(SelectPlayerUI));
        UIManager.instance.UnloadUIGObj(typeof(LoginUI));


    }
    /// <summary>
    /// A non-final bundle finished downloading: it is loaded, and the walk continues in
    /// onLoadFinishWithNext.
    /// </summary>
    private void onNextDownload(object obj)
    {
        rc.LoadABResource(ResourceCenter.m_LobbyBundles[m_NowIdx], onLoadFinishWithNext);
        loading = true;


        //讓下載ad回來不要調用openalbum
        MessageHandler.instance.m_IsDLAB = false;
    }

    private void onFinishDownload(object obj)
    {
        rc.LoadABResource(ResourceCenter.m_LobbyBundles[m_NowIdx], onLoadFinish);
        loading = true;

        //讓下載ad回來不要調用openalbum
        MessageHandler.instance.m_IsDLAB = false;
    }

    /// <summary>
    /// Does nothing while ResourceCenter still reports an AB load; otherwise it advances both
    /// counters and recurses.
    /// </summary>
    private void onLoadFinishWithNext(object obj)
    {
        if (ResourceCenter.instance.IsLoadABResource)
        {
            return;
        }
        else
        {
            loading = false;
            m_LoadCnt++;
            m_NowIdx++;
            CheckBundleResources();
        }

    }

    /// <summary>
    /// Ends the walk; update performs the stage change on a later frame.
    /// </summary>
    private void onLoadFinish(object obj)
    {
        loading = false;
        ItemBoxController.Instance.SetDonwLoadInfo(true);

        cloudGoNextStage = true;
    }

    public override void suspend() { }

    public override void resume() { }

    /// <summary>
    /// Runs every frame: it forwards load progress while loading, and changes stage once per raised
    /// flag, waiting until no stage change is running and the item box has stopped loading.
    /// </summary>
    public override void update(float deltaTime) {

        if (loading)
        {
            LoadUI.HandleProgress(InstanceMaker<AssetBundleManger>.Instance.LoadProgress);
        }

        if (cloudGoNextStage && !StageManager.instance.isChangingStage() && !ItemBoxController.Instance.IsStartloading)
        {
            goNextStage();
            cloudGoNextStage = false;
        }
    }

    public override void draw()
    {
    }

    public override void goNextStage()
    {
        StageManager.instance.changeStage(StageType.STAGE_MAIN);
    }

    private void onLoaded(Object obj, string name, params object[] args)
    {
    }

    /// <summary>
    /// Returns true for every event without acting on it.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }
}
