/*
 * Drives a language switcher. A button opens a page of five icons, and picking an icon sets the
 * current language, reloads the string table, moves the highlight, copies the icon's label onto
 * the button and unloads the language asset bundles. Start finds the child objects by name, wires
 * the clicks and applies the stored language; it hides the whole object when MultiCountry_UIConfig
 * reports that there is no language change. A coroutine then rebuilds the button's horizontal
 * layout at the end of the frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 在首页和设置页面绑定切换语言的类
/// </summary>
public class SelectLanguageUI : MonoBehaviour
{
    public List<Texture> Flag_Img;

    private GameObject m_SelectLanguage_Main;

    private GameObject m_SelectLanguage_BackGround;
    private GameObject m_SelectLanguage_Button;
    private Text m_SelectLanguage_Button_Lab;

    private GameObject m_SelectLanguage_Page;
    private GameObject m_SelectLanguage_IconStart;
    private GameObject m_SelectLanguage_IconPrefab;
    private GameObject m_SelectLanguage_SelectLight;

    private GameObject m_SelectLanguage_CancelButton;

    /// <summary>
    /// Set to true when the user clicks an icon; nothing in this class sets it back to false.
    /// </summary>
    public static bool ForceUpdateItemData = false;

    private HorizontalLayoutGroup testhor;
    // Use this for initialization
    void Start()
    {
        //如果只有三种语言就不用显示这个切换按钮
        if (!MultiCountry_UIConfig.Language_CheckHaveLanguageChange())
        {
            gameObject.SetActive(false);
            return;
        }
        m_SelectLanguage_Main = gameObject;

        m_SelectLanguage_Button = m_SelectLanguage_Main.transform.Find("SlelectButton").gameObject;
        testhor = m_SelectLanguage_Button.GetComponent<HorizontalLayoutGroup>();
        m_SelectLanguage_Button_Lab = m_SelectLanguage_Button.transform.Find("Text").GetComponent<Text>();

        m_SelectLanguage_Page = m_SelectLanguage_Main.transform.Find("SelectLanguagePage").gameObject;
        m_SelectLanguage_SelectLight = m_SelectLanguage_Page.transform.Find("LightObj").gameObject;


        m_SelectLanguage_BackGround = m_SelectLanguage_Page.transform.Find("Bak").gameObject;

        m_SelectLanguage_IconStart = m_SelectLanguage_Page.transform.Find("SelectObjStart").gameObject;

        m_SelectLanguage_CancelButton = m_SelectLanguage_Page.transform.Find("Button_Cancel").gameObject;

        EventTriggerListener.Get(m_SelectLanguage_Button).onClick = (go) =>
        {
            OpenLanguageUI();
        };
        EventTriggerListener.Get(m_SelectLanguage_CancelButton).onClick = (go) =>
        {
            CloseLanguageUI();
        };
        EventTriggerListener.Get(m_SelectLanguage_BackGround).onClick = (go) =>
        {
            CloseLanguageUI();
        };

        // Children 0 to 4 of SelectObjStart are TW, EN, JA, CN and IN, the same order
        // GetLanguagePos returns. Each click passes autoTouch false, so ForceUpdateItemData is
        // raised.
        EventTriggerListener.Get(m_SelectLanguage_IconStart.transform.GetChild(0).gameObject).onClick = (go) =>
        {
            ChangeLanguage(E_Language.TRADITIONAL_CHINESE,false);
        };
        EventTriggerListener.Get(m_SelectLanguage_IconStart.transform.GetChild(1).gameObject).onClick = (go) =>
        {
            ChangeLanguage(E_Language.ENGLISH,false);
        };
        EventTriggerListener.Get(m_SelectLanguage_IconStart.transform.GetChild(2).gameObject).onClick = (go) =>
        {
            ChangeLanguage(E_Language.JAPAN,false);
        };
        EventTriggerListener.Get(m_SelectLanguage_IconStart.transform.GetChild(3).gameObject).onClick = (go) =>
        {
            ChangeLanguage(E_Language.SIMPLIFIED_CHINESE,false);
        };

        EventTriggerListener.Get(m_SelectLanguage_IconStart.transform.GetChild(4).gameObject).onClick = (go) =>
        {
            ChangeLanguage(E_Language.INDONESIA, false);
        };

        // Uses the default autoTouch, so applying the stored language at startup does not raise
        // ForceUpdateItemData.
        ChangeLanguage(UtilityConfig.NOW_LANGUAGE);

        int index = GetLanguagePos(UtilityConfig.NOW_LANGUAGE);

        SelectLightPosSet(index);

        SetBtnText(index);

        StartCoroutine(Refresh());
    }

    // Update is called once per frame
    void Update()
    {

    }

    //TW->0 EN->1 JA->2 CN->3 IN->4
    private void ChangeLanguage(E_Language lang,bool autoTouch=true)
    {
        //如果是通过代码切换的就要强制跟新Item的内容
        if (!autoTouch)
        {
            ForceUpdateItemData = true;
        }
        // The language is stored before the string table is reset, and the table is reset by the
        // language's integer value.
        UtilityConfig.NOW_LANGUAGE = lang;
        StringTable_AMFConfig.instance.ReSetStringTable_And_SetSceneStringApply((int)UtilityConfig.NOW_LANGUAGE);
        //选中图片处理
        int index = GetLanguagePos(lang);
        SelectLightPosSet(index);
        //文字处理
        SetBtnText(index);

        ResourceCenter.instance.UnloadAllAssetBundleInLanguage();

        // The coroutine is hosted on GameMain, so the layout refresh does not depend on this
        // object staying active.
        GameMain.instance.StartCoroutine(Refresh());
    }

    private void SetBtnText(int langIndex)
    {
        // Copies the label of the icon at langIndex, so the button shows the same text as the
        // chosen icon. The index must be below the number of icons.
        m_SelectLanguage_Button_Lab.text = m_SelectLanguage_IconStart.transform.GetChild(langIndex).Find("Text").GetComponent<Text>().text;
    }

    /// <summary>
    /// Maps a language to its icon child index. KOREA and any unlisted value fall back to 0, the TW
    /// icon.
    /// </summary>
    private int GetLanguagePos(E_Language lang)
    {
        switch (lang)
        {
            case E_Language.TRADITIONAL_CHINESE:
                return 0;
            case E_Language.SIMPLIFIED_CHINESE:
                return 3;
            case E_Language.ENGLISH:
                return 1;
            case E_Language.JAPAN:
                return 2;
            case E_Language.KOREA:
                return 0;
            case E_Language.INDONESIA:
                return 4;
            default:
                return 0;
        }
    }

    private void OpenLanguageUI()
    {
        m_SelectLanguage_Page.SetActive(true);
    }

    private void CloseLanguageUI()
    {
        m_SelectLanguage_Page.SetActive(false);
    }


    /// <summary>
    /// Places the highlight on a two-column grid. x is -200 for an even index and 200 for an odd
    /// one; y starts at 130 and drops 80 per row, and index / 2 is integer division. For example,
    /// index 3 gives (200, 50) and index 4 gives (-200, -30).
    /// </summary>
    private void SelectLightPosSet(int index)
    {
        // Null until Start assigns it, and in that case nothing moves.
        if (m_SelectLanguage_SelectLight != null)
        {
            Vector2 start = new Vector2(0f, 130f);//首位起始點
            int posX = (int)(Mathf.Floor(index / 2) * -80f + start.y);//一行接兩個    
            int posY = index % 2 == 0 ? -200 : 200;
            m_SelectLanguage_SelectLight.transform.localPosition = new Vector3(posY, posX, 0);

        }
    }

    /// <summary>
    /// Waits until the end of the frame so the new button text is in place, then recalculates and
    /// applies the button's horizontal layout.
    /// </summary>
    IEnumerator Refresh()
    {
        yield return new WaitForEndOfFrame();
        testhor.CalculateLayoutInputHorizontal();
        testhor.SetLayoutHorizontal();
    }
}
