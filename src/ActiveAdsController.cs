/*
 * Fetches a time-limited promotion from a remote folder in three chained downloads: a banner list,
 * the chosen entry's ad description, then its vertical and horizontal images. checkActiveList is
 * the entry point. It stores one completion callback, and the chain reports to it at most once:
 * true when both sprites are ready or already held, false when a step fails. Results live in
 * static properties that the UI reads. A failed step clears activeData or adData so the next check
 * redoes that part. The banner list is fetched again when it is empty, older than the check
 * interval, or has no entry covering the current time.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Active Ads Controller
/// </summary>
public class ActiveAdsController
{
    private const string sBannerJson = "banner.json";
    private const string sAdJson = "ad.json";
    /// <summary>
    /// Divides User.instance.GameTime into the second-based scale that beginTime and endTime are
    /// compared on.
    /// </summary>
    private const int sMilliSecond = 1000;
    /// <summary>
    /// Seconds of server time a loaded banner list is reused before checkActiveList fetches it
    /// again.
    /// </summary>
    private const int sCheckInterval = 60;

    /// <summary>
    /// Active Banner Json
    /// </summary>
    public static List<ActiveData> activeList { get; private set; }

    /// <summary>
    /// Active Data
    /// </summary>
    public static ActiveData activeData { get; private set; }

    /// <summary>
    /// Active Ads Json
    /// </summary>
    public static AdData adData { get; private set; }

    /// <summary>
    /// Vertical Sprite
    /// </summary>
    public static Sprite verticalSprite { get; private set; }

    /// <summary>
    /// Horizontal Sprite
    /// </summary>
    public static Sprite horizontalSprite { get; private set; }

    /// <summary>
    /// Game Top Buttons
    /// </summary>
    public static Dictionary<string, GameObject> gameBtnDic = new Dictionary<string, GameObject>();

    /// <summary>
    /// Active Banner Load Time
    /// </summary>
    public static DateTime lastLoadBannerJson { get; private set; }

    /// <summary>
    /// Conditional is had new data
    /// </summary>
    public static bool IsHaveNewData { get; private set; }

    /// <summary>
    /// Active Ads Path
    /// </summary>
    public static string activeAdsPath = UtilityConfig.getActiveAdsPath();

    /// <summary>
    /// Active Ad Folder Url
    /// </summary>
    public static string activeAdFolder { get; private set; }

    /// <summary>
    /// Completion callback for the chain in progress. Each checkActiveList call overwrites it, so
    /// only the latest caller is told the result.
    /// </summary>
    private static Action<bool> onCheckFinshAction = null;

    /// <summary>
    /// check active list
    /// </summary>
    /// <param name="checkFinshAction"></param>
    /// <param name="checkVerticalFinshAction"></param>
    /// <param name="checkHorizontalFinshAction"></param>
    public static void checkActiveList(Action<bool> checkFinshAction = null, Action<bool> checkVerticalFinshAction = null, Action<bool> checkHorizontalFinshAction = null)
    {
        onCheckFinshAction = checkFinshAction;
        var currentDateTime = User.instance.Game2ServerTime;
        var currTime = User.instance.GameTime / sMilliSecond;
        // With lastLoadBannerJson at 12:00:00, a check at 12:00:30 reuses the list and one at
        // 12:01:01 reloads it. A failed download leaves the list empty, so the next check reloads
        // at once regardless of the interval.
        if (activeList == null || activeList.Count == 0 || currentDateTime.Subtract(lastLoadBannerJson).TotalSeconds > sCheckInterval)
        {
            lastLoadBannerJson = currentDateTime;
            loadActiveAdsBannerJson();
        }
        else if (activeList.Count > 0)
        {
            // Picks the entry with the earliest beginTime among those whose window [beginTime,
            // endTime) contains the current second. The result is null when none match.
            var activeData = activeList.Where(data => currTime >= data.beginTime && currTime < data.endTime).OrderBy(data => data.beginTime).Take(1).FirstOrDefault();

            if (activeData != null)
            {
                checkActiveData(activeData);
            }
            else
            {
                // No loaded entry covers the current time, so the list is fetched again in case
                // the server now has one.
                lastLoadBannerJson = currentDateTime;
                loadActiveAdsBannerJson();
            }
        }
    }


    private static void loadActiveAdsBannerJson()
    {
        // The p query value is the current file time, so each request URL differs and a cached
        // copy of banner.json is not reused.
        var activeJsonPath = string.Format("{0}{1}?p={2}", activeAdsPath, sBannerJson, DateTime.Now.ToFileTimeUtc());
        var activeWWW = Uri.EscapeUriString(activeJsonPath);
        Methods.StartCoroutineWWW(activeWWW, getActiveAdsBannerJson);
    }

    private static void getActiveAdsBannerJson(WWW www)
    {
        try
        {
            if (www.error != null)
            {
                Debuger.LogError(string.Format("Load ActiveAds Banner Json error. path = {0}, error = {1}", www.url, www.error));

                // Clearing leaves an empty list, which checkActiveList treats as not loaded and
                // refetches.
                if (activeList != null)
                {
                    activeList.Clear();
                }

                onFinishAction(false);
            }
            else if (string.IsNullOrEmpty(www.text))
            {
                Debuger.LogError("ActiveAds Banner Json content is null or empty.");

                if (activeList != null)
                {
                    activeList.Clear();
                }

                onFinishAction(false);
            }
            else
            {
                // A successful response replaces the whole list; the active entry is then chosen
                // with the same window rule as checkActiveList.
                activeList = JsonConvert.DeserializeObject<List<ActiveData>>(www.text);
                var currTime = User.instance.GameTime / sMilliSecond;
                var activeData = activeList.Where(data => currTime >= data.beginTime && currTime < data.endTime).OrderBy(data => data.beginTime).Take(1).FirstOrDefault();

                if (activeData != null)
                {
                    checkActiveData(activeData);
                }
                else
                {
                    onFinishAction(false);
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions from parsing or from the chained calls are logged here only;
            // onFinishAction is not called on this path.
            Debuger.LogError(ex.ToString());
            Debuger.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Skips the ad.json download when the chosen entry matches the one already loaded: same folder
    /// and editTime not larger. In that case it reports success with the sprites already held. A
    /// different folder or a newer editTime reloads ad.json and both images.
    /// </summary>
    private static void checkActiveData(ActiveData data)
    {
        if ((activeData == null) ||
            (!data.folder.Equals(activeData.folder)) ||
            (data.editTime > activeData.editTime))
        {
            activeData = data;
            // The trailing slash lets activeAdFolder sit directly between activeAdsPath and a file
            // name in every URL built below.
            activeAdFolder = activeData.folder + '/';
            loadActiveAdsAdJson();
        }
        else
        {
            onFinishAction(true);
        }
    }

    private static void loadActiveAdsAdJson()
    {
        // Same cache-defeating query as the banner list, resolved inside the entry's folder.
        var activeAdsJsonPath = string.Format("{0}{1}{2}?p={3}", activeAdsPath, activeAdFolder, sAdJson, DateTime.Now.ToFileTimeUtc());
        var activeAdsWWW = Uri.EscapeUriString(activeAdsJsonPath);
        Methods.StartCoroutineWWW(activeAdsWWW, getActiveAdsAdJson);
    }

    private static void getActiveAdsAdJson(WWW www)
    {
        try
        {
            if (www.error != null)
            {
                Debuger.LogError(string.Format("Load ActiveAds Ad Json error. path = {0}, error = {1}", www.url, www.error));
                // Clearing activeData makes the next checkActiveData treat any entry as new and
                // retry ad.json.
                activeData = null;
                onFinishAction(false);
            }
            else if (string.IsNullOrEmpty(www.text))
            {
                Debuger.LogError("ActiveAds Ad Json content is null or empty.");
                activeData = null;
                onFinishAction(false);
            }
            else
            {
                adData = JsonConvert.DeserializeObject<AdData>(www.text);
                if (adData != null)
                {
                    checkAdDataSprite();
                }
                else
                {
                    activeData = null;
                    onFinishAction(false);
                }
            }
        }
        catch (Exception ex)
        {
            Debuger.LogError(ex.ToString());
            Debuger.LogError(ex.Message);
        }
    }

    private static void checkAdDataSprite()
    {
        // Both image names must be present before any download starts, so an ad with one name
        // missing never yields a single sprite.
        if (string.IsNullOrEmpty(adData.verticalBanner))
        {
            Debuger.LogError("Load ActiveAds Sprite error. Vertical name is null or empty.");
            activeData = null;
            adData = null;
            onFinishAction(false);
        }
        else if (string.IsNullOrEmpty(adData.HorizontalBanner))
        {
            Debuger.LogError("Load ActiveAds Sprite error. Horizontal name is null or empty.");
            activeData = null;
            adData = null;
            onFinishAction(false);
        }
        else
        {
            // The vertical image is fetched first; its handler starts the horizontal one.
            loadAdDataSprite(adData.verticalBanner);
        }
    }

    /// <summary>
    /// Takes object so it can be passed as an Action&lt;object&gt; through setAdDataSpriteCallBack.
    /// Sprite URLs carry no cache-busting query.
    /// </summary>
    private static void loadAdDataSprite(object spriteName)
    {
        var name = Convert.ToString(spriteName);
        var activeAdsSpritePath = string.Format("{0}{1}{2}", activeAdsPath, activeAdFolder, name);
        var activeAdsWWW = Uri.EscapeUriString(activeAdsSpritePath);
        Debuger.Log(string.Format("Load ActiveAds Sprite, name = {0} ; path = {1} .", name, activeAdsWWW));
        Methods.StartCoroutineWWW(activeAdsWWW, setAdDataSprite);
    }

    private static void setAdDataSprite(WWW www)
    {
        try
        {
            if (www.error != null)
            {
                Debuger.LogError(string.Format("Load ActiveAds Sprite error. path = {0}, error = {1}", www.url, www.error));
                // Any image failure drops both the entry and the ad data, so the next check
                // downloads everything again.
                activeData = null;
                adData = null;
                onFinishAction(false);
            }
            else if (www.texture != null)
            {
                // The response is matched to a banner by searching the URL for the file name. If
                // one name is contained in the other, the longer matching name wins. A texture whose
                // URL matches neither name reports nothing.
                if (www.url.Contains(adData.verticalBanner) &&
                    !(adData.HorizontalBanner.Length > adData.verticalBanner.Length && www.url.Contains(adData.HorizontalBanner)))
                {
                    // With verticalBanner v.png and HorizontalBanner big_v.png, a URL ending in
                    // /v.png lands here. One ending in big_v.png contains both names and goes to
                    // the horizontal branch instead. The sprite covers the full texture with its
                    // pivot at the bottom-left.
                    verticalSprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), Vector2.zero);
                    // Starts the horizontal download; the completion callback waits until that one
                    // succeeds.
                    setAdDataSpriteCallBack(loadAdDataSprite, adData.HorizontalBanner);
                }
                else if (www.url.Contains(adData.HorizontalBanner))
                {
                    horizontalSprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), Vector2.zero);
                    // Only the horizontal image finishing ends the chain with success.
                    setAdDataSpriteCallBack(onFinishAction, true);
                }
            }
            else
            {
                Debuger.LogError("ActiveAds Sprite texture is null or empty.");
                activeData = null;
                adData = null;
                onFinishAction(false);
            }
        }
        catch (Exception ex)
        {
            Debuger.LogError(ex.ToString());
            Debuger.LogError(ex.Message);
        }
    }

    private static void setAdDataSpriteCallBack(Action <object> onCallBackFinish, object parmas)
    {
        if (onCallBackFinish != null)
        {
            // GetType is called on parmas here, so the argument passed in must not be null.
            Debuger.Log(string.Format("SetAdDataSpriteCallBack succes : method name = {0}, parmas type = {1}, parmas value = {2}.", onCallBackFinish.Method.Name, parmas.GetType(), parmas));
            onCallBackFinish(parmas);
        }
        else
        {
            Debuger.Log("SetAdDataSpriteCallBack error : Method is null.");
        }
    }

    private static void onFinishAction(object obj)
    {
        // Convert.ToBoolean accepts the boxed bool routed through setAdDataSpriteCallBack as well
        // as a direct true or false.
        var ok = Convert.ToBoolean(obj);
        if (onCheckFinshAction != null)
        {
            onCheckFinshAction(ok);
            // Cleared after the call so a later completion cannot report to the same caller twice.
            onCheckFinshAction = null;
        }
    }
}

#pragma warning restore 1591
