/*
 * Holds the login screen's background pieces (the main and "MarkinBG" backgrounds, the version
 * label and the phone-login object) and hands them out through getters. On Start it logs an error
 * for each reference left unassigned. It writes the version label either from a given string or
 * from the game settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginUI_Background : MonoBehaviour
{
    [SerializeField]
    private GameObject mainBG_Obj;
    [SerializeField]
    private GameObject MarkinBG_Obj;
    [SerializeField]
    private Text version_Text;
    [SerializeField]
    private GameObject phone_Obj;

    private void Start()
    {
        CheckBackgroundObj();
    }

    private void Update()
    {

    }

    /// <summary>
    /// 切換頁面切回時 Refresh
    /// </summary>
    private void Init()
    {
        CheckBackgroundObj();
    }

    /// <summary>
    /// Each null field is logged on its own. Nothing is assigned or disabled, so callers still get
    /// null back from the getters.
    /// </summary>
    private void CheckBackgroundObj()
    {
        if (mainBG_Obj == null)
        {
            Debuger.LogError("mainBG_Obj is Null please check LoginUI_Background");
        }
        if(MarkinBG_Obj == null)
        {
            Debuger.LogError("MarkinBG_Obj is Null please check LoginUI_Background");
        }
        if(version_Text == null)
        {
            Debuger.LogError("version_Text is Null please check LoginUI_Background");
        }
        if(phone_Obj == null)
        {
            Debuger.LogError("phone_Obj is Null please check LoginUI_Background");
        }
    }

    /// <summary>
    /// 取得MainBG
    /// </summary>
    public GameObject GetMainBG()
    {
        return mainBG_Obj;
    }

    /// <summary>
    /// 取得MarkinBG
    /// </summary>
    public GameObject GetMarkinBG()
    {
        return MarkinBG_Obj;
    }

    /// <summary>
    /// 修改VersionText
    /// </summary>
    public void EditVersionText(string p_version)
    {
        version_Text.text = p_version;
    }

    public void UpdateVersionText()
    {
        GameSetting gameSetting = LoginManager.instance.GetGameSetting();
        // Builds "major.minor.patch" with the third number padded to at least two digits: 1, 2 and
        // 5 give "1.2.05", while 123 stays "123".
        string version = string.Format("{0}.{1}.{2}", gameSetting.First_VerNum, gameSetting.Second_VerNum, gameSetting.Third_VerNum.ToString("00"));
        // With Debuglog on, the link mode is appended after a space, giving "1.2.05" followed by a
        // space and the e_LinkMode text; otherwise the plain version string is shown.
        string debugVersion = gameSetting.Debuglog ? string.Format("{0} {1}", version, gameSetting.e_LinkMode) : version.ToString();
        version_Text.text = debugVersion;
    }

    /// <summary>
    /// 取得電話登入界面物件
    /// </summary>
    public GameObject GetPhoneObj()
    {
        return phone_Obj;
    }
}
