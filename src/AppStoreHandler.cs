/*
 * Starts an app update through an Android native plugin. Depending on the configured deposit mode,
 * it either opens the store page or downloads an installer package, and in the editor it only
 * logs.
 */
using UnityEngine;

public class AppStoreHandler : InstanceMaker<AppStoreHandler>
{


    #region AppStore Var

    private const string appID = "com.Rennevan.Cash7";

    #endregion

    #region AppStore Plugin Fun

	public void updateAppHelper(string url)
    {
        if(Application.isEditor == false)
        {
            AndroidJavaObject m_jo = new AndroidJavaObject("com.arnie.nativeplugin.NativePlugin");// NativePlugin方法
            // Only the two listed modes act; any other deposit mode leaves the native object
            // unused.
            switch(UtilityConfig.GetGameSetting().e_DepositMode)
            {
                case DepositMode.FormalStore:
                    m_jo.Call("OpenInAppStore", url);
                    break;

                case DepositMode.OfficalWeb:
                    string title = "錢街 Online";
                    string message = "更新中請稍後...";
                    string noticeMessage = "背景更新";
                    // The three fixed strings are the title, message and notice text passed to the
                    // native download call.
                    m_jo.Call("DownloadApk", url, title, message, noticeMessage);
                    break;
            }
        }
        else
        {
            Debug.Log("AppstoreHandler:: Cannot open Appstore in Editor.");
        }
    }

    /// <summary>
    /// user has closed the appstore / skstoreproductviewcontroller
    /// </summary>
    public void appstoreClosed()
    {
        Debug.Log("AppstoreHandler:: Appstore closed.");
    }

    #endregion
}
