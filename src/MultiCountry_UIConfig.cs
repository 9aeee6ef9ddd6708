/*
 * Maps the configured region language (the E_Country in the game settings) to per-region choices
 * for the login, registration, character creation, chat, main stage, friend list and language
 * screens. Each static method switches on that language and then either shows or hides the
 * GameObjects the caller passes in, or returns a flag, code or count for the caller to act on. The
 * registration dropdown is built by a chain: ChangeSelectCountryToDefult gets codes from
 * Register_GetCountryCodeList, fills the options through Register_Set_DropdownData, then sets the
 * selection and the arrow. The class keeps no state of its own apart from the cached settings
 * asset.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 多國需求 UI 設定相關類別
/// </summary>
public class MultiCountry_UIConfig : MonoBehaviour
{
    /// <summary>
    /// Loaded once, when the type is first initialized, and read by most methods.
    /// Login_UseActivityBG, MainStageUI_RegisterBtnChageFBbtn and the two Language_ methods read
    /// UtilityConfig.GetGameSetting() instead, so changes to a region rule must take into account
    /// which settings source that method uses.
    /// </summary>
    private static GameSetting mGamesetting = Resources.Load<GameSetting>("GameSetting");

    //登入畫面------------------------------------------
    /// <summary>
    /// 多國語言登入畫面背景切換
    /// </summary>
    public static void Login_UseActivityBG(GameObject ActivityBG, GameObject NormalBG)
    {
        // Only INDONESIA and TRADITIONAL_CHINESE show the activity background. Every other value,
        // including any value not listed, shows the normal one. Both objects are always set, so
        // exactly one of them ends up active.
        switch (UtilityConfig.GetGameSetting().e_Language)
        {
            case E_Country.INDONESIA:
            case E_Country.TRADITIONAL_CHINESE:
                ActivityBG.SetActive(true);
                NormalBG.SetActive(false);
                break;
            case E_Country.JAPAN:
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.ENGLISH:
            default:
                ActivityBG.SetActive(false);
                NormalBG.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 登入畫面跳過按鈕下方連結相關顯示控制
    /// </summary>
    public static void Login_BelowLinkControl(GameObject topContent, GameObject buttonA, GameObject buttonB, GameObject buttonC)
    {
        // The header content and all three link buttons share one state. They are hidden for
        // INDONESIA, JAPAN and ENGLISH, and shown for every other language.
        switch (mGamesetting.e_Language)
        {
            case E_Country.INDONESIA:
            case E_Country.JAPAN:
            case E_Country.ENGLISH:
                topContent.SetActive(false);
                buttonA.SetActive(false);
                buttonB.SetActive(false);
                buttonC.SetActive(false);
                break;
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            default:
                topContent.SetActive(true);
                buttonA.SetActive(true);
                buttonB.SetActive(true);
                buttonC.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 登入畫面手機登入方式改為訪客登入(多國)
    /// </summary>
    public static void Login_PhoneSwitchControl(GameObject phoneObj)
    {
        // Hiding the phone object leaves the other login options in place. It stays visible for
        // KOREA, both Chinese variants and any unlisted value.
        switch (mGamesetting.e_Language)
        {
            case E_Country.INDONESIA:
            case E_Country.JAPAN:
            case E_Country.ENGLISH:
                phoneObj.SetActive(false);
                break;
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            default:
                phoneObj.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 假如註冊介面要關閉按鈕的話則設ture
    /// </summary>
    public static bool Login_RegistBtnClose()
    {
        // Every branch returns false, so callers never close the register button under the current
        // table.
        switch (mGamesetting.e_Language)
        {
            case E_Country.INDONESIA:
            case E_Country.JAPAN:
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            case E_Country.ENGLISH:
            default:
                return false;
        }
    }

    /// <summary>
    /// 登入畫面UiBtn顯示位置調整
    /// </summary>
    public static void Login_UIBtnPosChange(GameObject LoginBtn, GameObject TrialLoginBtn, GameObject FbLoginBtn)
    {
        // Only INDONESIA changes anything. Every other language returns without touching the
        // transforms, so those buttons keep the scale and position they already had.
        switch (mGamesetting.e_Language)
        {
            case E_Country.INDONESIA:
                // The trial login button is turned off through GameObjectUtil before the two
                // remaining buttons are enlarged and moved to fill the layout.
                GameObjectUtil.SetGobjActive(TrialLoginBtn, false);
                // The scale is 1.5 on x and y only. Leaving z at 1 keeps the depth scale of the UI
                // element unchanged.
                LoginBtn.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
                FbLoginBtn.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
                // Both buttons stay centred at x = 0. With local y = -170 for login and y = -20
                // for Facebook, the Facebook button sits 150 units above the login button.
                LoginBtn.transform.localPosition = new Vector3(0, -170, 0);
                FbLoginBtn.transform.localPosition = new Vector3(0, -20, 0);
                break;
            case E_Country.JAPAN:
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            case E_Country.ENGLISH:
            default:
                break;
        }
    }

    /// <summary>
    /// 更改註冊介面州名選項
    /// </summary>
    /// <param name="dropdownObj">下來式選單物件</param>
    public static void ChangeSelectCountryToDefult(Dropdown dropdownObj)
    {
        //利用switch 改變選單選項
        //1. 讀取切換下拉式選單資料
        Register_Set_DropdownData(dropdownObj, Register_GetCountryCodeList(mGamesetting.e_Language));

        //2. 選單下拉列表選項切換條件
        dropdownObj.interactable = false;

        // Interactable was already set to false above, so only the cases that set it back to true
        // leave the list switchable. That is KOREA and TRADITIONAL_CHINESE/default, which get the
        // five-entry list. Every case selects index 0, the first option that was added. For the
        // default list that is the TW entry, as long as its string parsed.
        switch (mGamesetting.e_Language)
        {
            case E_Country.JAPAN:
                dropdownObj.value = 0;
                break;
            case E_Country.SIMPLIFIED_CHINESE:
                dropdownObj.value = 0;
                break;
            case E_Country.ENGLISH:
                dropdownObj.value = 0;
                break;
            case E_Country.INDONESIA:
                dropdownObj.value = 0;
                break;
            case E_Country.KOREA:
                //台灣港澳舊版選單
                dropdownObj.value = 0;
                dropdownObj.interactable = true;
                break;
            case E_Country.TRADITIONAL_CHINESE:
            default:  //國際引入預設
                dropdownObj.value = 0;
                dropdownObj.interactable = true;
                break;
        }

        //3. 選單選項不能切換時,連帶小三角型按鈕也隱藏
        Transform ArrowObj = dropdownObj.transform.Find("Arrow");

        // The arrow is looked up by the child name "Arrow" after interactable has its final value,
        // so its visibility always matches whether the list can be changed.
        if (ArrowObj != null)
        {
            ArrowObj.gameObject.SetActive(dropdownObj.interactable);
        }
        else
        {
            // A missing arrow is only logged. The dropdown keeps the options and selection already
            // set.
            Debuger.LogError("下拉式選單下未發現ARROW 物件");
        }

    }

    /// <summary>
    /// 登入畫面註冊下拉選單顯示國別
    /// </summary>
    public static List<CountryCode> Register_GetCountryCodeList(E_Country countryIn)
    {
        // A new list is built on every call, so callers can change the result without affecting
        // later calls.
        List<CountryCode> countryCodeList = new List<CountryCode>();

        // Languages with one region get a single code, which leaves the dropdown with one option.
        // KOREA, TRADITIONAL_CHINESE and unlisted values get five codes in the order TW, MO, MY,
        // SG, HK, and that order sets the option indices.
        switch (countryIn)
        {
            case E_Country.JAPAN:
                countryCodeList.Add(CountryCode.JP);
                break;
            case E_Country.ENGLISH:
                countryCodeList.Add(CountryCode.US);
                break;
            case E_Country.SIMPLIFIED_CHINESE:
                countryCodeList.Add(CountryCode.CN);
                break;
            case E_Country.INDONESIA:
                countryCodeList.Add(CountryCode.ID);
                break;
            case E_Country.KOREA:  //台灣港澳遊戲沿用舊版
            case E_Country.TRADITIONAL_CHINESE:
            default:
                countryCodeList.Add(CountryCode.TW);
                countryCodeList.Add(CountryCode.MO);
                countryCodeList.Add(CountryCode.MY);
                countryCodeList.Add(CountryCode.SG);
                countryCodeList.Add(CountryCode.HK);
                break;
        }

        return countryCodeList;
    }

    /// <summary>
    /// 下拉式選單更改找其他文本顯示國家
    /// </summary>
    public static void Register_Set_DropdownData(Dropdown dropdownObj, List<CountryCode> dropData)
    {
        // Old options are cleared first, so repeated calls replace the list rather than add to it.
        dropdownObj.ClearOptions();

        List<string> DropTxtList = new List<string>();

        // The options follow the order of dropData. A code whose string value does not parse as an
        // int is skipped without a message. For example, if the second of five codes fails to
        // parse, the dropdown gets four options and index 1 then shows the third code's text.
        for (int i = 0; i < dropData.Count; i++)
        {
            int txtTableEnum = 0;
            //1. 取得國別對應的字串表 Id

            //2. 判斷轉型成功
            if (int.TryParse(CommonFunc.GetStringValue(dropData[i]), out txtTableEnum))
            {
                //3. 設定顯示字串
                DropTxtList.Add(StringTable_AMFConfig.instance.GetString(txtTableEnum));
            }
        }

        // An empty or fully unparsable dropData leaves the dropdown with no options.
        dropdownObj.AddOptions(DropTxtList);
    }

    /// <summary>
    ///  多國登入畫面同意規則切換手機Email方式
    /// </summary>
    /// <param name="phoneCheck">手機按鈕</param>
    /// <param name="mailCheck">郵件按鈕</param>
    /// <param name="phoneLink">手機節點</param>
    /// <param name="mailLink">郵件節點</param>
    public static void Register_SwitchAgreeRuleCheck(GameObject phoneCheck, GameObject mailCheck, GameObject phoneLink, GameObject mailLink)
    {
        // The phone and mail check boxes and their links are treated as one group. All four are
        // hidden for INDONESIA, JAPAN and ENGLISH, and all four are shown otherwise.
        switch (mGamesetting.e_Language)
        {
            case E_Country.INDONESIA:
            case E_Country.JAPAN:
            case E_Country.ENGLISH:
                phoneCheck.SetActive(false);
                mailCheck.SetActive(false);
                phoneLink.SetActive(false);
                mailLink.SetActive(false);
                break;
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            default:
                phoneCheck.SetActive(true);
                mailCheck.SetActive(true);
                phoneLink.SetActive(true);
                mailLink.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 多國登入畫面切換手機註冊F免除驗證
    /// </summary>
    /// <returns>回傳註冊流程手機註冊0/郵件註冊1</returns>
    public static byte Register_Phone_Email_Switch()
    {
        // INDONESIA and ENGLISH return 1, the email flow. Every other language, including unlisted
        // ones, returns 0, the phone flow.
        switch (mGamesetting.e_Language)
        {
            case E_Country.INDONESIA:
            case E_Country.ENGLISH:
                return 1;
            case E_Country.JAPAN:
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            default:
                return 0;
        }
    }

    /// <summary>
    /// 註冊介面是否新增跳過簡訊提示
    /// </summary>
    public static bool Register_IOS_Tip_Switch()
    {
        // Only JAPAN gets true, so the skip-SMS tip is added for that one language.
        switch (mGamesetting.e_Language)
        {
            case E_Country.JAPAN:
                return true;
            case E_Country.INDONESIA:
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            case E_Country.ENGLISH:
            default:
                return false;
        }
    }

    /// <summary>
    /// 多國介面紹飽暖被選卡片介面隨機取名顯示名字選擇
    /// </summary>
    public static byte CreatePlayerUI_RandomName()
    {
        // ENGLISH returns 1 and every other language returns 0. Callers use this byte to choose
        // which random-name set to show.
        switch (mGamesetting.e_Language)
        {
            case E_Country.ENGLISH:
                return 1;
            case E_Country.JAPAN:
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            case E_Country.INDONESIA:
            default:
                return 0;
        }
    }

    /// <summary>
    /// 多國介面如果創建遊戲角色取名字隨機序號開關
    /// </summary>
    /// <param name="randomNameButton">要變更的按鈕物件</param>
    public static void CreatePlayerUI_RandomNameSwitch(GameObject randomNameButton)
    {
        // ENGLISH has no case of its own and falls to default, so the random-name button is hidden
        // only for JAPAN.
        switch (mGamesetting.e_Language)
        {
            case E_Country.JAPAN:
                randomNameButton.SetActive(false);
                break;
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            case E_Country.INDONESIA:
            default:
                randomNameButton.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 多國登入選擇角色介面切換創建角色數量上限
    /// </summary>
    public static int SelectPlayerUI_CreateCharacterMaxCount()
    {
        // INDONESIA allows 2 characters. Every other language, including unlisted values, allows
        // 10.
        switch (mGamesetting.e_Language)
        {
            case E_Country.INDONESIA:
                return 2;
            case E_Country.JAPAN:
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            case E_Country.ENGLISH:
            default:
                return 10;
        }
    }
    //進入遊戲介面---------------------------------------------
    /// <summary>
    /// 聊天視窗是否能使用貼圖功能
    /// </summary>
    public static bool ChatWindow_StickerSwitch()
    {
        // Every listed language returns true, and unlisted values reach the return after the
        // switch, which is also true, so stickers are enabled on every path.
        switch (mGamesetting.e_Language)
        {
            case E_Country.INDONESIA:
            case E_Country.JAPAN:
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            case E_Country.ENGLISH:
                return true;
            default:
                break;
        }

        //預設開關為true
        return true;
    }
    //MainStageUI-------------------------------
    /// <summary>
    /// 更換遊戲內臉書登入位置多國
    /// </summary>
    public static bool MainStageUI_RegisterBtnChageFBbtn()
    {
        //不分客戶端直接先寫登入站資料
        switch (UtilityConfig.GetGameSetting().e_Language)
        {
            // INDONESIA is the only value that returns true here.
            case E_Country.INDONESIA:
                //多國需求印尼 不開放打開登入phone退出遊戲選項
                return true;
            case E_Country.JAPAN:
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            case E_Country.ENGLISH:
            default:
                return false;
        }
    }


    //FriendListUI---------------------------------
    /// <summary>
    /// FriendListUI.Close() 時 False = CloseSmsBtn().
    /// </summary>
    /// <returns> bool </returns>
    public static bool InviteFriendUI_CheckCloseSmsBtn()
    {
        //不分客戶端直接先寫登入站資料
        switch (mGamesetting.e_Language)
        {
            // INDONESIA is the only value that returns true. The summary above ties the false
            // result to CloseSmsBtn in FriendListUI.Close.
            case E_Country.INDONESIA:
                return true;
            case E_Country.JAPAN:
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            case E_Country.ENGLISH:
            default:
                return false;
        }
    }

    //---------------------------------------------
    /// <summary>
    /// 檢查用系統語言
    /// </summary>
    /// <returns>True=使用手機系統語言判斷 false = 手機不判斷</returns>
    public static bool Language_CheckUseSystemLanguage()
    {
        // TRADITIONAL_CHINESE is the only language that reads the phone's system language. All
        // others return false.
        switch (UtilityConfig.GetGameSetting().e_Language)
        {
            case E_Country.TRADITIONAL_CHINESE:
                //讀取系統語言
                return true;
            case E_Country.INDONESIA:
            case E_Country.JAPAN:
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.ENGLISH:
            default:
                return false;
        }
    }

    /// <summary>
    /// 檢查是否能改別遊戲語言
    /// </summary>
    /// <returns>true = 可以 false = 不能</returns>
    public static bool Language_CheckHaveLanguageChange()
    {

        // As with the system-language check, only TRADITIONAL_CHINESE allows the language to be
        // changed in game. The default branch also covers any value added to E_Country later.
        switch (UtilityConfig.GetGameSetting().e_Language)
        {
            case E_Country.TRADITIONAL_CHINESE:
                //台灣港澳地區直接能重新轉換遊戲語言
                return true;
            case E_Country.INDONESIA:
            case E_Country.JAPAN:
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.ENGLISH:
            default:
                //這支語料只有台灣港澳地區才有用 直接不處理
                return false;
        }
    }
}
