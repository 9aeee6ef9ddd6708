/*
 * Keeps the local asset bundle cache in the persistent data folder in step with a remote server,
 * and loads bundles into ResourceCenter.assetBundleTable. GetManifest fetches the platform
 * manifest into ResourceCenter.m_manifest and clears the shared static tables. It then runs
 * DownloadMainfastAndCheck for three fixed bundles; each check records the remote hash, the prefab
 * and sound names, and whether the local .manifest holds the same hash. DownloadAssetBundle starts
 * SaveAndDownload on ResourceCenter, which checks a bundle not yet seen, downloads it with
 * UnityWebRequest when out of date, and can load it with progress fed to the loading UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.ComponentModel;
using System;
using System.Text.RegularExpressions;
using System.IO;
using UnityEngine.Networking;

public class AssetBundleManger : InstanceMaker<AssetBundleManger>
{
    /// <summary>
    /// ResourceCenter instance captured when this object is built; it hosts the download
    /// coroutines, so stopping its coroutines also stops downloads.
    /// </summary>
    ResourceCenter rc = ResourceCenter.instance;
    /// <summary>
    /// Cancelled, disposed and cleared by CleanDownloadABQueue.
    /// </summary>
    List<WebClient> WebClientList = new List<WebClient>();

    /// <summary>
    /// Cache folder for downloaded bundles and their .manifest files; each bundle file is named by
    /// the bundle name with no extension.
    /// </summary>
    private static string DownloadPath = Application.persistentDataPath + "/AssetBundle/";
    /// <summary>
    /// Streaming assets folder that HandleFile copies into DownloadPath and that the WebClient
    /// completion handler fills on Windows players.
    /// </summary>
    private static string Download_TempPath = Application.streamingAssetsPath + "/AssetBundle/";

    /// <summary>
    /// Bundle name to whether the local copy matches the remote hash. A missing key means the
    /// bundle has not been checked since the last GetManifest; SaveAndDownload reads it by indexer,
    /// so the key must exist by then.
    /// </summary>
    public static Dictionary<string, bool> AssetBundleIsNewest = new Dictionary<string, bool>();
    /// <summary>
    /// Download progress per file name, 0 to 1 while running; 99 marks a failed download, which
    /// SaveAndDownload tests with &gt;= 99.
    /// </summary>
    public static Dictionary<string, float> AssetBundlePercent = new Dictionary<string, float>();

    /// <summary>
    /// Remote hash per bundle name; filled with Add, so each name can be checked only once between
    /// clears.
    /// </summary>
    static Dictionary<string, string> assetBunleHashList = new Dictionary<string, string>();
    /// <summary>
    /// True only while SaveAndDownload is fetching an out-of-date bundle; also cleared by
    /// CleanDownloadABQueue.
    /// </summary>
    public static bool isDownLoading = false;

    private static LoadingUI loadingUI
    {
        // Fetched from UIManager on every use rather than cached.
        get { return UIManager.instance.GetUI<LoadingUI>(true); }
    }

    public static IEnumerator GetManifest(VoidDelegate onFinish)
    {
        string sManifest = GetBuildTarget();       
        // The query string carries the current UTC file time, so each request URL is distinct.
        string url = UtilityConfig.getAssetBundleLink(false) + sManifest + "?p=" + DateTime.Now.ToFileTimeUtc();

        loadingUI.Loadingtips(StringTable_AMFConfig.instance.GetString(8000237));
        Debuger.Log("Manifest asset bundle link:" + url);
        WWW ManifestWWW = new WWW(url);
        while (!ManifestWWW.isDone)
        {
            loadingUI.HandleProgress(ManifestWWW.progress);
            yield return ManifestWWW;
        }

        // A null bundle means the manifest could not be fetched or read; the player is sent back
        // to login, no state is reset and onFinish is not called.
        if (ManifestWWW.assetBundle == null)
        {
            MessageBoxUI box1 = UIManager.instance.GetUI<MessageBoxUI>(true);
            box1.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(8000238), MessageBoxType.BOX_OK, MessageHandler.instance.ClickBackToLogin, null, null, null, false, MessageHandler.instance.ClickBackToLogin, true, 7f, 548, true);
            yield break;
        }

        // Unload(false) releases the bundle but keeps the loaded manifest object, which stays in
        // ResourceCenter.m_manifest for every later hash lookup.
        ResourceCenter.m_manifest = (AssetBundleManifest)ManifestWWW.assetBundle.LoadAsset("AssetBundleManifest");
        ManifestWWW.assetBundle.Unload(false);

        //重置
        ResourceCenter.assetBundlePrefabsList.Clear();
        // All per-bundle tables are cleared together so the checks below can Add fresh entries
        // without duplicate keys.
        assetBunleHashList.Clear();
        AssetBundleIsNewest.Clear();
        AssetBundlePercent.Clear();

        Debug.Log("開始比對Hash碼...");

        // Each yield waits for the previous bundle's check to finish before the next one starts.
        yield return DownloadMainfastAndCheck("share00");
        yield return DownloadMainfastAndCheck("lobby01");
        yield return DownloadMainfastAndCheck("lobby");

        loadingUI.Loadingtips(StringTable_AMFConfig.instance.GetString(8000239));
        if (onFinish != null) onFinish(null);
    }

    public static IEnumerator DownloadMainfastAndCheck(string str, System.Action callBack = null)
    {
        // The waiting overlay stays up for the whole check.
        UIManager.instance.SetWaitingUIshow(true);

        //獲取每個選定的AB  manifest文件
        Debug.Log("開始比對:" + str + "...");
        // Uppercase names only log an error; the check continues.
        if (System.Text.RegularExpressions.Regex.IsMatch(str, "[A-Z]"))
        {
            Debuger.LogError(str + " : AB名稱含有大寫字母可能造成Alpha載得到但Formal載不到的情況!!");
        }

        // The remote hash comes from the platform manifest, so GetManifest must have set
        // ResourceCenter.m_manifest first.
        string hashcode = ResourceCenter.m_manifest.GetAssetBundleHash(str).ToString();
        assetBunleHashList.Add(str, hashcode);

        string url = UtilityConfig.getAssetBundleLink(false) + str + ".manifest?p=" + DateTime.Now.ToFileTimeUtc();


        WWW ManifestOtherWWW = new WWW(url);
        yield return ManifestOtherWWW;
        // The remote .manifest text is parsed only for asset names; whether the bundle is up to
        // date is decided by comparing the platform manifest's hash with the local file.
        string sText = ManifestOtherWWW != null ? ManifestOtherWWW.text : String.Empty;

        List<string> prefabsList = GetPrefabsList(sText);
        // Asset names from the first check of a bundle are kept; later checks do not replace them.
        if (!ResourceCenter.assetBundlePrefabsList.ContainsKey(str))
        {
            ResourceCenter.assetBundlePrefabsList.Add(str, prefabsList);
        }
        ManifestOtherWWW = null;

        if (!AssetBundlePercent.ContainsKey(str))
        {
            AssetBundlePercent.Add(str, 0f);
        }

        //假如本地沒有這個AB的下載記錄
        if (!InstanceMaker<AssetBundleManger>.Instance.CheackBundleExist(GetAeestBundleType(str)))
        {
            Debug.Log(str + "不在資料夾...");
            AssetBundleIsNewest.Add(str, false);
        }
        else
        {
            string url2 = System.IO.Path.Combine(DownloadPath, str + ".manifest");
            Debuger.Log("url:" + url2);

            sText = System.IO.File.ReadAllText(DownloadPath + str + ".manifest");

            if (sText == String.Empty)
            {
                Debuger.Log(str + ": 無hashCode");
                AssetBundleIsNewest.Add(str, false);
            }
            else
            {
                // Takes the 32 characters after the first "Hash: " in the local manifest and
                // compares them with the text form of the remote Hash128.
                int iStart = sText.IndexOf("Hash: ") + 6;
                string sHashCode = sText.Substring(iStart, 32);
                Debug.Log(hashcode == sHashCode ? str + "已經是最新的不需要更新" : str + "需要更新");
                AssetBundleIsNewest.Add(str, hashcode == sHashCode);
            }
        }

        // callBack runs before the waiting overlay is hidden.
        if (callBack != null) callBack();

        UIManager.instance.SetWaitingUIshow(false);
    }


    public bool CheackBundleExist(AssetBundleSource abs)
    {
        // In FUNCTIONCALL loading mode every bundle counts as present without touching the disk.
        if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.FUNCTIONCALL)
        {
            return true;
        }
        // Both the bundle file and its .manifest must exist; either one alone counts as absent.
        if (File.Exists(DownloadPath + CommonFunc.GetStringValue(abs) + ".manifest") && File.Exists(DownloadPath + CommonFunc.GetStringValue(abs)))
            return true;
        else
            return false;

    }


    public bool CheackBundleVersion(AssetBundleSource abs)
    {
        string sName = CommonFunc.GetStringValue(abs);
        // True only when the files exist and the last check found matching hashes; an unchecked
        // bundle reports false.
        if (CheackBundleExist(abs) && AssetBundleIsNewest.ContainsKey(sName))
        {
            return AssetBundleIsNewest[sName];
        }
        else
        {
            Debuger.LogWarning("[" + CommonFunc.GetStringValue(abs) + "]: 檔案不存在");
            return false;
        }
    }

    public bool AssetBundleHasDownload(AssetBundleSource abs)
    {
        // Outside ASSET_BUNDLE mode nothing counts as downloaded.
        if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE)
        {
            return CheackBundleVersion(abs);
        }
        else
        {
            return false;
        }
    }

    public bool AssetBundleResourceHasLoad(AssetBundleSource abs)
    {
        // A key counts as loaded even if its stored bundle is null.
        if (ResourceCenter.assetBundleTable.ContainsKey(abs))
            return true;
        return false;
    }


    private static string GetBuildTarget()
    {
        string sbuildTarget = string.Empty;

        // Platforms not listed leave the name empty, so GetManifest requests the bare bundle link.
        switch (Application.platform)
        {
            case RuntimePlatform.Android: sbuildTarget = "Android"; break;
            case RuntimePlatform.WindowsPlayer: sbuildTarget = "PC"; break;
            case RuntimePlatform.IPhonePlayer: sbuildTarget = "IOS"; break;
            case RuntimePlatform.OSXPlayer: sbuildTarget = "MAC"; break;
        }

        return sbuildTarget;
    }

    private IEnumerator SaveAndDownload(AssetBundleSource abs, VoidDelegate onFinishDownload, bool LoadtoMemory)
    {
        Debug.Log(CommonFunc.GetStringValue(abs) + "收到載入請求....");

        // Only ASSET_BUNDLE mode runs a check here; in other modes the entry must already exist
        // for the lookup below.
        if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE && !AssetBundleIsNewest.ContainsKey(CommonFunc.GetStringValue(abs)))
        {
            yield return DownloadMainfastAndCheck(
                CommonFunc.GetStringValue(abs));
        }

        if (!AssetBundleIsNewest[CommonFunc.GetStringValue(abs)])
        {
            isDownLoading = true;
            AssetBundlePercent[CommonFunc.GetStringValue(abs)] = 0;
            // Only requests that load into memory become the target whose progress feeds
            // PreloadABResourcePercent.
            if (LoadtoMemory)
            {
                m_TargetDownloadAB = abs;
            }

            Debug.Log(CommonFunc.GetStringValue(abs) + "需要下載..");
            // A loaded older copy is unloaded along with its assets before its file is replaced.
            if (ResourceCenter.assetBundleTable.ContainsKey(abs))
            {
                if (ResourceCenter.assetBundleTable[abs] != null)
                {
                    ResourceCenter.assetBundleTable[abs].Unload(true);
                    ResourceCenter.assetBundleTable.Remove(abs);
                }
            }

            string url = UtilityConfig.getAssetBundleLink(false) + CommonFunc.GetStringValue(abs);
            Debuger.Log("下載目標路徑： " + url);

            loadingUI.Loadingtips(StringTable_AMFConfig.instance.GetString(8000240));

            if (!Directory.Exists(DownloadPath))
            {
                Directory.CreateDirectory(DownloadPath);
            }

            #region UnityWebRequest 單條執行

            // The bundle and then its manifest are downloaded one after the other. The second uses
            // the file name plus .manifest, so its progress and failure mark go to that separate
            // key.
            yield return DownloadFileWithUWR(url, DownloadPath, CommonFunc.GetStringValue(abs), LoadtoMemory);
            yield return DownloadFileWithUWR(url + ".manifest", DownloadPath, CommonFunc.GetStringValue(abs) + ".manifest", LoadtoMemory);

            // Only the bundle's own key is tested. A value of 99 from UWRDownloadFileCompleted
            // means failure: the bundle stays out of date and no load or callback follows.
            // Otherwise it is marked newest.
            if (AssetBundlePercent[CommonFunc.GetStringValue(abs)] >= 99f)
            {
                UIManager.instance.GetUI<MessageLineUI>(true).MessagLineShow(StringTable_AMFConfig.instance.GetString(8000241), true);
                AssetBundleIsNewest[CommonFunc.GetStringValue(abs)] = false;
            }
            else
            {
                AssetBundleIsNewest.Remove(CommonFunc.GetStringValue(abs));
                AssetBundleIsNewest.Add(CommonFunc.GetStringValue(abs), true);
            }
            #endregion

            isDownLoading = false;
        }

        // This branch also runs for a bundle that was already up to date and skipped the download.
        if (AssetBundleIsNewest[CommonFunc.GetStringValue(abs)])
        {
            if (LoadtoMemory)
            {
                loadingUI.Loadingtips(StringTable_AMFConfig.instance.GetString(8000242));
                yield return new WaitForSeconds(0.1f);
                Debug.Log(CommonFunc.GetStringValue(abs) + "..載入到記憶體中");

                // Clears any copy still registered so the Add below does not hit a duplicate key.
                if (ResourceCenter.assetBundleTable.ContainsKey(abs))
                {
                    Debug.Log(CommonFunc.GetStringValue(abs) + "..有殘留的AB  先清除在進行載入");
                    ResourceCenter.assetBundleTable[abs].Unload(true);
                    ResourceCenter.assetBundleTable.Remove(abs);
                }

                var asset = AssetBundle.LoadFromFileAsync(Path.Combine(DownloadPath, CommonFunc.GetStringValue(abs)));
                while (!asset.isDone)
                {
                    loadingUI.HandleProgress(asset.progress);
                    PreloadABResourcePercent = asset.progress;
                    yield return null;
                }
                yield return asset;
                // A null bundle means the file could not be read. Both files are deleted so the
                // next check finds them missing, and the player is sent back to login without
                // onFinishDownload.
                if (asset.assetBundle == null)
                {
                    File.Delete(DownloadPath + CommonFunc.GetStringValue(abs));
                    File.Delete(DownloadPath + CommonFunc.GetStringValue(abs) + ".manifest");
                    Debug.Log(CommonFunc.GetStringValue(abs) + "檔案不完整，刪除列表與檔案重新下載");
                    MessageBoxUI box1 = UIManager.instance.GetUI<MessageBoxUI>(true);
                    box1.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(8000243), MessageBoxType.BOX_OK, MessageHandler.instance.ClickBackToLogin, null, null, null, false, MessageHandler.instance.ClickBackToLogin, true, 7f, 548, true);
                    yield break;
                }
                ResourceCenter.assetBundleTable.Add(abs, asset.assetBundle);
            }
            // Called with null whether or not the bundle was loaded into memory; the delegate must
            // not be null.
            onFinishDownload(null);
        }
    }
    /// <summary>
    /// Logs a WebClient disposal event.
    /// </summary>
    private void Disposed(object sender, EventArgs e)
    {
        Debuger.Log("Disposed " + e.ToString());
    }
    /// <summary>
    /// Builds a WebClient progress handler for one file. ProgressPercentage (0 to 100) is stored as
    /// a fraction, so 45 becomes 0.45, and is mirrored into PreloadABResourcePercent when the file
    /// is the target bundle.
    /// </summary>
    private DownloadProgressChangedEventHandler DownLoadProgressChanged(string fileName)
    {
        var obj = new System.Action<System.Object, System.Net.DownloadProgressChangedEventArgs>((sender, e) =>
        {
            AssetBundlePercent[fileName] = e.ProgressPercentage / 100f;
            if (fileName == CommonFunc.GetStringValue(m_TargetDownloadAB))
            {
                PreloadABResourcePercent = AssetBundlePercent[fileName];
            }
        }
        );
        return new DownloadProgressChangedEventHandler(obj);

    }
    /// <summary>
    /// Builds a WebClient completion handler. On success, Windows players also copy the file to the
    /// streaming assets folder; on error, the partial file is deleted and the 99 failure mark is
    /// set. The client is cancelled and disposed in both cases.
    /// </summary>
    public AsyncCompletedEventHandler DownloadFileCompleted(string filename, WebClient client)
    {
        var action = new System.Action<System.Object, System.ComponentModel.AsyncCompletedEventArgs>((sender, e) =>
        {
            if (e.Error == null)
            {
                Debuger.Log("[" + filename + "]下載完成..");
                if (Application.platform == RuntimePlatform.WindowsPlayer)
                {
                    if (!Directory.Exists(Download_TempPath))
                    {
                        Directory.CreateDirectory(Download_TempPath);
                    }
                    File.Copy(DownloadPath + filename, Download_TempPath + filename, true);
                }
            }
            else
            {

                if (File.Exists(DownloadPath + filename))
                {
                    File.Delete(DownloadPath + filename);
                }
                if (AssetBundlePercent.ContainsKey(filename))
                {
                    AssetBundlePercent[filename] = 99f;
                }
                Debuger.LogError("[" + filename + "]下載失敗，重新下載..  失敗原因: " + e.Error.ToString() + "  使用者狀態:" + e.UserState.ToString());
            }
            client.CancelAsync();
            client.Dispose();
            client = null;
        });
        return new AsyncCompletedEventHandler(action);
    }

    /// <summary>
    /// Downloads url into path plus filename: a HEAD request reads Content-Length, then a GET
    /// through DownloadHandlerFileRange reports progress each frame.
    /// </summary>
    IEnumerator DownloadFileWithUWR(string url, string path, string filename, bool loadToMemory)
    {
        using (UnityWebRequest uwrSize = UnityWebRequest.Head(url))
        {
            uwrSize.SendWebRequest();
            while (!uwrSize.isDone)
            {
                yield return null;
            }
            string header = uwrSize.GetResponseHeader("Content-Length");
            long size = 0;
            // A missing or unparsable header leaves size at 0.
            long.TryParse(header, out size);

            string fullPath = path + filename + "_unfinish";
            var fi = new System.IO.FileInfo(fullPath);

            // A leftover "_unfinish" file is deleted when the server gave no size or the leftover
            // is at least that big (size 5000 with a 5000-byte leftover, for example); a smaller
            // leftover is kept.
            if (fi.Exists)
            {
                if (size == 0 || size <= fi.Length)
                {
                    File.Delete(fullPath);
                }
            }
        }


        using (UnityWebRequest uwr = new UnityWebRequest(url, UnityWebRequest.kHttpVerbGET))
        {
            uwr.downloadHandler = new DownloadHandlerFileRange(path + filename, uwr);
            // The handler is disposed together with the request at the end of the using block.
            uwr.disposeDownloadHandlerOnDispose = true;
            uwr.SendWebRequest();
            while (!uwr.isDone)
            {
                UWRDownLoadProgressChanged(filename, uwr.downloadProgress);

                // 進度漸變回饋
                if (loadToMemory)
                    loadingUI.HandleProgress(LoadProgress);

                yield return null;
            }

            // Progress is recorded once more after completion so the final value is stored.
            UWRDownLoadProgressChanged(filename, uwr.downloadProgress);
            UWRDownloadFileCompleted(filename, uwr);
        }
        yield return null;
    }

    /// <summary>
    /// On a network or HTTP error the target file is deleted and, if the file has a progress entry,
    /// the 99 failure mark is set; any earlier progress report creates that entry.
    /// </summary>
    void UWRDownloadFileCompleted(string filename, UnityWebRequest uwr)
    {
        if (uwr.isNetworkError || uwr.isHttpError)
        {
            if (File.Exists(DownloadPath + filename))
            {
                File.Delete(DownloadPath + filename);
            }
            if (AssetBundlePercent.ContainsKey(filename))
            {
                AssetBundlePercent[filename] = 99f;
            }
            Debuger.LogError("[" + filename + "]下載失敗，重新下載..  失敗原因: " + uwr.error);
        }
        else
        {
            Debuger.Log("[" + filename + "]下載完成..");
        }
    }

    void UWRDownLoadProgressChanged(string fileName, float progress)
    {
        // Indexer assignment adds the key if missing, so the .manifest download gets its own
        // entry.
        AssetBundlePercent[fileName] = progress;
        if (fileName == CommonFunc.GetStringValue(m_TargetDownloadAB))
        {
            PreloadABResourcePercent = AssetBundlePercent[fileName];
        }
    }

    /// <summary>
    /// 引發下載對應的資源Bundle
    /// </summary>
    /// <param name="abs">下載目標</param>
    public void DownloadAssetBundle(AssetBundleSource abs, VoidDelegate onFinishDownload, bool loadtoMomery = true)
    {
        // Started on the ResourceCenter instance, so CleanDownloadABQueue can stop it.
        rc.StartCoroutine(SaveAndDownload(abs, onFinishDownload, loadtoMomery));
    }

    /// <summary>
    /// Stops every coroutine on ResourceCenter (not only downloads), disposes the listed
    /// WebClients, and unloads all bundles while keeping loaded assets; if a load was under way,
    /// MAIN is unloaded as well.
    /// </summary>
    public void CleanDownloadABQueue()
    {
        isDownLoading = false;
        rc.StopAllCoroutines();
        for (int i = 0; i < WebClientList.Count; i++)
        {
            WebClientList[i].CancelAsync();
            WebClientList[i].Dispose();
            WebClientList[i] = null;
        }
        WebClientList.Clear();

        //檢查是否正在讀取Single檔案
        ResourceCenter.instance.UnloadAllAssetBundle(false);
        if (ResourceCenter.instance.onLoadAssetBundle)
        {
            Debug.Log("偵測到載入資源時被中斷");
            ResourceCenter.instance.UnloadSingleAssetBundle(AssetBundleSource.MAIN);
        }
    }

    /// <summary>
    /// Copies every top-level file in the streaming assets bundle folder into the persistent cache,
    /// overwriting; ".../AssetBundle/lobby", for example, becomes DownloadPath + "lobby".
    /// </summary>
    public void HandleFile()
    {
        if (!Directory.Exists(DownloadPath))
        {
            Directory.CreateDirectory(DownloadPath);
        }
        if (Directory.Exists(Download_TempPath))
        {
            string[] files = Directory.GetFiles(Download_TempPath);
            foreach (string item in files)
            {
                string filename = item.Replace(Download_TempPath, string.Empty);
                File.Copy(item, DownloadPath + filename, true);
            }
        }
    }

    public float LoadProgress
    {
        get
        {
            return PreloadABResourcePercent;
        }
    }

    public void ResetLoadprogress()
    {
        PreloadABResourcePercent = 0;
    }

    /// <summary>
    /// Finds the first bundle whose parsed asset list holds the name (a file name without folder or
    /// extension) and maps that bundle name back to its enum member; returns NONE when nothing
    /// matches.
    /// </summary>
    public static AssetBundleSource GetBundleTypeFromResource(string sResourceName)
    {
        foreach (KeyValuePair<string, List<string>> row in ResourceCenter.assetBundlePrefabsList)
        {
            if (row.Value.Contains(sResourceName))
            {
                string sABName = row.Key;
                foreach (AssetBundleSource item in Enum.GetValues(typeof(AssetBundleSource)))
                {
                    if (CommonFunc.GetStringValue(item) == sABName)
                        return item;
                }
            }
        }
        return AssetBundleSource.NONE;
    }

    /// <summary>
    /// Progress of the current target bundle, from 0 to 1, during both download and load; set back
    /// to 0 by ResetLoadprogress.
    /// </summary>
    public float PreloadABResourcePercent = 0.0f;
    /// <summary>
    /// Static target shared by all instances; set only for downloads that load into memory.
    /// </summary>
    private static AssetBundleSource m_TargetDownloadAB;

    /// <summary>
    /// Tries a case-insensitive match on enum member names first, then an exact match on each
    /// member's string value; returns NONE if neither matches.
    /// </summary>
    public static AssetBundleSource GetAeestBundleType(string GameType)
    {
        try
        {
            return (AssetBundleSource)System.Enum.Parse(typeof(AssetBundleSource), GameType, true);
        }
        catch (System.Exception)
        {
            foreach (AssetBundleSource item in Enum.GetValues(typeof(AssetBundleSource)))
            {
                if (CommonFunc.GetStringValue(item) == GameType)
                    return item;
            }
            Debuger.Log(GameType + " >>該AB不存在");
            return AssetBundleSource.NONE;
        }
    }

    /// <summary>
    /// 解析manifest檔內容
    /// </summary>
    /// <param name="sText"></param>
    /// <returns></returns>
    private static List<string> GetPrefabsList(string sText)
    {
        List<string> mlPrefabsList = new List<string>();
        // Only text after the last "Assets:" is parsed; without that marker the list is empty.
        int startIndex = sText.LastIndexOf("Assets:");
        if (startIndex < 0)
        {
            return mlPrefabsList;
        }
        var subString = sText.Substring(startIndex);

        // Splitting on "- " and newlines leaves one path per entry.
        string[] mArray = subString.Split(new string[] { "- ", "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string s in mArray)
        {
            if (s.Contains(".prefab"))
            {
                int last = 0;
                if (s.Contains(".prefab"))
                {
                    last = s.LastIndexOf(".prefab");
                }
                // The name runs from after the last "/" to the last ".prefab", so
                // "Assets/UI/Lobby/MainPanel.prefab" gives "MainPanel"; a negative length is
                // clamped to 0, which yields an empty name.
                int first = s.LastIndexOf("/") + 1;

                int lenth = last - first;
                lenth = lenth < 0 ? 0 : lenth;
                mlPrefabsList.Add(s.Substring(first, lenth));
            }
            else if (s.Contains(".ogg"))
            {
                // The same extraction applies to .ogg sound files; entries with neither extension
                // are skipped.
                int last = 0;
                if (s.Contains(".ogg"))
                {
                    last = s.LastIndexOf(".ogg");
                }
                int first = s.LastIndexOf("/") + 1;

                int lenth = last - first;
                lenth = lenth < 0 ? 0 : lenth;
                mlPrefabsList.Add(s.Substring(first, lenth));
            }
        }
        return mlPrefabsList;
    }

    /// <summary>
    /// Marks a checked bundle out of date so the next SaveAndDownload downloads it again; an
    /// unknown key is only logged.
    /// </summary>
    public void ResetABState(string key)
    {
        if (AssetBundleIsNewest.ContainsKey(key))
        {
            AssetBundleIsNewest[key] = false;
        }
        else
        {
            Debuger.Log("Dic " + key + " 不存在");
        }
    }

    #region For offline Download
    public static bool isOfflineDownLoad = false;
    #endregion
}
