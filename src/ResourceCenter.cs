/*
 * Caches loaded assets by name in resourceTable and serves them to UI code, filling the table from
 * asset bundles and falling back to Resources when a name is absent. assetBundlePrefabsList names
 * each bundle's assets, keyed by the bundle's string value; LoadABResource makes sure a bundle is
 * downloaded, then LoadAsyncAssetBundel copies its assets into the cache, and the unload methods
 * reverse this and tear down matching UI. Player avatar sprites are downloaded per id, cached, and
 * delivered to every waiting callback; UploadImg posts an image. All tables are static, while
 * coroutines need a live component reached through instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ResourceCenter : MonoBehaviour
{
  /// <summary>
  /// Key is CommonFunc.GetStringValue of an AssetBundleSource; value lists the asset names loaded
  /// from that bundle and unloaded with it.
  /// </summary>
  public static Dictionary<string, List<string>> assetBundlePrefabsList = new Dictionary<string, List<string>>();
  /// <summary>
  /// Loaded bundles; LoadABResource downloads one through AssetBundleManger when its key is missing
  /// here.
  /// </summary>
  public static Dictionary<AssetBundleSource, AssetBundle> assetBundleTable = new Dictionary<AssetBundleSource, AssetBundle>();
  /// <summary>
  /// Asset name to loaded object; getResource and LoadAsyncAsset consult it only in ASSET_BUNDLE
  /// mode, while isResourceInCache checks it in any mode.
  /// </summary>
  private static Dictionary<string, UnityEngine.Object> resourceTable = new Dictionary<string, UnityEngine.Object>();
  private static Dictionary<string, Sprite> m_PlayerSprite = new Dictionary<string, Sprite>();
  /// <summary>
  /// Callbacks waiting for an avatar download, per image id; ReceivePhotoComplete runs and removes
  /// them.
  /// </summary>
  private static Dictionary<string, List<ResourceCenter.OnSpriteComplete>> m_WaitForCallBackObservers = new Dictionary<string, List<ResourceCenter.OnSpriteComplete>>();
  /// <summary>
  /// UnloadAllAssetBundle keeps these bundles loaded; UnloadAllAssetBundleInLanguage does not.
  /// </summary>
  public static AssetBundleSource[] m_LobbyBundles = new AssetBundleSource[6]
  {
    AssetBundleSource.SHARE01,
    AssetBundleSource.SHARE00,
    AssetBundleSource.LOBBY01,
    AssetBundleSource.MAIN,
    AssetBundleSource.BACR,
    AssetBundleSource.BALL
  };
  /// <summary>
  /// The temp object made by createInstanceIfNeeded; destroyInstance removes only this object.
  /// </summary>
  private static GameObject instanceObject;
  private static ResourceCenter m_instance;
  public static AssetBundleManifest m_manifest;
  public bool forceCleanCache;
  public bool IsLoadABResource;
  public bool onLoadAssetBundle;

  private void Awake()
  {
    // When no singleton is set, the ResourceCenter on the object named Application becomes it,
    // even if that is a different component from this one.
    if (!((UnityEngine.Object) ResourceCenter.m_instance == (UnityEngine.Object) null))
      return;
    GameObject gameObject = GameObject.Find("Application");
    if (!((UnityEngine.Object) gameObject != (UnityEngine.Object) null))
      return;
    ResourceCenter.m_instance = gameObject.GetComponent<ResourceCenter>();
  }

  private void reset()
  {
  }

  public static void createInstanceIfNeeded()
  {
    if (!((UnityEngine.Object) ResourceCenter.m_instance == (UnityEngine.Object) null))
      return;
    ResourceCenter.instanceObject = GameObject.Find("ResourceCenter (temp)");
    if ((UnityEngine.Object) ResourceCenter.instanceObject == (UnityEngine.Object) null)
      ResourceCenter.instanceObject = new GameObject("ResourceCenter (temp)");
    // AddComponent runs Awake at once, which may point m_instance at the Application component;
    // this assignment then replaces it with the temp one.
    ResourceCenter.m_instance = ResourceCenter.instanceObject.AddComponent<ResourceCenter>();
  }

  public static void destroyInstance()
  {
    if (!((UnityEngine.Object) ResourceCenter.instanceObject != (UnityEngine.Object) null))
      return;
    // m_instance is left set, but Unity's == treats the destroyed component as null, so instance
    // builds a new one next time.
    UnityEngine.Object.DestroyImmediate((UnityEngine.Object) ResourceCenter.instanceObject);
  }

  public static ResourceCenter instance
  {
    get
    {
      // Prefers the Application object's component; without that object an unnamed GameObject gets
      // a new component.
      if ((UnityEngine.Object) ResourceCenter.m_instance == (UnityEngine.Object) null)
      {
        GameObject gameObject = GameObject.Find("Application");
        ResourceCenter.m_instance = !((UnityEngine.Object) gameObject != (UnityEngine.Object) null) ? new GameObject().AddComponent<ResourceCenter>() : gameObject.GetComponent<ResourceCenter>();
      }
      return ResourceCenter.m_instance;
    }
  }

  public void UnloadAllAssetBundle(bool UnloadObj = false)
  {
    foreach (AssetBundleSource key in Enum.GetValues(typeof (AssetBundleSource)))
    {
      // Lobby bundles survive, yet resourceTable is cleared in full below, so their assets are
      // missing from the cache until loaded again.
      if (ResourceCenter.assetBundleTable.ContainsKey(key) && !this.CheckIsLobbyBundle(key))
        this.UnloadSingleAssetBundle(key);
    }
    ResourceCenter.resourceTable.Clear();
    ResourceManager.Instance.CleanPool();
  }

  public void UnloadAllAssetBundleInLanguage()
  {
    foreach (AssetBundleSource key in Enum.GetValues(typeof (AssetBundleSource)))
    {
      if (ResourceCenter.assetBundleTable.ContainsKey(key))
        this.UnloadSingleAssetBundle(key);
    }
    ResourceCenter.resourceTable.Clear();
    ResourceManager.Instance.CleanPool();
  }

  private bool CheckIsLobbyBundle(AssetBundleSource ab)
  {
    foreach (AssetBundleSource lobbyBundle in ResourceCenter.m_LobbyBundles)
    {
      if (ab == lobbyBundle)
        return true;
    }
    return false;
  }

  public void UnloadSingleAssetBundle(AssetBundleSource key)
  {
    try
    {
      if (UIManager.instance.IsUIExist<HallChoiceUI>())
        UIManager.instance.GetUI<HallChoiceUI>(true).Clear();
      foreach (KeyValuePair<string, List<string>> assetBundlePrefabs in ResourceCenter.assetBundlePrefabsList)
      {
        // Only the entry whose key equals this bundle's string value has its assets released.
        if (assetBundlePrefabs.Key == CommonFunc.GetStringValue((Enum) key))
        {
          for (int index = 0; index < assetBundlePrefabs.Value.Count; ++index)
          {
            string source = assetBundlePrefabs.Value[index];
            // Asset names that match a UIType string value have that UI unloaded; names that
            // resolve as a type through Type.GetType are unloaded by type too.
            foreach (Enum enumValue in Enum.GetValues(typeof (UIType)))
            {
              if (CommonFunc.GetStringValue(enumValue) == source)
                UIManager.instance.unloadUIGObj((UIType) enumValue);
            }
            Type type = Type.GetType(source);
            if (type != (Type) null)
              UIManager.instance.UnloadUIGObj(type);
            ResourceCenter.resourceTable[source] = (UnityEngine.Object) null;
            ResourceCenter.resourceTable.Remove(source);
          }
        }
        // Checked inside the loop, so the bundle is unloaded on the first list entry visited and
        // later passes find the key gone.
        if (ResourceCenter.assetBundleTable.ContainsKey(key))
        {
          AssetBundle assetBundle = ResourceCenter.assetBundleTable[key];
          // Unload(true) also destroys objects already loaded from the bundle; their cache entries
          // are removed above.
          assetBundle.Unload(true);
          ResourceCenter.assetBundleTable.Remove(key);
        }
      }
      // Frees assets no longer referenced and runs a full collection; any exception in the whole
      // unload is only logged.
      Resources.UnloadUnusedAssets();
      GC.Collect();
    }
    catch (Exception ex)
    {
      Debuger.LogException(ex);
    }
  }

  public UnityEngine.Object getResource(string resourceName, string extension = ".prefab", string path = "Prefabs/UI/")
  {
    // The cache is used only in ASSET_BUNDLE mode; in other modes every call goes to Resources.
    if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE && ResourceCenter.resourceTable.ContainsKey(resourceName))
    {
      Debuger.Log((object) ("從AssetBundle讀取資源:" + resourceName));
      return ResourceCenter.resourceTable[resourceName];
    }
    string path1 = path + resourceName;
    // Example: resourceName "Foo" with default arguments loads "Prefabs/UI/Foo"; Resources.Load is
    // given the path without extension either way.
    if (!string.IsNullOrEmpty(Path.GetExtension(path1)))
      extension = string.Empty;
    string str = path1 + extension;
    UnityEngine.Object unityEngineObject = Resources.Load(path1, typeof (UnityEngine.Object));
    Debuger.Log((object) ("從Resource讀取資源:" + path1));
    // A miss logs an error and returns null to the caller.
    if (unityEngineObject == (UnityEngine.Object) null)
      Debuger.LogError((object) "資源不在AB裡，也不在本地端裡，或是路徑錯誤");
    return unityEngineObject;
  }

  public void getAsyResourceByPlatform(string resourceName, string extension = ".prefab", string sPath = "Prefabs/UI/", VoidDelegate callback = null)
  {
    ResourceCenter.ResourceLoadInfo info;
    Debuger.Log((object) ("getAsyResourceByPlatform():" + resourceName));
    info.resourceName = resourceName;
    info.completePath = sPath + resourceName;
    info.extension = extension;
    info.successcallback = callback;
    info.failurecallback = (VoidDelegate) null;
    Debuger.Log((object) "Start Check Extension");
    if (!string.IsNullOrEmpty(Path.GetExtension(info.completePath)))
      info.extension = string.Empty;
    Debuger.Log((object) "Check Extension Over");
    // The coroutine starts right away; on a cache hit the callback runs before this method
    // returns.
    this.StartCoroutine(this.LoadAsyncAsset(info, (Action<UnityEngine.Object>) (o =>
    {
      // successcallback receives the asset as object, null when Resources finds nothing.
      if (info.successcallback != null)
        info.successcallback((object) o);
    })));
  }

  private IEnumerator LoadAsyncAsset(
    ResourceCenter.ResourceLoadInfo info,
    Action<UnityEngine.Object> callback)
  {
    // A cache hit calls back without yielding; callback is never null from
    // getAsyResourceByPlatform, the only caller.
    if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE && ResourceCenter.resourceTable.ContainsKey(info.resourceName))
    {
      Debuger.Log((object) ("LoadAsyncAsset():load " + info.resourceName + " from cache table"));
      callback(ResourceCenter.resourceTable[info.resourceName]);
    }
    else
    {
      Debuger.Log((object) ("LoadAsyncAsset():load " + info.completePath + " from Resource folder"));
      ResourceRequest resReq = Resources.LoadAsync(info.completePath);
      // Polls once per frame until the request completes.
      while (!resReq.isDone)
        yield return (object) 0;
      if (callback != null && resReq != null)
        callback(resReq.asset);
      else
        Debuger.LogError((object) ("資源加載錯誤:" + info.completePath));
    }
  }

  public bool isResourceInCache(string sResourceName)
  {
    return ResourceCenter.resourceTable.ContainsKey(sResourceName);
  }

  public bool isResourceInBundleList(string sResourceName)
  {
    // True if any bundle lists the name, whether loaded or not.
    foreach (KeyValuePair<string, List<string>> assetBundlePrefabs in ResourceCenter.assetBundlePrefabsList)
    {
      if (assetBundlePrefabs.Value.Contains(sResourceName))
        return true;
    }
    return false;
  }

  public AssetBundleSource GetBundleTypeFromResource(string sResourceName)
  {
    // Returns the first AssetBundleSource, in enum order, whose list holds the name, or NONE.
    foreach (AssetBundleSource key in Enum.GetValues(typeof (AssetBundleSource)))
    {
      if (ResourceCenter.assetBundlePrefabsList.ContainsKey(CommonFunc.GetStringValue((Enum) key)) && ResourceCenter.assetBundlePrefabsList[CommonFunc.GetStringValue((Enum) key)].Contains(sResourceName))
        return key;
    }
    return AssetBundleSource.NONE;
  }

  public void LoadABResource(AssetBundleSource abs, VoidDelegate onFinishLoad)
  {
    // Three paths: download a missing bundle and then load its assets, reload the whole main set
    // when asked for one of its bundles, or load this bundle's assets.
    if (!ResourceCenter.assetBundleTable.ContainsKey(abs))
    {
      // Loading of assets starts only from the download callback.
      InstanceMaker<AssetBundleManger>.Instance.DownloadAssetBundle(abs, (VoidDelegate) (obj => this.StartCoroutine(this.LoadAsyncAssetBundel(abs, onFinishLoad))), true);
      Debuger.Log((object) ("[" + (object) abs + "]AssetBundle資源不存在"));
    }
    else if (this.CheckReLoadMainAB(abs))
      this.LoadAllMainAB(onFinishLoad);
    else
      this.StartCoroutine(this.LoadAsyncAssetBundel(abs, onFinishLoad));
  }

  private bool CheckReLoadMainAB(AssetBundleSource abs)
  {
    // True only for SHARE00, LOBBY01 or MAIN, and only when all three are already loaded.
    if (abs == AssetBundleSource.SHARE00 || abs == AssetBundleSource.LOBBY01 || abs == AssetBundleSource.MAIN)
      return ResourceCenter.assetBundleTable.ContainsKey(AssetBundleSource.SHARE00) && ResourceCenter.assetBundleTable.ContainsKey(AssetBundleSource.LOBBY01) && ResourceCenter.assetBundleTable.ContainsKey(AssetBundleSource.MAIN);
    return false;
  }

  private void LoadAllMainAB(VoidDelegate onFinishLoad)
  {
    // Loads SHARE00, then LOBBY01, then MAIN, each started from the previous one's callback;
    // onFinishLoad fires once, after MAIN.
    this.StartCoroutine(this.LoadAsyncAssetBundel(AssetBundleSource.SHARE00, (VoidDelegate) (ob1 => this.StartCoroutine(this.LoadAsyncAssetBundel(AssetBundleSource.LOBBY01, (VoidDelegate) (ob2 => this.StartCoroutine(this.LoadAsyncAssetBundel(AssetBundleSource.MAIN, onFinishLoad))))))));
  }

  private IEnumerator LoadAsyncAssetBundel(AssetBundleSource abs, VoidDelegate onFinishLoad)
  {
    // Shows loading tips and reports progress through AssetBundleManger.PreloadABResourcePercent
    // while copying this bundle's listed assets into resourceTable.
    LoadingUI loadingUI = UIManager.instance.GetUI<LoadingUI>(true);
    loadingUI.Loadingtips(StringTable_AMFConfig.instance.GetString(8000242));
    float fCompleteCount = 0.0f;
    float fResourceMaxCount = 0.0f;
    // onLoadAssetBundle is raised only for MAIN but is cleared at the end of any bundle's load.
    if (abs == AssetBundleSource.MAIN)
      this.onLoadAssetBundle = true;
    List<string> resourceList = new List<string>();
    string bundleName = CommonFunc.GetStringValue((Enum) abs);
    Debug.Log((object) (bundleName + "resourceTable載入中"));
    // A key present with a null bundle ends the load without calling onFinishLoad.
    if (ResourceCenter.assetBundleTable.ContainsKey(abs) && (UnityEngine.Object) ResourceCenter.assetBundleTable[abs] == (UnityEngine.Object) null)
    {
      Debug.LogError((object) (bundleName + "資源不存在"));
      yield break;
    }
    // A bundle with no list loads nothing, and the empty loop never divides by the zero count.
    if (ResourceCenter.assetBundlePrefabsList.ContainsKey(bundleName))
      resourceList = ResourceCenter.assetBundlePrefabsList[bundleName];
    InstanceMaker<AssetBundleManger>.Instance.PreloadABResourcePercent = 1f;
    fResourceMaxCount = (float) resourceList.Count;
    foreach (string str in resourceList)
    {
      // Cached names are skipped without counting, so progress can stay below 1: with 4 names and
      // 1 cached it reads 0.25, 0.5, 0.75, then 1 after the loop.
      if (ResourceCenter.resourceTable.ContainsKey(str))
      {
        Debuger.Log((object) ("物件[" + str + "]已存在"));
        continue;
      }
      AssetBundleRequest abReq = ResourceCenter.assetBundleTable[abs].LoadAssetAsync(str);
      while (!abReq.isDone)
      {
        // Setting IsLoadABResource stops the coroutine while a request is pending; onFinishLoad is
        // then not called.
        if (this.IsLoadABResource)
          yield break;
        yield return (object) abReq;
      }
      Debuger.Log((object) ("AssetBundleLoad:" + str));
      ++fCompleteCount;
      InstanceMaker<AssetBundleManger>.Instance.PreloadABResourcePercent = fCompleteCount / fResourceMaxCount;
      ResourceCenter.resourceTable.Add(str, abReq.asset);
    }
    Debug.Log((object) (bundleName + "resourceTable載入完成"));
    loadingUI.Loadingtips(StringTable_AMFConfig.instance.GetString(8000247));
    this.onLoadAssetBundle = false;
    if (onFinishLoad != null)
      onFinishLoad((object) null);
    InstanceMaker<AssetBundleManger>.Instance.PreloadABResourcePercent = 1f;
  }

  public bool GetPlayerSprite(string imgID, ResourceCenter.OnSpriteComplete callback, Image target = null)
  {
    Debuger.Log((object) string.Format("取得玩家頭像 {0}", (object) imgID));
    // The wrapper binds each caller's own target, since ReceivePhotoComplete passes the target of
    // whichever request finished.
    ResourceCenter.OnSpriteComplete spriteComplete = (ResourceCenter.OnSpriteComplete) ((targetImage, newSprite) => callback(target, newSprite));
    if (ResourceCenter.m_PlayerSprite.ContainsKey(imgID))
    {
      spriteComplete(target, ResourceCenter.m_PlayerSprite[imgID]);
    }
    else
    {
      // Each miss registers its callback and starts its own download; the first download to finish
      // serves every callback registered so far, and later ones only replace the cached sprite.
      if (!ResourceCenter.m_WaitForCallBackObservers.ContainsKey(imgID))
        ResourceCenter.m_WaitForCallBackObservers.Add(imgID, new List<ResourceCenter.OnSpriteComplete>());
      ResourceCenter.m_WaitForCallBackObservers[imgID].Add(spriteComplete);
      this.StartCoroutine(this.StartGetPicture(imgID, target));
    }
    // Always returns true, whether the sprite was cached or not.
    return true;
  }

  private void ReceivePhotoComplete(string imgID, Texture2D texture, Image target)
  {
    // The sprite covers the whole texture with a centred pivot.
    Sprite sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, (float) texture.width, (float) texture.height), new Vector2(0.5f, 0.5f));
    if (!ResourceCenter.m_PlayerSprite.ContainsKey(imgID))
      ResourceCenter.m_PlayerSprite.Add(imgID, sprite);
    else
      ResourceCenter.m_PlayerSprite[imgID] = sprite;
    // With no waiters, as after an earlier download for the same id, only the cache is updated.
    if (!ResourceCenter.m_WaitForCallBackObservers.ContainsKey(imgID))
      return;
    using (List<ResourceCenter.OnSpriteComplete>.Enumerator enumerator = ResourceCenter.m_WaitForCallBackObservers[imgID].GetEnumerator())
    {
      while (enumerator.MoveNext())
        enumerator.Current(target, sprite);
    }
    ResourceCenter.m_WaitForCallBackObservers.Remove(imgID);
  }

  private IEnumerator StartGetPicture(string imgID, Image target)
  {
    // Ids containing "custom" drop their first six characters, the length of "custom", and use the
    // photo domain, so "custom123" asks for image 123; other ids go to the configured graph
    // domain.
    bool isCustom = imgID.Contains("custom");
    string url = string.Empty;
    if (isCustom)
      url = string.Format("https://{0}/downloadImage?imageName={1}", (object) LoginConfig.facePhotoDomain, (object) imgID.Remove(0, "custom".Length));
    else
      url = string.Format("{0}/{1}/picture?type=large", (object) UtilityConfig.GetGameSetting().FacebookGraph_Domain, (object) imgID);
    Debuger.Log((object) string.Format("開始下載圖像 {0}", (object) url));
    WWW www = new WWW(url);
    yield return (object) www;
    // On failure only a log is written; callbacks for this id stay pending until a later download
    // succeeds.
    if (string.IsNullOrEmpty(www.error))
      this.ReceivePhotoComplete(imgID, www.texture, target);
    else
      Debuger.Log((object) string.Format("圖片下載錯誤 {0}", (object) www.error));
  }

  public void UploadImg(string _accessKey, string _fileName, byte[] _img, Action<bool, string> _doneCallback)
  {
    this.StartCoroutine(this.UploadImg_Co(_accessKey, _fileName, _img, _doneCallback));
  }

  /// <summary>
  /// Posts the access key and image bytes as a form; _fileName is not sent, only logged and handed
  /// back on success, while failure reports false and an empty string.
  /// </summary>
  private IEnumerator UploadImg_Co(
    string _accessKey,
    string _fileName,
    byte[] _img,
    Action<bool, string> _doneCallback)
  {
    Debuger.LogWarning((object) "開始上傳圖像....");
    string url = string.Format("https://{0}/uploadImage", (object) LoginConfig.facePhotoDomain);
    WWWForm form = new WWWForm();
    form.AddField("accessKey", _accessKey);
    form.AddBinaryData("file", _img);
    WWW www = new WWW(url, form);
    yield return (object) www;
    if (www.error != null)
    {
      Debuger.LogError((object) string.Format("圖片上傳錯誤 {0}", (object) www.error));
      if (_doneCallback != null)
        _doneCallback(false, string.Empty);
    }
    else
    {
      Debuger.Log((object) string.Format("圖片上傳成功 {0}     路徑：https://{1}/downloadImage?imageName={2}", (object) www.text, (object) LoginConfig.facePhotoDomain, (object) _fileName));
      if (_doneCallback != null)
        _doneCallback(true, _fileName);
    }
  }

  /// <summary>
  /// Callback shape for avatar sprites: the Image to fill and the new sprite.
  /// </summary>
  public delegate void OnSpriteComplete(Image targetImage, Sprite newSprite);

  private struct ResourceLoadInfo
  {
    public string resourceName;
    public string completePath;
    public string extension;
    public VoidDelegate successcallback;
    public VoidDelegate failurecallback;
  }

  public struct QueueItem
  {
    public LoadingDelegate.LoadingFinishedDelegate doneCB;
    public string resourceName;
    public object[] args;
  }
}
