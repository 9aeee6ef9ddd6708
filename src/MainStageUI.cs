using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using SimpleJSON;
using System;
using P31RestKit;
using System.Linq;
using UI.DailyReward;

public partial class MainStageUI : UIBase
{
    /// <summary>
    /// LobbyUI為底下遊戲清單按鈕群
    /// </summary>
    GameObject m_LobbyUI = null;
    /// <summary>
    /// 紀錄結點
    /// </summary>
    GameObject m_GameInfoUI = null;
    /// <summary>
    /// 遊戲清單結點
    /// </summary>
    GameObject m_GameListPanel = null;
    GameObject m_ALLGameGridPanel = null;
    /// <summary>
    /// 遊戲清單
    /// </summary>
    GameObject m_GameListGrid = null;
    GameObject m_HideGroup = null;

    /// <summary>
    /// 右邊那個會動的看奇怪的按鈕結點
    /// </summary>
    GameObject m_RightBarUI = null;
    #region ProgressBar
    private Text m_Name;
    private Text m_Level;
    private Text m_VIP;
    private Text m_Money;
    private Text m_LuckyMoney;
	private Text m_RateText;
    private Text m_LevelText;
    private Outline m_LevelText_OutLine;
    private Material m_PlayerInfoMaterial;

    private List<UnityEngine.UI.Text> m_JpNum = new List<UnityEngine.UI.Text>() { };
    /// <summary>
    /// 左選單按鈕列表
    /// </summary>
    private List<LeftBarTagObj> m_LeftBarTagBtnS;

    private GameObject m_PlayerInfoBord;
    private GameObject m_Head;
    private GameObject m_HeadHover;
    private Image m_ExpBar;

    private GameObject m_Deposit;
    private AutoFlashController m_Deposit_FlashController;

    private GameObject m_SystemSetting;

    public GameObject m_DebugUIBtn;

    private GameObject m_ItemBox;

    private GameObject m_LobbyReturn;
    private GameObject m_LobbyDirectlyReturn;
    private GameObject m_FullScreen;
    private GameObject m_FullScreen_Icon_Original;
    private GameObject m_FullScreen_Icon_OriginalBG;
    private GameObject m_FullScreen_Icon_Full;
    private GameObject m_FullScreen_Icon_FullBG;
    private GameObject m_TrailAccountMoneyBG;
    private GameObject m_RegisterNow;
    private GameObject m_Certification;

    private ImageSpriteTempSet m_GameInfoBG;
    private GameObject m_GameInfoUI_BG_BAR;

    #region 主線選單項目內容
    private GameObject m_Bank;
    private GameObject m_RankList;
    public GameObject m_RankActivity;
    private GameObject m_SendGift;
    private GameObject m_Guide;
    private GameObject m_Announcement;
    private GameObject m_DailyReward;
    private GameObject m_InviteFriend;

    private GameObject m_ActiveAdsBtn;
    private GameObject m_DailyTaskBtn;
    private GameObject m_ChatUIBtn;
    #endregion

    private GameObject m_LeftTagSParent;

    private GameObject m_LotteryBtn;

    #region 主線選單開關結點
    private DG.Tweening.Tween m_RightBar_OpenCloseTween;

    private GameObject m_RightBar_OpenCloseBtnParent;
    private GameObject m_RightBar_OpenBtn;
    private GameObject m_RightBar_CloseBtn;


    private GameObject m_RightBar_Right_TouchItemS;
    private GameObject m_RightBar_LotterItem;
    #endregion

    #region 推播提醒
    private GameObject m_NoteSendGift;
    private GameObject m_NoteMoney;
    private GameObject m_NoteDailyReward;
    private Text m_NoteDailyRewardtxt;
    private GameObject m_NoteDeposit;
    private GameObject m_NoteItem;
    private GameObject m_NoteAnnouncement;
    private GameObject m_NoteBank;
    private GameObject m_NoteRank;
    #endregion

    public GameObject Coinpool = null;
    #endregion
    private GameObject headNotifyObj;
    public Button GameInfoUIBtn;
    public Button HideTopBackBtn;
    private Button m_MoneyButton;

    public AlphaMaskUI m_AlphaMaskUI = null;
    public MainstageItemControl m_MainstageItemControl = null;

    public bool m_DirectReturnLobby = false;
    public bool backFromOfflineAuto;
    private int m_NowSelectGameList;
    private string m_CertificationString = StringTable_AMFConfig.instance.GetString(1405001);

    private static MainStageInterface mGameInterface = null;
    #region Action
    public static MainStageInterface GameInterface
    {
        get
        {
            return mGameInterface;
        }
        set
        {
            mGameInterface = value;
        }
    }

    public GameObject DailyRewardBtn
    {
        get
        {
            return m_DailyReward;
        }
    }

    public GameObject getChatBtnObj
    {
        get
        {
            return m_ChatUIBtn;
        }
    }

    #endregion
    /// <summary>
    /// MainUI
    /// </summary>
    public MainStageUI():base(Layer.Fifth)
	{
       
        
	}

    private LeaveMGDH LeaveSeat = new LeaveMGDH();

    /// <summary>
    /// Game Lobby View init
    /// </summary>
    public override void init()
	{
        #region Get GameObj
        m_LobbyUI = UIGameObject.transform.Find("LobbyUI").gameObject;
        m_GameInfoUI = UIGameObject.transform.Find("GameInfoUI").gameObject;
        Coinpool = UIGameObject.transform.Find("Coinpool").gameObject;
        m_DebugUIBtn = UIGameObject.transform.Find("DebugUI").gameObject;
        m_MainstageItemControl = m_GameInfoUI.GetComponent<MainstageItemControl>();
        m_HideGroup = UIGameObject.transform.Find("HideTopGroup").gameObject;

        m_RightBarUI = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "RightFunctionBarUI");
        if (isNewUIUX)
        {
            m_GameInfoUI_BG_BAR = GameObjectUtil.FindChildGameObjectByName(GameObjectUtil.FindChildGameObjectByName(m_GameInfoUI, "BG"), "line");
        }

        m_VIP = GameObjectUtil.FindChildGameObjectByName(GameObjectUtil.FindChildGameObjectByName(m_GameInfoUI, "VIP"), "Text").GetComponent<Text>();
        m_MoneyButton = m_GameInfoUI.transform.Find("Money").GetComponent<Button>();
        m_Money = m_GameInfoUI.transform.Find("Money/txt").GetComponent<Text>();
        m_TrailAccountMoneyBG = m_GameInfoUI.transform.Find("Money/TrailAccountBG").gameObject;
        m_PlayerInfoBord = GameObjectUtil.FindChildGameObjectByName(m_GameInfoUI, "PlayerInfoBord");
        if (isNewUIUX && m_PlayerInfoBord != null)
        {
            UnityEngine.Material tmp = m_PlayerInfoBord.GetComponent<Image>().material;
            if (tmp != null)
            {
                m_PlayerInfoMaterial = tmp;
            }
        }
        m_Head = GameObjectUtil.FindChildGameObjectByName(m_GameInfoUI, "Head").gameObject;
        if (isNewUIUX)
        {
            m_ExpBar = GameObjectUtil.FindChildGameObjectByName(m_GameInfoUI, "ExpBar").GetComponent<Image>();
        }
        headNotifyObj = GameObjectUtil.FindChildGameObjectByName(m_Head, "Notify").gameObject;
        m_SystemSetting = m_GameInfoUI.transform.Find("SystemSetting").gameObject;
        m_LobbyReturn = m_GameInfoUI.transform.Find("LobbyReturn").gameObject;
        m_LobbyDirectlyReturn = m_GameInfoUI.transform.Find("LobbyDirectlyReturn").gameObject;
        if (!isNewUIUX)
        {
            m_LobbyDirectlyReturn.SetActive(true);
        }

        m_DailyReward = m_GameInfoUI.transform.Find("DailyReward").gameObject;
        m_RegisterNow = m_GameInfoUI.transform.Find("RegisterNow").gameObject;
        m_Certification = m_GameInfoUI.transform.Find("Certification").gameObject;

        m_RankActivity = m_GameInfoUI.transform.Find("RankActivity").gameObject;


        m_RateText = GameObjectUtil.FindChildGameObjectByName(m_GameInfoUI, "Text_Rate").gameObject.GetComponent<Text>();
        m_LevelText = GameObjectUtil.FindChildGameObjectByName(m_GameInfoUI, "Text_Level").gameObject.GetComponent<Text>();
        if (isNewUIUX)
        {
            m_LevelText_OutLine = GameObjectUtil.FindChildGameObjectByName(m_GameInfoUI, "Text_Level").GetComponent<Outline>();
        }

        if (isNewUIUX)
        {
            m_GameInfoBG = GameObjectUtil.FindChildGameObjectByName(m_GameInfoUI, "BG").GetComponent<ImageSpriteTempSet>();
        }

        #region 主選單按鈕
        if (isNewUIUX)
        {
            m_RightBar_OpenCloseBtnParent = GameObjectUtil.FindChildGameObjectByName(m_RightBarUI, "OpenCloseBtn");
            m_RightBar_CloseBtn = GameObjectUtil.FindChildGameObjectByName(m_RightBar_OpenCloseBtnParent, "Close");
            m_RightBar_OpenBtn = GameObjectUtil.FindChildGameObjectByName(m_RightBar_OpenCloseBtnParent, "Open");

            m_RightBar_Right_TouchItemS = GameObjectUtil.FindChildGameObjectByName(m_RightBarUI, "Right_TouchItemS");
            m_RightBar_LotterItem = GameObjectUtil.FindChildGameObjectByName(m_RightBar_Right_TouchItemS, "LotteryBtn");

            EventTriggerListener.Get(m_RightBar_OpenBtn).onClick += (GameObject a) =>
            {
                RightBar_OpenCloseSwi(true);
                m_IsTapRightBar = true;
            };
            ButtonEffectSoundListener.SetButtonSound(m_RightBar_OpenBtn, EffectSound.UI_Page, EffectSound.UI_Choose);

            EventTriggerListener.Get(m_RightBar_CloseBtn).onClick += (GameObject a) =>
            {
                RightBar_OpenCloseSwi(false);
                m_IsTapRightBar = true;
            };
            ButtonEffectSoundListener.SetButtonSound(m_RightBar_CloseBtn, EffectSound.UI_Page, EffectSound.UI_Choose);

            RightBar_OpenCloseSwi(false);

            for (int i = 0; i < m_RightBar_Right_TouchItemS.transform.childCount; i++)
            {
                int savenum = i;
                EventTriggerListener.Get(m_RightBar_Right_TouchItemS.transform.GetChild(savenum).gameObject).onClick += (GameObject a) =>
                {
                    RightBar_ItemOnClick(savenum);
                };
                ButtonEffectSoundListener.SetButtonSound(m_RightBar_Right_TouchItemS.transform.GetChild(savenum).gameObject, EffectSound.UI_Page, EffectSound.UI_Choose);
            }

            RightBar_OpenCloseAllUI(false);
        }
        
        #endregion

        GameInfoUIBtn = m_HideGroup.transform.Find("Hide&Open").gameObject.GetComponent<Button>();
        HideTopBackBtn = m_HideGroup.transform.Find("Back").gameObject.GetComponent<Button>();


        m_Deposit = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "Deposit").gameObject;
        m_Deposit_FlashController = m_Deposit.GetComponent<AutoFlashController>();
        m_ItemBox = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "ItemBox").gameObject;

        m_GameListPanel = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "GameListPanel");
        m_ALLGameGridPanel = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "AllGridPanel");
        m_GameListGrid = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "Grid").gameObject;

        #region 主線選單項目
        m_Bank = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "Bank").gameObject;
        m_RankList = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "RankList").gameObject;
        m_SendGift = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "SendGift").gameObject;
        m_Guide = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "Guide").gameObject;
        m_Announcement = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "Announcement").gameObject;
        m_InviteFriend = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "InviteFriend").gameObject;
        if (isNewUIUX)
        {
            m_DailyTaskBtn = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "DailyTask").gameObject;
            m_ChatUIBtn = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "ChatButton").gameObject;

            m_LotteryBtn = GameObjectUtil.FindChildGameObjectByName(m_LobbyUI, "LotteryBtn_Bottom").gameObject;
            m_LeftTagSParent = GameObjectUtil.FindChildGameObjectByName(m_LobbyUI, "Left_TouchTagS");

            if (m_LeftTagSParent != null)
            {
                m_LeftBarTagBtnS = new List<LeftBarTagObj>();
                for (int i = 0; i < m_LeftTagSParent.transform.childCount; i++)
                {
                    LeftBarTagObj addnew = new LeftBarTagObj();
                    addnew.MainObj = m_LeftTagSParent.transform.GetChild(i).gameObject;
                    addnew.SetBtnObj();
                    int savenum = i;
                    EventTriggerListener.Get(addnew.MainObj).onClick += (GameObject a) =>
                    {
                        ClickLeftTagBtn(savenum);
                    };
                    ButtonEffectSoundListener.SetButtonSound(addnew.MainObj, EffectSound.UI_Page, EffectSound.UI_Choose);
                    m_LeftBarTagBtnS.Add(addnew);
                }
            }

            EventTriggerListener.Get(m_LotteryBtn).onClick += (GameObject a) =>
            {
                OpenLotteryUI(m_LotteryBtn);
            };
            ButtonEffectSoundListener.SetButtonSound(m_LotteryBtn, EffectSound.UI_Page, EffectSound.UI_Choose);

            
        }
        #endregion
        #region 活動UI
        if (!isNewUIUX)
        {
            m_ActiveAdsBtn = m_LobbyUI.transform.Find("ActiveAdsBtn").gameObject;
        }
        else {
            m_ActiveAdsBtn = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "ActiveAdsBtn2").gameObject;
        }
        #endregion
        #region 推播提醒
        m_NoteSendGift = m_SendGift.transform.Find("Notify").gameObject;
        m_NoteAnnouncement = m_Announcement.transform.Find("Notify").gameObject;
        m_NoteBank = m_Bank.transform.Find("Notify").gameObject;
        m_NoteMoney = m_MoneyButton.transform.Find("Notify").gameObject;
        m_NoteDailyReward = m_DailyReward.transform.Find("Notify").gameObject;
        m_NoteDailyRewardtxt = m_NoteDailyReward.transform.Find("Text").GetComponent<Text>();
        m_NoteDeposit = m_Deposit.transform.Find("Notify").gameObject;
        m_NoteItem = m_ItemBox.transform.Find("Notify").gameObject;
        m_NoteRank = m_RankActivity.transform.Find("Notify").gameObject;
        #endregion
       
        if (User.instance.userData.IsFreePlayer())
        {
            m_MoneyButton.onClick.AddListener(() =>
           {
               m_MoneyButton.interactable = false;
               UIManager.instance.AsyShowUI<GuideUI>((UIBase a) =>
               {
                   StringTools.StringTableConver(UIManager.instance.GetUI<GuideUI>().UIGameObject);
                   UIManager.instance.GetUI<GuideUI>().ChangeTag(0);
                   m_NoteMoney.SetActive(false);
                   m_MoneyButton.interactable = true;

                   m_MoneyButton.onClick.RemoveAllListeners();
                   m_MoneyButton.onClick.AddListener(() =>
                   {
                       UIManager.instance.AsyShowUI<DepositUI>();
                   });
               });
           });

            m_NoteMoney.SetActive(true);

            m_Deposit_FlashController.StartFlash();

            ReqRechargeInfo();
        }
        else
        {
            m_MoneyButton.onClick.RemoveAllListeners();
            m_MoneyButton.onClick.AddListener(() =>
            {
                UIManager.instance.AsyShowUI<DepositUI>();
            });
        }
        #endregion
        #region Set Button event
        //UI Help Method:Use GameObjectUtil to find nested gameobject
        //      UIGameObject <=>TheTopGameObjectName
        //      "DebugUI"   <=>nested gameobjectName
        EventTriggerListener.Get(m_DebugUIBtn).onClick += OpenDebugCommandUI;
        ButtonEffectSoundListener.SetButtonSound(m_DebugUIBtn, EffectSound.UI_Page, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_LobbyDirectlyReturn).onClick += BackLobby;
        ButtonEffectSoundListener.SetButtonSound(m_LobbyDirectlyReturn, EffectSound.UI_Page, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_Head).onClick += OpenPlayerInfoUI;
        ButtonEffectSoundListener.SetButtonSound(m_Head, EffectSound.UI_Page, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_RegisterNow).onClick += OpenRegisterUI_Check;
        ButtonEffectSoundListener.SetButtonSound(m_RegisterNow, EffectSound.UI_Page, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_Certification).onClick += OpenRegisterUI_Check;
        ButtonEffectSoundListener.SetButtonSound(m_Certification, EffectSound.UI_Page, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_Deposit).onClick += OpenDepositUI;
        ButtonEffectSoundListener.SetButtonSound(m_Deposit, EffectSound.UI_Page, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_SystemSetting).onClick += OpenSystemSettingUI;
        ButtonEffectSoundListener.SetButtonSound(m_SystemSetting, EffectSound.UI_Page, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_ItemBox).onClick += OpenItemBoxUI;
        ButtonEffectSoundListener.SetButtonSound(m_ItemBox, EffectSound.UI_Page, EffectSound.UI_Choose);


        EventTriggerListener.Get(m_LobbyReturn).onClick += BackLastStep;
        ButtonEffectSoundListener.SetButtonSound(m_LobbyReturn, EffectSound.UI_Page, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_ActiveAdsBtn).onClick += OpenActiveAdsUI;
        ButtonEffectSoundListener.SetButtonSound(m_ActiveAdsBtn, EffectSound.UI_Page, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_Bank).onClick += OpenBankUI;
        ButtonEffectSoundListener.SetButtonSound(m_Bank, EffectSound.UI_Page, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_SendGift).onClick += OpenSendGiftUI;
        ButtonEffectSoundListener.SetButtonSound(m_SendGift, EffectSound.UI_Page, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_RankList).onClick += OpenRankListUI;
        ButtonEffectSoundListener.SetButtonSound(m_RankList, EffectSound.UI_Page, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_RankActivity).onClick += OpenActivityRankListUI;
        ButtonEffectSoundListener.SetButtonSound(m_RankActivity, EffectSound.UI_Page, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_Announcement).onClick += OpenAnnouncementUI;
        ButtonEffectSoundListener.SetButtonSound(m_Announcement, EffectSound.UI_Page, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_Guide).onClick += OpenGuideUI;
        ButtonEffectSoundListener.SetButtonSound(m_Guide, EffectSound.UI_Page, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_DailyReward).onClick += OpenDailyRewardUI;
        ButtonEffectSoundListener.SetButtonSound(m_DailyReward, EffectSound.UI_Page, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_InviteFriend).onClick += OpenInviteFriendUI;
        ButtonEffectSoundListener.SetButtonSound(m_InviteFriend, EffectSound.UI_Page, EffectSound.UI_Choose);
        if (isNewUIUX)
        {
            ButtonEffectSoundListener.SetButtonSound(m_ChatUIBtn, EffectSound.UI_Page, EffectSound.UI_Choose);
        }
        GameInfoUIBtn.onClick.AddListener(GameInfoUIBtnClick);
        GameInfoUIBtn.gameObject.SetActive(false);
        HideTopBackBtn.onClick.AddListener(() => { BackLastStep(null); });

        ReqRechargeInfo();
        SendAnnouncementRequest();
        #endregion
        InitRedPoint();
        AddEventListener();
        initUserData();
        GameListUIInit();
        set_FullScreen_Icon();
        SetCharacterCardShowData(User.instance.userData.Card);

        SetLotteryBtnPlaying(false);
        User.instance.userData.LotteryCount = User.instance.userData.LotteryCount;

        HotKeyManager.Escmanger.Clear();
        HotKeyManager.MainHotKey[HotKeyManager.HotKey.KeyC] = () => {
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Pick, false, 0, 0.8f);
            if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyC)
            {
                UIManager.instance.GetUI<PlayerInfoUI>().hideUI();
            }
            else
            {
                OpenPlayerInfoUI(null);
                AudioManager.instance.EffectSound_Play(EffectSound.UI_Pick, false, 0, 0.8f);
            }
        };
        HotKeyManager.MainHotKey[HotKeyManager.HotKey.KeyL] = () => {
            BackLobby(null);
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Pick, false, 0, 0.8f);
        };

        ReqGET_LOTTERY_PLAYER();
        ShowDailyReward();
    }
    /// <summary>
    /// 浏览器平台的判断区分://不推荐，已弃用
    /// 1默认是全屏打开状态，底下左上角显示代表暂时退出全屏的图标
    /// 当模式类型为A：
    /// 点击图标，回复到原本的窗口大小，即全屏状态关闭
    /// 
    /// 当模式类型为B：
    /// 点击图标，进入到弹出窗口的全屏状态
    /// 退出A类模式，windows+r，CMD运行，ctrl+alt+delete
    /// 退出B模式：f11，再回到浏览器的普通状态
    /// </summary>
    public void set_FullScreen_Icon() {
#if UNITY_WEBGL
        //WebGL浏览器平台支持全屏设置
        if (BrowserHelper.checkBrowserStatusOpenFullScreenMode())
        {
            //全屏图标隐藏不需要显示，按按钮ESC和F11，只会让页面全屏与还原，不会影响游戏画面
            if (m_FullScreen_Icon_Full.activeSelf)
            {
                m_FullScreen_Icon_Full.SetActive(false);
            }
            if (m_FullScreen_Icon_FullBG.activeSelf)
            {
                m_FullScreen_Icon_FullBG.SetActive(false);
            }
            if (m_FullScreen_Icon_Original.activeSelf)
            {
                m_FullScreen_Icon_Original.SetActive(false);
            }
            if (m_FullScreen_Icon_OriginalBG.activeSelf)
            {
                m_FullScreen_Icon_OriginalBG.SetActive(false);
            }
            //页面缩小后显示出全屏按钮图标
            if (!BrowserHelper.checkBrowserFullScreen())
            {
                if (m_FullScreen.activeSelf)
                {
                    m_FullScreen.SetActive(false);
                }
            }
            else
            {
                if (m_FullScreen.activeSelf == false)
                {
                    m_FullScreen.SetActive(true);
                }
                //如果是全屏，显示缩小图标
                if (User.instance.SystemEvent_FullScreen)
                {
                    //顯示全屏符號
                    if (!m_FullScreen_Icon_Original.activeSelf)
                    {
                        m_FullScreen_Icon_Original.SetActive(true);
                    }
                    if (m_FullScreen_Icon_OriginalBG.activeSelf)
                    {
                        m_FullScreen_Icon_OriginalBG.SetActive(false);
                    }
                    if (m_FullScreen_Icon_Full.activeSelf)
                    {
                        m_FullScreen_Icon_Full.SetActive(false);
                    }
                    if (m_FullScreen_Icon_FullBG.activeSelf)
                    {
                        m_FullScreen_Icon_FullBG.SetActive(false);
                    }

                }
                else
                {
                    //顯示變小符號
                    if (m_FullScreen_Icon_Original.activeSelf)
                    {
                        m_FullScreen_Icon_Original.SetActive(false);
                    }
                    if (!m_FullScreen_Icon_OriginalBG.activeSelf)
                    {
                        m_FullScreen_Icon_OriginalBG.SetActive(true);
                    }
                    if (!m_FullScreen_Icon_Full.activeSelf)
                    {
                        m_FullScreen_Icon_Full.SetActive(true);
                    }
                    if (m_FullScreen_Icon_FullBG.activeSelf)
                    {
                        m_FullScreen_Icon_FullBG.SetActive(false);
                    }

                }
            }


        }
        else
        {
            if (m_FullScreen_Icon_Full.activeSelf)
            {
                m_FullScreen_Icon_Full.SetActive(false);
            }
            if (m_FullScreen_Icon_FullBG.activeSelf)
            {
                m_FullScreen_Icon_FullBG.SetActive(false);
            }
            if (m_FullScreen_Icon_Original.activeSelf)
            {
                m_FullScreen_Icon_Original.SetActive(false);
            }
            if (m_FullScreen_Icon_OriginalBG.activeSelf)
            {
                m_FullScreen_Icon_OriginalBG.SetActive(false);
            }
            if (m_FullScreen.activeSelf == false)
            {
                m_FullScreen.SetActive(true);
            }
            //如果是普通 显示满屏的幕图标
            if (User.instance.SystemEvent_FullScreen)
            {
                if (!m_FullScreen_Icon_FullBG.activeSelf)
                {
                    m_FullScreen_Icon_FullBG.SetActive(true);
                }
                if (m_FullScreen_Icon_Full.activeSelf)
                {
                    m_FullScreen_Icon_Full.SetActive(false);
                }
                if (m_FullScreen_Icon_Original.activeSelf)
                {
                    m_FullScreen_Icon_Original.SetActive(false);
                }
                if (m_FullScreen_Icon_OriginalBG.activeSelf)
                {
                    m_FullScreen_Icon_OriginalBG.SetActive(false);
                }
            }   //如果是普通 显示缩小幕图标
            else
            {
                if (!m_FullScreen_Icon_Full.activeSelf)
                {
                    m_FullScreen_Icon_Full.SetActive(true);
                }
                if (m_FullScreen_Icon_FullBG.activeSelf)
                {
                    m_FullScreen_Icon_FullBG.SetActive(false);
                }
                if (m_FullScreen_Icon_Original.activeSelf)
                {
                    m_FullScreen_Icon_Original.SetActive(false);
                }
                if (m_FullScreen_Icon_OriginalBG.activeSelf)
                {
                    m_FullScreen_Icon_OriginalBG.SetActive(false);
                }
            }
        }
#endif
    }
    /// <summary>
    /// UI hide
    /// </summary>
    public override void hideUI()
    {
        base.hideUI();
        AccountInfoUIController.instance.SwitchAccountInfoUIActive(false);
    }

    private static ConcurrentQueue<GameEventArgs> m_MsgQ = new ConcurrentQueue<GameEventArgs>();
    /// <summary>
    /// Game fram handle
    /// </summary>
    /// <param name="dt"></param>
    public override void Update(float dt)
	{
        LeaveSeat.MessageDequeue();
		MessageQueueHandle();
		CheckOpenDebugCommandUI();
		if (Input.GetKeyDown(KeyCode.Return))
		{
			BackLastStep(null);
		}
        if (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt))
        {
            if (Input.GetKeyUp(KeyCode.Return))
            {
                User.instance.SystemEvent_FullScreen = !User.instance.SystemEvent_FullScreen;
                set_FullScreen_Icon();
            }
        }
    }
    /// <summary>
    /// 推給自己的訊息
    /// </summary>
    /// <param name="evt"></param>
    /// <returns></returns>
    public override bool HandleEvent(GameEventArgs evt)
	{   
        m_MsgQ.Enqueue(evt);
		return true;
	}

    private static string SqlText(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    private void InitRedPoint()
    {
        string accountId = User.instance.GetaccountID();
        List<NotifyInfo> listNotiInfo = SQLiteDynamic<NotifyInfo>.TExecuteQuery(string.Format("SELECT * FROM NotifyInfo WHERE UserID ='{0}' OR UserID ='{1}'", SqlText(User.instance.str_guid), SqlText(accountId)));
        foreach (NotifyInfo temp in listNotiInfo)
        {
            Notifytype type = (Notifytype)temp.Notifytype;
            SetNotifyByType(type, temp.pointnum);
        }
    }

    private void SendAnnouncementRequest()
    {
        string accountId = User.instance.GetaccountID();
        long time = (long)PlayerPrefs.GetFloat(accountId + "notifyservertime", 0);
        MessageHandler.instance.send(MessageTypeID.C_BULLETIN_GET_NEW_COUNT_REQUEST, MessageTypeID.S_BULLETIN_GET_NEW_COUNT_RESPONSE, time, HandleRedPoint);
    }

    private void initUserData()
    {
        UpdatePlayerAttr();
        Image img = m_Head.transform.Find("Mask/HeadSprite").GetComponent<Image>();
        UIManager.instance.GetUI<PhotoTakerUI>().RegistHeadImage(true, img);
        img.sprite = User.instance.Get_Sprite_Facephoto(User.instance.userData.FacePhoto);
    }

    public void UpdatePlayerAttr()
    {
        m_VIP.text = User.instance.userData.VIP.ToString();
        m_LevelText.text = User.instance.userData.Level.ToString();
        SetLvExpBar(User.instance.userData.CurrentExp, User.instance.userData.ToNextLevelExp);
        if (!User.instance.userData.IsFreePlayer())
        {
            var newMoney = User.instance.userData.CurrentGainRateCoins;
            string tempStr = m_Money.text.Replace(",", "");
            decimal oldMoney = 0;
            decimal.TryParse(tempStr, out oldMoney);
            m_TrailAccountMoneyBG.SetActive(false);
			if (isNewUIUX)
			{
				GameObjectUtil.SetGobjActive(m_RateText.gameObject, true);
			}
            if (m_RegisterNow != null)
            {
                if (!User.instance.userData.Verified)
                {
                    m_Certification.SetActive(true);
                    m_RegisterNow.SetActive(false);
                }
                else
                {
                    m_Certification.SetActive(false);
                    m_RegisterNow.SetActive(false);
                    UnityEngine.Object.Destroy(m_RegisterNow);
                    UnityEngine.Object.Destroy(m_Certification);
                }
            }
            if (newMoney != oldMoney)
            {
                switchFlashMoney(newMoney, oldMoney);
            }
        }
        else
        {
            var newMoney = User.instance.userData.CurrentGainRateCoins;
            string tempStr = m_Money.text.Replace(",", "");
            decimal oldMoney = 0;
            decimal.TryParse(tempStr, out oldMoney);
            m_TrailAccountMoneyBG.SetActive(true);
			if (isNewUIUX)
			{
				GameObjectUtil.SetGobjActive(m_RateText.gameObject, false);
			}
            if (m_RegisterNow != null)
            {
                if (User.instance.userData.TrialAccount)
                {
                    m_Certification.SetActive(false);
                    m_RegisterNow.SetActive(true);
                }
                else if (!User.instance.userData.Verified)
                {
                    m_Certification.SetActive(true);
                    m_RegisterNow.SetActive(false);
                }
                else
                {
                    m_Certification.SetActive(false);
                    m_RegisterNow.SetActive(false);
                    UnityEngine.Object.Destroy(m_RegisterNow);
                    UnityEngine.Object.Destroy(m_Certification);
                }
            }
            if (newMoney != oldMoney)
            {
                switchFlashMoney(newMoney, oldMoney);
            }
        }
        checkMissionProgress();
    }

    public void StopFlashMoney()
    {
        m_Money.GetComponent<FlashScore>().StopFlash();
    }

    public FlashScore MoneyFlashScore
    {
        get
        {
            return m_Money.GetComponent<FlashScore>();
        }
    }

    private void switchFlashMoney(decimal oldMoney, decimal nowMoney)
    {
        if (UIManager.instance.IsUIExistAndActive<DepositUI>() &&
            GameManager.instance.IsPlayingInBetState() == false)
        {
            m_Money.GetComponent<FlashScore>().StopFlash();
            m_Money.text = GetScoreStr(oldMoney);
            return;
        }
        if (UIManager.instance.IsUIExistAndActive<ItemBoxUI>() &&
            GameManager.instance.IsPlayingInBetState() == false)
        {
            m_Money.GetComponent<FlashScore>().StopFlash();
            m_Money.text = GetScoreStr(oldMoney);
            if (MainStage.scoreController != null)
            { MainStage.scoreController.UpdateUserMoney(GetScoreStr(oldMoney)); }
            return;
        }

        if (UIManager.instance.IsUIExistAndActive<HalloweenUI>() && HalloweenController.Instance.IsScoreUpdate)
        {
            m_Money.GetComponent<FlashScore>().StartFlashByUpdate((double)nowMoney, (double)oldMoney, -1);
            return;
        }

        if (UIManager.instance.IsUIExistAndActive<SangoUI>() && SangoController.Instance.IsScoreUpdate)
        {
            m_Money.GetComponent<FlashScore>().StartFlashByUpdate((double)nowMoney, (double)oldMoney, -1);
            return;
        }
        if (UIManager.instance.IsUIExistAndActive<FruitTrayUI>() && UIManager.instance.GetUI<FruitTrayUI>().IsScoreUpdate)
        {
            m_Money.GetComponent<FlashScore>().StartFlashByUpdate((double)nowMoney, (double)oldMoney, -1);
            return;
        }
        if (UIManager.instance.IsUIExistAndActive<XiangUI>() && UIManager.instance.GetUI<XiangUI>().IsScoreUpdate)
        {
            m_Money.GetComponent<FlashScore>().StartFlashByUpdate((double)nowMoney, (double)oldMoney, -1);
            return;
        }

        if (UIManager.instance.IsUIExistAndActive<LnsnUI>() && UIManager.instance.GetUI<LnsnUI>().IsScoreUpdate)
        {
            m_Money.GetComponent<FlashScore>().StartFlashByUpdate((double)nowMoney, (double)oldMoney, -1);
            return;
        }

        if (UIManager.instance.IsUIExistAndActive<ZcjbUI>())
        {
            if (UIManager.instance.GetUI<ZcjbUI>().zcjbScene.IsScoreUpdate)
            {
                m_Money.GetComponent<FlashScore>().StartFlashByUpdate((double)nowMoney, (double)oldMoney, -1);
                UIManager.instance.GetUI<ZcjbUI>().zcjbScene.UpdateUserMoney_Flash((double)nowMoney, (double)oldMoney, -1);
            }
            else
            {
                m_Money.GetComponent<FlashScore>().StartFlashByUpdate((double)nowMoney, (double)oldMoney, -1);
                m_Money.GetComponent<FlashScore>().StopFlash();
                UIManager.instance.GetUI<ZcjbUI>().zcjbScene.UpdateUserMoney(GetScoreStr(oldMoney));
            }
            return;
        }

        if (UIManager.instance.IsUIExistAndActive<YzwzUI>() && UIManager.instance.GetUI<YzwzUI>().IsScoreUpdate)
        {
            m_Money.GetComponent<FlashScore>().StartFlashByUpdate((double)nowMoney, (double)oldMoney, -1);
            return;
        }

        if (UIManager.instance.IsUIExistAndActive<MagicUI>() && UIManager.instance.GetUI<MagicUI>().IsScoreUpdate)
        {
            m_Money.GetComponent<FlashScore>().StartFlashByUpdate((double)nowMoney, (double)oldMoney, -1);
            return;
        }

        if (UIManager.instance.IsUIExistAndActive<BallUI>() && UIManager.instance.GetUI<BallUI>().IsScoreUpdate)
        {
            m_Money.GetComponent<FlashScore>().StartFlashByUpdate((double)nowMoney, (double)oldMoney, -1);
            return;
        }
        if (MainStage.scoreController != null)
        {
            if (MainStage.lockScore)
            {
                m_Money.GetComponent<FlashScore>().StartFlashByUpdate((double)nowMoney, (double)oldMoney, -1);
                MainStage.scoreController.UpdateUserMoney_Flash((double)nowMoney, (double)oldMoney, -1);
                MainStage.lockScore = false;
            }
            else
            {
                MainStage.scoreController.UpdateUserMoney(GetScoreStr(oldMoney));
                m_Money.GetComponent<FlashScore>().StopFlash();
                m_Money.text = GetScoreStr(oldMoney);
            }
        }
        else
        {
            m_Money.GetComponent<FlashScore>().StopFlash();
            m_Money.text = GetScoreStr(oldMoney);
        }
    }

    private void AddEventListener()
    {
        addEventListener(MessageTypeID.S_PERIOD_SYNC_INFO, this);
        addEventListener(MessageTypeID.S_LOBBY_JACKPOT_NOTIFY, this);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_REDPOINT_UPDATE, HandleRedPoint);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_ZONE_MODIFY_BANK_INFO_FLAG, ChangeGetRedMoney);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_LOBBY_BROADCAST_HALLTYPELIST_RESPONSE, Receive_S_LOBBY_HALLTYPELIST_RESPONSE);

    }

    private void RemoveEventListener()
    {
        removeEventListener(MessageTypeID.S_PERIOD_SYNC_INFO, this);
        removeEventListener(MessageTypeID.S_LOBBY_JACKPOT_NOTIFY, this);
    }

    private void ReqRechargeInfo() {
        MessageHandler.instance.send(MessageTypeID.C_ZONE_OPEN_RECHAREGE_PAGE_REQUEST, MessageTypeID.S_ZONE_OPEN_RECHAREGE_PAGE_RESPONSE, null, RecvRechargeInfo);
    }

    private void RecvRechargeInfo(object obj) {
        SRechargePageResponse res = obj as SRechargePageResponse;
        if (res == null) { return; }
        if (res.cashPoint != 0 && User.instance.userData.VIP == 0) {
            m_NoteDeposit.SetActive(true);
        }
        if (res.exchangeCoinActivityList != null && res.exchangeCoinActivityList.Count != 0)
        {
            if (!DepositEventManager.instance.CheckDepositEventIsAllClear(res))
            {
                m_NoteDeposit.SetActive(true);
            }
        }
        DepositEventManager.instance.FirstCehckDepositEventStatus(res);
        
        checkActiveAdsList();
    }

    private void CheckDepositEvent()
    {
        if (UtilityConfig.GetGameSetting().e_DepositMode == DepositMode.Login) {
            DepositMissionManager.instance.CheckRedPointIsActive(m_NoteDeposit, true);
        }
    }

    public void CloseNoteDeposit()
    {
        m_NoteDeposit.SetActive(false);
        m_Deposit_FlashController.StopFlash();
    }

    private void ChangeGetRedMoney(object obj)
    {
        User.instance.IsGetRedMoney = true;
    }

    private void CheckOpenDebugCommandUI()
    {
        if (Input.GetKeyDown(KeyCode.F12))
        {
            if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
            {
                OpenDebugCommandUI(null);
            }
        }
    }

    private void GameListUIInit()
    {
        List<SHallTypeData> sHallTypeDataList = User.instance.GameList;
        if (sHallTypeDataList != null)
        {
            if (!isNewUIUX)
            {
                m_GameListGrid.GetComponent<LobbyGameControl>().Init(sHallTypeDataList, false);
            }
			else
			{
                ClickLeftTagBtn(m_NowSelectGameList);
			}
        }
        else
        {
            Debuger.LogError("遊戲列表沒有取得成功！！");
        }
    }


    private void TryShowOfflineSpinResult()
    {
        if (MainStage.OfflineSpinResultTemp != null && MainStage.OfflineSpinResultTemp.getResult() != null)
        {
            OfflineSpinResultUI.Show(MainStage.OfflineSpinResultTemp.getResult().getGameType(),//遊戲名稱 
                                     MainStage.OfflineSpinResultTemp.getResult().getMachineID() + "",//機台號碼
                                     TimerManager.instance.transDateTime(MainStage.OfflineSpinResultTemp.getResult().getStartTime(), LoginConfig.localTimeZone, 10000000).ToString("yyyy/MM/dd HH:mm"),//開始時間
                                     TimerManager.instance.transDateTime(MainStage.OfflineSpinResultTemp.getResult().getStopTime(), LoginConfig.localTimeZone, 10000000).ToString("yyyy/MM/dd HH:mm"),//結束時間
                                     MainStage.OfflineSpinResultTemp.getResult().getSpinCount() + "",//Spin次數
                                     MainStage.OfflineSpinResultTemp.getResult().getSingleBet() + "",//SpinValue單次Spin投注金額
                                     MainStage.OfflineSpinResultTemp.getResult().getIsBonusFull(),//isBonusFull  !!是否被中斷
                                     MainStage.OfflineSpinResultTemp.getResult().getBonusCount() + "",//BonusCount 特色0已執行次數
                                     MainStage.OfflineSpinResultTemp.getResult().getStopReason(),//終止原因
                                     MainStage.OfflineSpinResultTemp.getResult().getStartMoney(),//起始金額
                                     MainStage.OfflineSpinResultTemp.getResult().getMaxSingleSpinScore(),//單次最高獲利
                                     MainStage.OfflineSpinResultTemp.getResult().getGain(),//總輸贏
                                     MainStage.OfflineSpinResultTemp.getResult().getStopMoney());//最終金額
        }
        MainStage.OfflineSpinResultTemp = null;
    }

    private void OpenDebugCommandUI(object obj)
    {
        if (!UtilityConfig.GetGameSetting().Debuglog) { return; }
        if (UIManager.instance.IsUIExistAndActive<DebugCommandUI>())
        {
            UIManager.instance.HideUI<DebugCommandUI>();
            HotKeyManager.CloseHotKey = false;
        }
        else
        {
            UIManager.instance.ShowUI<DebugCommandUI>();
            HotKeyManager.CloseHotKey = true;
        }
    }

    private void OpenPlayerInfoUI(object obj)
    {
        Button btn = m_Head.GetComponent<Button>();
        if (btn.interactable)
        {
            btn.interactable = false;
            UIManager.instance.AsyShowUI<PlayerInfoUI>((UIBase e) =>
            {
                btn.interactable = true;
            });
            headNotifyObj.SetActive(false);
        }
    }

    private void PlayerInfo_HoverTip(GameObject obj)
    {

        HoverTipUI hoverTipUI = UIManager.instance.InitUIUnit<HoverTipUI>();
        hoverTipUI.showUI(StringTable_AMFConfig.instance.GetString(21112), -558f, 260f);
        if (m_HeadHover != null)
        {
            m_HeadHover.SetActive(true);
        }

    }

    private void Money_HoverTip(GameObject obj)
    {
        HoverTipUI hoverTipUI = UIManager.instance.InitUIUnit<HoverTipUI>();
        hoverTipUI.showUI(StringTable_AMFConfig.instance.GetString(20009), -461f, 260f);
    }

    private void LV_HoverTip(GameObject obj)
    {
        HoverTipUI hoverTipUI = UIManager.instance.InitUIUnit<HoverTipUI>();
        hoverTipUI.showUI(StringTable_AMFConfig.instance.GetString(1403002), -590f, 260f);
    }

    private void Exp_HoverTip(GameObject obj)
    {
        HoverTipUI hoverTipUI = UIManager.instance.InitUIUnit<HoverTipUI>();
        string newExp = string.Format("{0}/{1}", User.instance.userData.CurrentExp, User.instance.userData.ToNextLevelExp);
        hoverTipUI.showUI(newExp, -560f, 260f);
    }

    private void HeadHoverExit(object obj)
    {
        CloseHoverTipUI(obj);
        if (m_HeadHover != null)
        {
            m_HeadHover.SetActive(false);
        }
    }

    private void CloseHoverTipUI(object obj)
    {
        HoverTipUI hoverTipUI = UIManager.instance.InitUIUnit<HoverTipUI>();
        hoverTipUI.hideUI();
    }

    private void OpenRegisterUI_Check(object obj)
    {
        //只有需要EXTERNLOGIN的專案才需要清除Login資料
        if (MultiCountry_UIConfig.MainStageUI_RegisterBtnChageFBbtn())
        {
            Debuger.Log("Only PC platform will clean login data.");
            FacebookController.Instance.CallFBLogout();

            MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(GetType().Name + ":" + 995, ChangeStageParamater.Value.NONE);

            HotKeyManager.Escmanger.Clear();
            //Removeall HotKey
            HotKeyManager.ClearGameHotKey();
            MessageBoxUI messageBoxUi = UIManager.instance.GetUI<MessageBoxUI>();
            messageBoxUi.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(60200717), MessageBoxType.BOX_OK, null, null, null, null, false, null, false);
        }
        else
        {
            OpenRegisterUI(null);
        }
    }


    private void OpenRegisterUI(object obj)
    {
        if (!User.instance.userData.TrialAccount && !User.instance.userData.Verified)
        {
            UIManager.instance.SetWaitingUIshow(true, 9000164, false);
            string opid = User.instance.OpenID;
            if (string.IsNullOrEmpty(opid))
            {
                //未认证战网者
                MessageHandler.instance.send(MessageTypeID.C_GET_OP_ID_REQUEST, MessageTypeID.S_GET_OP_ID_RESPONSE, null, (object resObj) =>
                {
                    SOPIDResponse response = resObj as SOPIDResponse;
                    if (response == null) { return; }
                    int code = response.getErrorCode();
                    if (MessageErrorCodeManager.instance.CheckReturnSucess(code.ToString()))
                    {
                        User.instance.OpenID = response.getOpID();
                        UIManager.instance.AsyShowUI<CertificationUI>((UIBase a) =>
                        {
                            UIManager.instance.SetWaitingUIshow(false);
                        });
                    }
                }, (object timeObj) =>
                {
                    UIManager.instance.SetWaitingUIshow(false);
                    string content = StringTable_AMFConfig.instance.GetString(1901058);
                    MessageBoxUI messageBoxUi = UIManager.instance.GetUI<MessageBoxUI>();
                    messageBoxUi.ShowSystemWindow(content, MessageBoxType.BOX_OK, null, null, null, null, false, null, true);
                });
            }
            else
            {
                //已认证账户密码
                UIManager.instance.AsyShowUI<CertificationUI>((UIBase a) =>
                {
                    UIManager.instance.SetWaitingUIshow(false);
                });
            }
        }
        else
        {
            //战网绑定账户密码
            UIManager.instance.SetWaitingUIshow(true, 9000165);
            UIManager.instance.AsyShowUI<RegisterUI>((UIBase a) =>
            {
                UIManager.instance.SetWaitingUIshow(false);
            });
        }
    }

    public void OpenDepositUI(object obj)
    {
        if (User.instance.userData.VIP == 0)
        {
            CloseNoteDeposit();
        }
        UIManager.instance.AsyShowUI<DepositUI>();
    }

    private void OpenSystemSettingUI(object obj)
    {
        UIManager.instance.AsyShowUI<SystemSettingUI>();
    }

    private void ClickLeftTagBtn(int numTouch)
    {
        m_NowSelectGameList = numTouch;
        foreach (var temp1 in m_LeftBarTagBtnS)
        {
            temp1.SetSwitchOpenOrClose(false);
        }

        m_LeftBarTagBtnS[numTouch].SetSwitchOpenOrClose(true);


        OpenGameList(numTouch);

        GameMain.instance.StartCoroutine(ChangeTagReset());
        




        return;
    }
    private IEnumerator ChangeTagReset()
    {
        yield return new WaitForEndOfFrame();

        m_ALLGameGridPanel.GetComponent<HorizontalLayoutGroup>().CalculateLayoutInputHorizontal();
        m_ALLGameGridPanel.GetComponent<ContentSizeFitter>().SetLayoutHorizontal();
    }

    private void OpenGameList(int numTouch)
    {
        switch (numTouch)
        {
            case 0:
                SetAdsShowActive(true);
                m_GameListGrid.GetComponent<LobbyGameControl>().Init(User.instance.GameList, false);
                break;
            case 1:
                SetAdsShowActive(false);
                m_GameListGrid.GetComponent<LobbyGameControl>().Init(UIUtility.GetGameListByHistory(), true);
                break;
            default:
                m_GameListGrid.GetComponent<LobbyGameControl>().Init(User.instance.GameList, false);
                break;
        }
    }

    private void ChangeScreen(object obj)
    {
        User.instance.Setting_ScreenSize(true);
    }

    public void BackLastStep(object obj)
    {
        if (UIManager.instance.IsUIExistAndActive<LoadingUI>() |
            UIManager.instance.IsUIExistAndActive<WaitingUI>() | HotKeyManager.Escmanger.Count != 0 |
            HotKeyManager.MsgEsc | HotKeyManager.CloseSystemHotKey)
        {
            return;
        }
        //音效加強版
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Page, false, 0, 0.8f);
        }

        bool isLobby = m_LobbyUI.activeSelf;
        bool isGameLv = false;
        bool isSeaList = false;
        m_DirectReturnLobby = false;
        #region Init
        if (UIManager.instance.IsUIExist<GameLvUI>())
        {
            isGameLv = UIManager.instance.IsUIExistAndActive<GameLvUI>();
        }
        if (UIManager.instance.IsUIExist<SeatListUI>() | UIManager.instance.IsUIExist<HallChoiceUI>() | UIManager.instance.IsUIExist<QuanotraHallUI>())
        {
            isSeaList = UIManager.instance.IsUIExistAndActive<SeatListUI>() | UIManager.instance.IsUIExistAndActive<HallChoiceUI>() | UIManager.instance.IsUIExistAndActive<QuanotraHallUI>();
        }
       
        #endregion
        if (isGameLv)
        {
            UIManager.instance.HideUI<GameLvUI>();
            SetLobbyUIVisible(true);
        }
        else if (isSeaList)
        {
            switch (User.instance.GameName)
            {
                case "MGDH":
                    UIManager.instance.HideUI<SeatListUI>();
                    InstanceMaker<LobbyToGameManager>.Instance.Get(User.instance.GameName).In();
                    break;
                default:
                    UIManager.instance.HideUI<SeatListUI>();
                    UIManager.instance.HideUI<HallChoiceUI>();
                    UIManager.instance.HideUI<QuanotraHallUI>();
                    AudioDataControler.Instance.UnLoadAudio();
                    SetLobbyUIVisible(true);
                    break;
            }
        }
        else if (UIManager.instance.IsUIExistAndActive<SeatListUI>())
        {
            if (UIManager.instance.GetUI<SeatListUI>().seatList.seatHistory.isActiveAndEnabled) 
            {
                UIManager.instance.GetUI<SeatListUI>().seatList.seatHistory.gameObject.SetActive(false);
            }
            else {
                switch (User.instance.GameName)
                {
                    case "MGDH":
                        break;
                    default:
                        UIManager.instance.HideUI<SeatListUI>();
                        UIManager.instance.HideUI<HallChoiceUI>();
                        UIManager.instance.HideUI<QuanotraHallUI>();
                        AudioDataControler.Instance.UnLoadAudio();
                        SetLobbyUIVisible(true);
                        break;
                }
            }
            
        }
        else if (isLobby)
        {
            if (!isNewUIUX)
            {
                string content = StringTable_AMFConfig.instance.GetString(21603);
                MessageBoxUI messageBoxUi = UIManager.instance.GetUI<MessageBoxUI>();
                messageBoxUi.ShowLobbyWindow(content, MessageBoxType.BOX_YES_NO, null,
                    (object a) =>
                    {
                        Debuger.Log("Only PC platform will clean login data.");
                        FacebookController.Instance.CallFBLogout();

                        MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(GetType().Name + ":" + 995, ChangeStageParamater.Value.NONE);

                        HotKeyManager.Escmanger.Clear();
                        //Removeall HotKey
                        HotKeyManager.ClearGameHotKey();
                }, null, null, false);
            }
            
        }
        else if (!isLobby && !isGameLv && !isSeaList)
        {
            #region CheckPlaying
            if (UIManager.instance.IsUIExist<MGDH_UI>())
            {
                MGDH_BetMenu mb = UIManager.instance.GetUI<MGDH_UI>().BetMenu;
                if (mb.IsAutoPlay)
                {
                    mb.StartCoroutine(mb.SendSetAutoPlay());
                    return;
                }
            }

            if (GameManager.instance.IsPlayingInBetState() ||
                GlobalManager.m_IsGamePlaying)
            {
                MessageBoxUI messageBoxUi = UIManager.instance.GetUI<MessageBoxUI>();
                messageBoxUi.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(1901054), MessageBoxType.BOX_OK, null, null, null, null, false, null, true);
                return;
            }
            #endregion
            if (GameInterface != null || !string.IsNullOrEmpty(NowGameManager.instance.NowGameName))
            {
                CheckKeepSeat(false);
            }
        }
        else
        {
            Debuger.LogError("BackLastStep():Unexpect state!!");
        }

    }

    private bool goLobby = false;
    private void CheckKeepSeat(bool goLobby)
    {
        this.goLobby = goLobby;
        if (User.instance.trialAccount || (User.instance.userData.VIP == 0 && User.instance.userData.Level == 0)
            || !User.instance.NeedKeepSeat)
        {
            string content = StringTable_AMFConfig.instance.GetString(50013);
            MessageBoxUI messageBoxUi = UIManager.instance.GetUI<MessageBoxUI>();
            string WindowTitle1 = StringTable_AMFConfig.instance.GetString(50015);
            string WindowTitle2 = StringTable_AMFConfig.instance.GetString(1901055);
            messageBoxUi.ShowCustomWindow(content, MessageBoxType.BOX_Custom_2btn
                , WindowTitle1, WindowTitle2, null, ClickNotKeepSeat,
                ClickNoToStayInGame, null, false, true);
        }
        else
        {
            string content = StringTable_AMFConfig.instance.GetString(50014);
            MessageBoxUI messageBoxUi = UIManager.instance.GetUI<MessageBoxUI>();
            string WindowTitle1 = StringTable_AMFConfig.instance.GetString(1901056);
            string WindowTitle2 = StringTable_AMFConfig.instance.GetString(1901057);
            messageBoxUi.ShowCustomWindow(content, MessageBoxType.BOX_Custom_2btn
                , WindowTitle1, WindowTitle2, null, ClickKeepSeat,
                ClickNotKeepSeat, null, false, true, null, true);
        }
    }
    private void BackLobby(object obj)
    {
        if (m_LobbyUI.activeSelf)
        {
            return;
        }
        bool isGameLv = false;
        bool isSeaList = false;
        if (UIManager.instance.IsUIExist<GameLvUI>())
        {
            isGameLv = UIManager.instance.GetUI<GameLvUI>().UIGameObject.activeSelf;
        }
        if (UIManager.instance.IsUIExist<SeatListUI>() || UIManager.instance.IsUIExist<HallChoiceUI>() || UIManager.instance.IsUIExist<QuanotraHallUI>())
        {
            if (UIManager.instance.IsUIExistAndActive<SeatListUI>() || UIManager.instance.IsUIExistAndActive<HallChoiceUI>() || UIManager.instance.IsUIExistAndActive<QuanotraHallUI>())
            {
                isSeaList = true;
            }
          
        }
        if (!m_LobbyUI.activeSelf && !isGameLv && !isSeaList)
        {
            #region CheckPlaying
            if (GameManager.instance.IsPlayingInBetState() ||
                GlobalManager.m_IsGamePlaying)
            {
                MessageBoxUI messageBoxUi = UIManager.instance.GetUI<MessageBoxUI>();
                messageBoxUi.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(1901054), MessageBoxType.BOX_OK, null, null, null, null, false, null, true);
                return;
            }
            #endregion
            CheckKeepSeat(true);
            m_DirectReturnLobby = true;
        }
        else
        {
            if (mGameInterface != null) { mGameInterface.BackMainStage(); mGameInterface = null; }
            ReturnLobbyProcess();
        }
    }

    /// <summary>
    /// 單一遊戲維護時返回大廳
    /// </summary>
    public void SinglMaintain_BackLobby(object obj)
    {
        if (m_LobbyUI.activeSelf)
        {
            return;
        }
        bool isGameLv = false;
        bool isSeaList = false;
        if (UIManager.instance.IsUIExist<GameLvUI>())
        {
            isGameLv = UIManager.instance.GetUI<GameLvUI>().UIGameObject.activeSelf;
        }
        bool anyHallExist = UIManager.instance.IsUIExist<SeatListUI>() || UIManager.instance.IsUIExist<HallChoiceUI>() || UIManager.instance.IsUIExist<QuanotraHallUI>();
        if (anyHallExist && (UIManager.instance.IsUIExistAndActive<SeatListUI>() || UIManager.instance.IsUIExistAndActive<HallChoiceUI>() || UIManager.instance.IsUIExistAndActive<QuanotraHallUI>()))
        {
            isSeaList = true;
        }

        if (!m_LobbyUI.activeSelf && !isGameLv && !isSeaList)
        {
            m_Deposit_FlashController.StartCoroutine(SinglMaintain_CheckKeepSeat(true));
            m_DirectReturnLobby = true;
            return;
        }

        if (mGameInterface != null) { mGameInterface.BackMainStage(); mGameInterface = null; }
        ReturnLobbyProcess();
    }

    private IEnumerator SinglMaintain_CheckKeepSeat(bool goLobby)
    {
        yield return new WaitForSeconds(0.1f);
        this.goLobby = goLobby;
        MessageBoxUI messageBoxUi = UIManager.instance.GetUI<MessageBoxUI>();
        bool noKeepChoice = User.instance.trialAccount || (User.instance.userData.VIP == 0 && User.instance.userData.Level == 0)
            || !User.instance.NeedKeepSeat;
        if (noKeepChoice)
        {
            string content = StringTable_AMFConfig.instance.GetString(6001052);
            string okTitle = StringTable_AMFConfig.instance.GetString(50015);
            messageBoxUi.ShowCustomWindow(content, MessageBoxType.BOX_Custom_1btn, okTitle, string.Empty,
                ClickNotKeepSeat, null, null, null, false, false, null, false, false, false);
        }
        else
        {
            string content = StringTable_AMFConfig.instance.GetString(50014);
            string keepTitle = StringTable_AMFConfig.instance.GetString(1901056);
            string leaveTitle = StringTable_AMFConfig.instance.GetString(1901057);
            messageBoxUi.ShowCustomWindow(content, MessageBoxType.BOX_Custom_2btn, keepTitle, leaveTitle,
                null, ClickKeepSeat, ClickNotKeepSeat, null, false, true, null, true, false, false);
        }
    }

    public void ReturnLobbyProcess()
    {
        UIManager.instance.HideUI<GameLvUI>();
        UIManager.instance.HideUI<SeatListUI>();
        UIManager.instance.HideUI<QuanotraHallUI>();
        UIManager.instance.HideUI<MGDH_UI>();
        AudioDataControler.Instance.UnLoadAudio();
        SetLobbyUIVisible(true);
    }

    /// <summary>
    /// Get Back lobby Button Enable
    /// fasle表input不互响应，可重设
    /// </summary>
    public bool LobbyReturnIsEnable
    {
        get
        {
            return m_LobbyReturn.activeSelf;
        }
    }
    /// <summary>
    /// Set Back lobby Button Enable
    /// fasle表input不互响应，可重设
    /// </summary>
    /// <param name="bEnable">BEnable.</param>
    public void SetBackBtnEnbale(bool bEnable)
    {
        m_LobbyReturn.SetActive(bEnable);
    }

    /// <summary>
    /// Set chat Button click function
    /// </summary>
    /// <param name="btnFunction">btnFunction.</param>
    public bool SetChatBtnFunction(Action btnFunction)
    {
        if (m_ChatUIBtn != null)
        {
            EventTriggerListener.Get(m_ChatUIBtn).onClick += (GameObject a) =>
            {
                btnFunction.Invoke();
            };
            return true;
        }
        return false;
    }

    /// <summary>
    /// Set m_DailyTaskBtn Button click function
    /// </summary>
    /// <param name="btnFunction">btnFunction.</param>
    public bool SetDailyTaskBtnFunction(Action btnFunction)
    {
        GameObjectUtil.SetGobjActive(m_DailyTaskBtn, true);
        
        if (m_DailyTaskBtn != null)
        {
            EventTriggerListener.Get(m_DailyTaskBtn).onClick += (GameObject a) =>
            {
                btnFunction.Invoke();
            };
            ButtonEffectSoundListener.SetButtonSound(m_DailyTaskBtn, EffectSound.UI_Page, EffectSound.UI_Choose);
            return true;
        }

        return false;
    }

    /// <summary>
    ///  Set m_DailyTaskBtn Button RedPoint Enable
    /// </summary>
    public void SetDailyTaskBtnNotifyFunction(bool actionObj)
    {
        if (m_DailyTaskBtn != null)
        {
            GameObjectUtil.SetGobjActive(GameObjectUtil.FindChildGameObjectByName(m_DailyTaskBtn, "Notify"), actionObj);
        }
    }


    #region RightBar開關ＵＩ系統

    public void RightBar_OpenCloseAllUI(bool swiKey)
    {
        if (swiKey)
        {
            if (m_IsInitShowHint)
            {
                RightBar_OpenCloseSwi(false);
            }

            GameObjectUtil.SetGobjActive(m_RightBarUI, true);
        }
        else
        {
            GameObjectUtil.SetGobjActive(m_RightBarUI, false);
            if (m_IsInitShowHint)
            {
                RightBar_OpenCloseSwi(false);
            }
        }
    }

    private void RightBar_OpenCloseSwi(bool swiKey)
    {
        if (m_RightBar_OpenCloseTween != null)
        {
            m_RightBar_OpenCloseTween.Kill();
        }

        Vector3 CloseBarPos = new Vector3(690, 0.1f, 0);
        Vector3 OpenBarPos = new Vector3(590, 0.1f, 0);
        if (swiKey)
        {
            m_RightBar_OpenCloseTween = DOTween.To(
                (float x) =>
                {
                    TransformUtil.SetLocalPositionX(m_RightBarUI.transform, x);
                }
                , m_RightBarUI.transform.localPosition.x, OpenBarPos.x, 0.25f).SetEase(Ease.Linear);
            GameObjectUtil.SetGobjActive(m_RightBar_OpenBtn, false);
            GameObjectUtil.SetGobjActive(m_RightBar_CloseBtn, true);
        }
        else
        {
            m_RightBar_OpenCloseTween = DOTween.To(
                (float x) =>
                {
                    TransformUtil.SetLocalPositionX(m_RightBarUI.transform, x);
                }
                , m_RightBarUI.transform.localPosition.x, CloseBarPos.x, 0.25f).SetEase(Ease.Linear);
            GameObjectUtil.SetGobjActive(m_RightBar_OpenBtn, true);
            GameObjectUtil.SetGobjActive(m_RightBar_CloseBtn, false);
        }
    }

    private void RightBar_ItemOnClick(int i, GameObject obj = null)
    {
        if (obj != null)
        {
            string btnName = obj.name;
        }
        else
        {
            switch (i)
            {
                case 0://獎勵品
                    OpenItemBoxUI(null);
                    break;
                case 1://摸彩
                    OpenLotteryUI(null);
                    break;
                case 2://排行榜
                    OpenRankListUI(null);
                    break;
                case 3://公告
                    OpenAnnouncementUI(null);
                    break;
                default:
                    break;
            }
        }
    }
    #endregion

    private void ShowDailyReward()
    {
        if (firstintolobby)
        {
            DailyRewardUIController.instance.SendRequest((object a) =>
            {
                ContinuiusRewardInfo info = DailyRewardUIController.instance.process.rewardInfo;
                int dayReward = info.purchaseReward;
                int receiveStatus = info.purchaseRewardIsReceive;
                if (dayReward > 0)
                {
                    RedPointUpdateQuery(dayReward, 0);
                    UIManager.instance.ShowUI<DailyRewardUI>();
                    DailyRewardUIController.instance.UpdateView();
                }
                if (dayReward == 0 && (receiveStatus == 0 || receiveStatus >= 5))
                {
                    if (LoginConfig.IshasFirstRewardPlayer)
                    {
                        m_DailyReward.SetActive(false);
                    }
                    else
                    {
                        m_DailyReward.SetActive(true);
                        m_NoteDailyReward.SetActive(true);
                        m_NoteDailyRewardtxt.text = "!";
                    }
                }
                else
                {
                    m_DailyReward.SetActive(true);
                }
                if (isNewUIUX == false)
                {
                    m_MainstageItemControl.ReFreshBigItem();
                }
            });
            
        }
        firstintolobby = false;
    }

    private void OpenLotteryUI(object obj)
    {
        UIManager.instance.AsyShowUI<LotteryUI>();
    }

    private void OpenItemBoxUI(object obj)
    {
        UIManager.instance.AsyShowUI<ItemBoxUI>();
    }

    private void OpenBankUI(object obj)
    {
        UIManager.instance.AsyShowUI<BankUI>();
    }

    private void OpenRankListUI(object obj)
    {
        UIManager.instance.AsyShowUI<newRankListUI>(null, false, 0);
    }

    private void OpenActivityRankListUI(object obj)
    {
        UIManager.instance.AsyShowUI<RankListUI>((UIBase o) =>
        {
            m_NoteRank.SetActive(false);
        }, false, 1);
    }

    private void OpenSendGiftUI(object obj)
    {
        UIManager.instance.AsyShowUI<SendGiftUI>();
    }

    private void OpenGuideUI(object obj)
    {
        UIManager.instance.AsyShowUI<GuideUI>((UIBase a) =>
        {
            StringTools.StringTableConver(UIManager.instance.GetUI<GuideUI>().UIGameObject);
        });
    }

    private void OpenAnnouncementUI(object obj)
    {
        if (InstanceMaker<GameLimitInfo>.Instance.IsLimit(GameLimitInfo_AMFConfig.Instance.dataMap.BASIC_GAME_NOTIFY))
        {
            InstanceMaker<GameLimitInfo>.Instance.ShowLimitMsg(GameLimitInfo_AMFConfig.Instance.dataMap.BASIC_GAME_NOTIFY);
            return;
        }

        UIManager.instance.AsyShowUI<AnnouncementUI>();
    }

    public void OpenDailyRewardUI(object obj)
    {
        UIManager.instance.AsyShowUI<DailyRewardUI>((UIBase a) =>
        {
            DailyRewardUIController.instance.SendRequest((object b) =>
            {
                DailyRewardUIController.instance.UpdateView();
                RedPointUpdateQuery(DailyRewardUIController.instance.process.rewardInfo.purchaseReward, 0);
            });

            SQLiteDynamic<NotifyInfo>.TExecuteQuery(string.Format("UPDATE NotifyInfo SET pointnum = {0} WHERE Notifytype = {1} AND UserID = '{2}'", 0, (int)Notifytype.DailyReward, SqlText(User.instance.str_guid)));
        });
    }

    private void OpenInviteFriendUI(object obj)
    {
        if (InstanceMaker<GameLimitInfo>.Instance.IsLimit(GameLimitInfo_AMFConfig.Instance.dataMap.PUSH_INVIT_FRIEND))
        {
            InstanceMaker<GameLimitInfo>.Instance.ShowLimitMsg(GameLimitInfo_AMFConfig.Instance.dataMap.PUSH_INVIT_FRIEND);
            return;
        }
        UIManager.instance.AsyShowUI<InviteFriendUI>();
    }

    private void OpenJPNotifyUI(object obj)
    {

    }
    public void ClickSGGet(object obj)
    {
        if (GameManager.instance.IsInGame()) { return; }
        GameObject gameObject = new GameObject();
        gameObject.name = "BtnGet";
        SendGiftUI sendGiftUI = UIManager.instance.GetUI<SendGiftUI>();
        sendGiftUI.showUI(gameObject);
    }

    public void ClickSGRecord(object obj)
    {
        if (GameManager.instance.IsInGame()) { return; }
        GameObject gameObject = new GameObject();
        gameObject.name = "BtnRecord";
        SendGiftUI sendGiftUI = UIManager.instance.GetUI<SendGiftUI>();
        sendGiftUI.showUI(gameObject);
    }

    /// <summary>
    /// 完成维修不能进入游戏
    /// </summary>
    private void ClickNoToStayInGame(object obj)
    {
        UIManager.instance.HideUI<MessageBoxUI>();
    }

    /// <summary>
    /// 点击保留不会进入游戏
    /// </summary>
    /// <param name="obj"></param>
    private void ClickKeepSeat(object obj)
    {
        ClickLeaveSeat(true);
    }

    /// <summary>
    /// 点击不保留进入游戏
    /// </summary>
    /// <param name="obj"></param>
    private void ClickNotKeepSeat(object obj)
    {
        ClickLeaveSeat(false);
    }
    /// <summary>
    /// call from QUANOTRA LEAVE GAME ESC
    /// </summary>
    /// <param name="keepSeat"></param>
    public void Quanotra_LeaveSeat(bool keepSeat = false)
    {
        ClickLeaveSeat(keepSeat);
    }

    private void ClickLeaveSeat(bool keepSeat)
    {
        if (ItemBoxController.Instance.now_BuffType == BuffCardType.ADVANCED_BET_KEY)
        {
            ItemBoxController.Instance.HideHighKeyEffect();
        }
        string seatID = User.instance.seatData.CurrentSeatData.getSeatId();
        if (User.instance.GameName == "MGDH")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<MGDH_UI, CMGDHGameLeaveSeatRequest>(keepSeat, seatID, () =>
            {
                UIManager.instance.HideUI<MGDH_UI>();
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_MGDH_GAME_LEAVESEAT
            , MessageTypeID.S_MGDH_GAME_LEAVESEAT);
        }
        else if (User.instance.GameName == "SGJS")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<newSangoUI, CSgjsGameLeaveSeatRequest>(keepSeat, seatID, () =>
            {
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_SGJS_GAME_LEAVESEAT_REQUEST
            , MessageTypeID.S_SGJS_GAME_LEAVESEAT_RESULT);
        }
        else if (User.instance.GameName == "HALLOWEEN")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<newHalloweenUI, CSlot3X3HalloweenLeaveSeatRequest>(keepSeat, seatID, () =>
            {
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_HALLOWEEN_GAME_LEAVESEAT
            , MessageTypeID.S_HALLOWEEN_GAME_LEAVESEAT);
        }
        else if (User.instance.GameName == "FRUIT")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<FruitTrayUI, CFruitLeaveRequest>(keepSeat, seatID, () =>
            {
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_FRUIT_LEAVE
            , MessageTypeID.S_FRUIT_LEAVE);
        }
        else if (User.instance.GameName == "KOWC")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<XiangUI>(keepSeat, seatID, () =>
            {
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "LNSN")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<LnsnUI>(keepSeat, seatID, () =>
            {
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "ZCJB")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<ZcjbUI>(keepSeat, seatID, () =>
            {
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "YZWZ")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<YzwzUI>(keepSeat, seatID, () =>
            {

                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "MAGIC")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<MagicUI>(keepSeat, seatID, () =>
            {
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "BALL")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<BallUI>(keepSeat, seatID, () =>
            {
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "FARM")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<FarmUI>(keepSeat, seatID, () =>
            {
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "QUANOTRA")
        {

            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<QuanotraUI>(keepSeat, seatID, () =>
            {
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "BOXING")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<BoxingUI>(keepSeat, seatID, () =>
            {
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby) { SetLobbyUIVisible(true); }
            }
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "WARSHIP")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<WarshipUI>(keepSeat, seatID, () =>
            {
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "HUNTER")
        {
            InstanceMaker<DoSeatManager>.Instance.StartLeaveSeat(keepSeat, seatID, () =>
            {
                DoSeatManager.NormalSeatLeaveCallBack<HunterUI>(goLobby);
            }
                , null
                , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "HOLMES")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<HolmesUI>(keepSeat, seatID, () =>
            {
                InstanceMaker<LobbyToGameManager>.Instance.lobbyToGameNow.Out(goLobby ? LobbyToGame.OutType.LOCAL_LOBBY_COMPLETE : LobbyToGame.OutType.DIRECTLY);
                if (goLobby)
                {
                    SetLobbyUIVisible(true);
                }
            }
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "DOGGY")
        {
            InstanceMaker<DoSeatManager>.Instance.StartLeaveSeat(keepSeat, seatID, () =>
            {
                DoSeatManager.NormalSeatLeaveCallBack<DoggyUI>(goLobby);
            }
                , null
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "ELF")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<ElfUI>(keepSeat, seatID, () =>
            {
                DoSeatManager.NormalSeatLeaveCallBack<ElfUI>(goLobby);
            }
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "MONSTER")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<MonsterUI>(keepSeat, seatID, () =>
            {
                DoSeatManager.NormalSeatLeaveCallBack<MonsterUI>(goLobby);
            }
                , MessageTypeID.C_SLOT_GAMELEAVE
                , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "WUKONG")
        {
            InstanceMaker<DoSeatManager>.Instance.LeaveSeat<WukongUI>(keepSeat, seatID, () =>
            {
                DoSeatManager.NormalSeatLeaveCallBack<WukongUI>(goLobby);
            }
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "PACHISLOT")
        {
            InstanceMaker<DoSeatManager>.Instance.StartLeaveSeat(keepSeat, seatID, () =>
            {
                PreloadManager.LoadSceneToLobby();
            }
             , null
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "XMAS")
        {

            InstanceMaker<DoSeatManager>.Instance.StartLeaveSeat(keepSeat, seatID, () =>
            {
                DoSeatManager.NormalSeatLeaveCallBack<XmasUI>(goLobby);
            }
            , null
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }
        else if (User.instance.GameName == "MINER")
        {

            InstanceMaker<DoSeatManager>.Instance.StartLeaveSeat(keepSeat, seatID, () =>
            {
                DoSeatManager.NormalSeatLeaveCallBack<MinerUI>(goLobby);
            }
            , null
            , MessageTypeID.C_SLOT_GAMELEAVE
            , MessageTypeID.S_SLOT_GAMELEAVEBACK);
        }

        else if (GameInterface != null)
        {
            mGameInterface.LastPage();

        }

        if (UIManager.instance.IsUIExist<MainStageUI>())
        {
            UIManager.instance.GetUI<MainStageUI>().UpBannerGoldLineControl(true);
        }
    }

    bool firstintolobby = true;



    /// <summary>
    /// MainUI ESC manage
    /// </summary>
    public bool LeaveGameEsc = true;

    private bool isFirstDeposit = true;

    private void MessageQueueHandle()
    {
        if (m_MsgQ.Count != 0)
        {
            GameEventArgs evt = null;
            m_MsgQ.TryDequeue(out evt);
            switch ((MessageTypeID)evt.messageId)
            {
                case MessageTypeID.S_PERIOD_SYNC_INFO:
                    User.instance.HeartBeatTime = Convert.ToInt32(evt.data) / 1000f;
                    break;
                case MessageTypeID.S_LOBBY_JACKPOT_NOTIFY:
                    break;
                default:
                    break;
            }
        }
    }
    
    private void HandleRedPoint(object obj)
    {
        string accountId = User.instance.GetaccountID();
        List<NotifyInfo> listNotiInfo = SQLiteDynamic<NotifyInfo>.TExecuteQuery(string.Format("SELECT * FROM NotifyInfo WHERE UserID ='{0}' OR UserID ='{1}'", SqlText(User.instance.str_guid), SqlText(accountId)));
        Dictionary<int, int> mapPoints = new Dictionary<int, int>();
        if (listNotiInfo.Count > 0)
        {
            for (int i = 0; i < listNotiInfo.Count; i++)
            {
                mapPoints.Add(listNotiInfo[i].Notifytype, listNotiInfo[i].pointnum);
            }
        }

        SRedPointUpdateMessage msgObj = obj as SRedPointUpdateMessage;
        Dictionary<string, string> serverPoints = msgObj.GetRedPointData();
        foreach (KeyValuePair<string, string> temp in serverPoints)
        {
            string u_id;
            int notify_type;
            int.TryParse(temp.Key, out notify_type);
            int count;
            int.TryParse(temp.Value, out count);
            if (mapPoints.ContainsKey(notify_type))
            {
                mapPoints[notify_type] += count;
                if (notify_type == (int)Notifytype.Announcement_Event || notify_type == (int)Notifytype.Announcement_System)
                {
                    u_id = accountId;
                }
                else
                {
                    u_id = User.instance.str_guid;
                }
                SQLiteDynamic<NotifyInfo>.TExecuteQuery(string.Format("UPDATE NotifyInfo SET pointnum = {0} WHERE Notifytype = {1} AND UserID = '{2}'", mapPoints[notify_type], notify_type, SqlText(u_id)));
            }
            else
            {
                mapPoints.Add(notify_type, count);
                if (notify_type == (int)Notifytype.Announcement_Event || notify_type == (int)Notifytype.Announcement_System)
                {
                    u_id = accountId;
                }
                else
                {
                    u_id = User.instance.str_guid;
                }
                NotifyInfo info = new NotifyInfo(u_id, notify_type, count);
                SQLiteDynamic<NotifyInfo>.Insert(info, string.Empty);
            }

            if (notify_type == (int)Notifytype.Announcement_Event || notify_type == (int)Notifytype.Announcement_System)
            {
                if (mapPoints.ContainsKey((int)Notifytype.Announcement))
                {
                    mapPoints[(int)Notifytype.Announcement] += count;
                    SQLiteDynamic<NotifyInfo>.TExecuteQuery(string.Format("UPDATE NotifyInfo SET pointnum = {0} WHERE Notifytype = {1} AND UserID = '{2}'", mapPoints[(int)Notifytype.Announcement], (int)Notifytype.Announcement, SqlText(accountId)));
                }
                else
                {
                    mapPoints.Add((int)Notifytype.Announcement, count);
                    NotifyInfo info = new NotifyInfo(accountId, (int)Notifytype.Announcement, count);
                    SQLiteDynamic<NotifyInfo>.Insert(info, string.Empty);
                }
                PlayerPrefs.SetFloat(accountId + "notifyservertime", User.instance.GameTime);
                Notifytype type = Notifytype.Announcement;
                SetNotifyByType(type, mapPoints[(int)Notifytype.Announcement]);
                if (UIManager.instance.IsUIExist<AnnouncementUI>())
                {
                    Notifytype type2 = (Notifytype)notify_type;
                    UIManager.instance.GetUI<AnnouncementUI>().SetNotifyByType(type2, count);
                }
            }
            else
            {
                Notifytype type = (Notifytype)notify_type;
                SetNotifyByType(type, mapPoints[notify_type]);
            }
        }
    }
  
    public void RedPointUpdateQuery(int num, int type)
    {
        bool isFindInDB = false;
        string accountId = User.instance.GetaccountID();
        List<NotifyInfo> listNotiInfo = SQLiteDynamic<NotifyInfo>.TExecuteQuery(string.Format("SELECT * FROM NotifyInfo WHERE UserID ='{0}' OR UserID ='{1}'", SqlText(User.instance.str_guid), SqlText(accountId)));
        string u_id;
        if (type == (int)Notifytype.Announcement_Event || type == (int)Notifytype.Announcement_System)
        {
            u_id = accountId;
        }
        else
        {
            u_id = User.instance.str_guid;
        }
        foreach (NotifyInfo temp in listNotiInfo)
        {
            if (temp.Notifytype == type)
            {
                isFindInDB = true;
            }
        }

        if (isFindInDB)
        {
            SQLiteDynamic<NotifyInfo>.TExecuteQuery(string.Format("UPDATE NotifyInfo SET pointnum = {0} WHERE Notifytype = {1} AND UserID = '{2}'", num, type, SqlText(u_id)));
        }
        else
        {
            NotifyInfo info = new NotifyInfo(u_id, type, num);
            SQLiteDynamic<NotifyInfo>.Insert(info, string.Empty);
        }

        Notifytype allType = (Notifytype)type;
        if (allType == Notifytype.Announcement_Event || allType == Notifytype.Announcement_System)
        {
            if (UIManager.instance.IsUIExist<AnnouncementUI>())
            {
                UIManager.instance.GetUI<AnnouncementUI>().SetNotifyByType(allType, num);
            }
        }
        else
        {
            SetNotifyByType(allType, num);
        }
    }

    public void RefreshAnnouncementPoint()
    {
        bool isFindInDB = false;
        string accountId = User.instance.GetaccountID();
        List<NotifyInfo> listNotiInfo = SQLiteDynamic<NotifyInfo>.TExecuteQuery(string.Format("SELECT * FROM NotifyInfo WHERE UserID ='{0}'", SqlText(accountId)));
        int EventRedPoint = 0;
        int SystemRedPoint = 0;
        foreach (NotifyInfo temp in listNotiInfo)
        {
            if (temp.Notifytype == (int)Notifytype.Announcement_Event)
            {
                EventRedPoint = temp.pointnum;
            }
            if (temp.Notifytype == (int)Notifytype.Announcement_System)
            {
                SystemRedPoint = temp.pointnum;
            }
            if (temp.Notifytype == (int)Notifytype.Announcement)
            {
                isFindInDB = true;
            }
        }

        if (isFindInDB)
        {
            SQLiteDynamic<NotifyInfo>.TExecuteQuery(string.Format("UPDATE NotifyInfo SET pointnum = {0} WHERE Notifytype = {1} AND UserID = '{2}'", (EventRedPoint + SystemRedPoint), (int)Notifytype.Announcement, SqlText(accountId)));
        }
        else
        {
            NotifyInfo info = new NotifyInfo(accountId, (int)Notifytype.Announcement, (EventRedPoint + SystemRedPoint));
            SQLiteDynamic<NotifyInfo>.Insert(info, string.Empty);
        }
        Notifytype type = Notifytype.Announcement;
        SetNotifyByType(type, (EventRedPoint + SystemRedPoint));
    }

    public void ClearRedPointQuery(int type)
    {
        RedPointUpdateQuery(0, type);
    }

    public void ResumGameDisappear(string gametype)
    {
        ResumGametype = gametype;
        SetBackBtnEnbale(true);
        ClickNotKeepSeat(null);
    }
    public string ResumGametype = string.Empty;

    /// <summary>
    /// 替換更換
    /// </summary>
    public void EnableNotifySendGift(bool bEnable)
    {
        m_NoteSendGift.SetActive(bEnable);
        if (m_NoteSendGift.GetComponentInChildren<Text>() != null)
        {
            m_NoteSendGift.GetComponentInChildren<Text>().text = User.instance.sendGiftData.NeedAnswer.ToString();
        }
    }
    public void EnableNotifyItem(bool active = false)
    {
        if (active)
        {
            m_NoteItem.SetActive(true);
            return;
        }

        if (User.instance.userData.SortItemDic_Account.Count > 0 || User.instance.userData.ShowItemList_Account.Count > 0)
        {
            m_NoteItem.SetActive(true);
        }
        else
        {
            m_NoteItem.SetActive(false);
        }
    }
    public void EnableNotifyByType(Notifytype type, bool bEnable)
    {
        switch (type)
        {
            case Notifytype.Announcement:
                m_NoteAnnouncement.SetActive(bEnable);
                break;
            case Notifytype.Bank:
                m_NoteBank.SetActive(bEnable);
                break;
            case Notifytype.DailyReward:
                m_NoteDailyReward.SetActive(bEnable);
                break;
            case Notifytype.Item:
                m_NoteItem.SetActive(bEnable);
                break;

        }
    }
    public void AddNotifyByType(Notifytype type, int addnum)
    {
        int OriNum = 0;
        GameObject notify = null;
        switch (type)
        {
            case Notifytype.Announcement:
                notify = m_NoteAnnouncement;
                break;
            case Notifytype.Bank:
                notify = m_NoteBank;
                break;
            case Notifytype.DailyReward:
                notify = m_NoteDailyReward;
                break;
            case Notifytype.Item:
                notify = m_NoteItem;
                break;
            case Notifytype.Announcement_Event:
                break;
            case Notifytype.Announcement_System:
                break;
        }

        int.TryParse(notify.GetComponentInChildren<Text>().text, out OriNum);
        OriNum += addnum;
        bool isShow = (OriNum > 0) ? true : false;
        notify.GetComponentInChildren<Text>().text = (OriNum > 99) ? ("N") : OriNum.ToString();
        notify.SetActive(isShow);
    }
    public void SetNotifyByType(Notifytype type, int num)
    {
        bool isShow = (num > 0) ? true : false;
        GameObject notify = null;
        switch (type)
        {
            case Notifytype.Announcement:
                notify = m_NoteAnnouncement;
                break;
            case Notifytype.Bank:
                notify = m_NoteBank;
                break;
            case Notifytype.DailyReward:
                notify = m_NoteDailyReward;
                break;
            case Notifytype.Item:
                notify = m_NoteItem;
                break;
            case Notifytype.Announcement_Event:
                RedPointUpdateQuery(num, (int)Notifytype.Announcement_Event);
                break;
            case Notifytype.Announcement_System:
                RedPointUpdateQuery(num, (int)Notifytype.Announcement_System);
                break;
            default:
                Debuger.Log("Wrong Type");
                break;

        }
        if (type != Notifytype.Announcement_Event && type != Notifytype.Announcement_System && notify != null)
        {
            notify.SetActive(isShow);
            if (isShow)
            {
                if (notify != null && notify == m_NoteDailyReward)
                {
                    m_NoteDailyRewardtxt.text = (num > 99) ? ("N") : num.ToString();
                }
                else
                {
                    notify.GetComponentInChildren<Text>().text = (num > 99) ? ("N") : num.ToString();
                }
            }
        }
    }

    private void EnableHeadNotify()
    {
        if (firstintolobby && !User.instance.trialAccount && User.instance.userData.VIP == 0 && LoginConfig.facePhotoChangeCost >= 0)
        {
            headNotifyObj.SetActive(true);
        }
        else
        {
            headNotifyObj.SetActive(false);
        }
    }
    #region gameinfo
    private GameObject m_MarqueeUI;
    public enum Notifytype
    {
        DailyReward = 0,
        Item = 1,
        Announcement_Event = 2,
        Announcement_System = 3,
        Bank = 4,
        Announcement = 100,
    }
    private void SetGameinfoCounter()
    {
        if (m_GameInfoUI == null)
        {
            Debuger.LogError("something wrong but not here, do not use m_mainstageui == null bulabula");
            return;
        }
        if (m_MarqueeUI == null)
        {
            if (UIManager.instance.IsUIExist<MarqueeUI>())
            {
                m_MarqueeUI = UIManager.instance.GetUI<MarqueeUI>().UIGameObject;
            }
        }
    }
    public void GameInfoLeave(UIManager.VoidDelegate func, float durtime)
    {
        SetGameinfoCounter();
        m_GameInfoUI.transform.DoMoveY(520, durtime, func, Ease.Linear);
        if (m_MarqueeUI != null)
        {
            m_MarqueeUI.transform.DOLocalMoveY(462, durtime);
        }
    }
    public void GameInfoEnter(UIManager.VoidDelegate func, float durtime)
    {
        SetGameinfoCounter();
        m_GameInfoUI.transform.DoMoveY(320, durtime, func, Ease.Linear);
        if (m_MarqueeUI != null)
        {
            m_MarqueeUI.transform.DOLocalMoveY(262, durtime);
        }
    }

    private bool isGameInfoUIHide = true;
    private bool getGameInfoUIHide
    {
        get { return isGameInfoUIHide; }
        set
        {
            isGameInfoUIHide = value;
            if (isGameInfoUIHide)
            {
                GameInfoUIHide(0.5f);
            }
            else
            {
                GameInfoUIShow(0.5f);
            }
        }
    }
    private void GameInfoUIBtnClick()
    {
        getGameInfoUIHide = !getGameInfoUIHide;
    }
    public void isGameInfoUIBtnOpen(bool isOpen, bool p_isFromGame = false)
    {
        SetGameinfoCounter();
        isFromGame = p_isFromGame;
        if (m_HideGroup == null || m_MarqueeUI == null) { return; }
        if (m_HideGroup.transform.parent != m_MarqueeUI.transform)
        {
            m_HideGroup.transform.SetParent(m_MarqueeUI.transform);
            m_HideGroup.transform.SetAsLastSibling();
        }
        getGameInfoUIHide = isOpen;
        GameInfoUIBtn.gameObject.SetActive(isOpen);
        HideTopBackBtn.gameObject.SetActive(isOpen);
    }

    private bool isFromGame = false;


    /// <summary>
    /// point for hide delay
    /// </summary>
    private bool ishide = false;
    /// <summary>
    /// in hideing point for disable click
    /// </summary>
    private bool ishideING = false;
    public void GameInfoUIHide(float durtime = 0.5f)
    {
        if (ishideING) { return; }
        ishideING = true;
        SetGameinfoCounter();
        if (isFromGame)
        {
            durtime = 0;
        }
        m_GameInfoUI.transform.DOKill();
        m_GameInfoUI.transform.DOLocalMoveY(400, durtime);
        if (m_MarqueeUI != null && !ishide)
        {
            m_MarqueeUI.transform.DOKill();
            m_MarqueeUI.transform.DOLocalMoveY(m_MarqueeUI.transform.localPosition.y + 80, durtime);
        }

        GameInfoUIBtn.transform.DOKill();
        GameInfoUIBtn.transform.DOLocalRotate(new Vector3(0, 0, 0), durtime);
        GameMain.instance.StartCoroutine(DelayHideUI(durtime, true));
        ishide = true;
        isFromGame = false;
    }

    public void GameInfoUIShow(float durtime = 0.5f)
    {
        if (ishideING) { return; }
        ishideING = true;
        SetGameinfoCounter();
        if (isFromGame)
        {
            durtime = 0;
        }
        m_GameInfoUI.transform.DOKill();
        m_GameInfoUI.transform.DOLocalMoveY(320, durtime);
        if (m_MarqueeUI != null && ishide)
        {
            m_MarqueeUI.transform.DOKill();
            m_MarqueeUI.transform.DOLocalMoveY(m_MarqueeUI.transform.localPosition.y - 80, durtime);
        }
        GameInfoUIBtn.transform.DOKill();
        GameInfoUIBtn.transform.DOLocalRotate(new Vector3(0, 0, 180), durtime);
        if (GameMain.instance != null)
        {
            GameMain.instance.StartCoroutine(DelayHideUI(durtime, false));
        }

        ishide = false;
        isFromGame = false;
    }

    private IEnumerator DelayHideUI(float time, bool show)
    {
        if (!show)
        {
            HideTopBackBtn.gameObject.SetActive(show);
            m_GameInfoUI.gameObject.SetActive(!show);
        }
        yield return Yielders.GetWaitForSeconds(time);
        if (show)
        {
            HideTopBackBtn.gameObject.SetActive(show);
            m_GameInfoUI.gameObject.SetActive(!show);
        }
        ishideING = false;
    }
    #endregion
    public void SetGameinfoVisible(bool visible)
    {
        m_GameInfoUI.SetActive(visible);
        if (m_MarqueeUI != null)
        {
            m_MarqueeUI.SetActive(visible);
        }
    }

    #region HeadImageFlash
    public void HeadFlash()
    {
        Image img = GameObjectUtil.FindChildGameObjectByName(GameObjectUtil.FindChildGameObjectByName(m_GameInfoUI, "Head"), "light").GetComponent<Image>();
        img.DOKill();
        img.color = new Color(1, 1, 1, 0);
        img.DOFade(0.4f, 0.2f).SetLoops(6, LoopType.Yoyo);
    }
    #endregion
    #region ActiveAds
    private void checkActiveAdsList()
    {
        ActiveAdsController.checkActiveList((bool enable) =>
        {
            showActiveAdsBtn(enable);
        });
    }
    private void showActiveAdsBtn(bool enable)
    {
        Button AdsBtn = m_ActiveAdsBtn.GetComponent<Button>();
        Image AdsBtnImage = m_ActiveAdsBtn.GetComponent<Image>();
        RectTransform AdsRec = m_ActiveAdsBtn.GetComponent<RectTransform>();
        float position_Y = AdsRec.anchoredPosition.y;
        float position_X = AdsRec.anchoredPosition.x;
        Action BtnShow = () =>
        {
            if (!isNewUIUX)
            {
                SetAdsActive(true);
                AdsBtnImage.sprite = ActiveAdsController.verticalSprite;
                AdsBtnImage.type = Image.Type.Simple;
                Vector2 _Pose = new Vector2(575, position_Y);

                AdsRec.DOKill();
                AdsRec.DOAnchorPos(_Pose, 1.0f, true).SetDelay(0.05f).OnStart(() =>
                {
                    AdsBtnImage.color = Color.white;
                }).OnComplete(() =>
                {
                    AdsBtn.interactable = true;
                });
            }
            else
            {
                AdsBtnImage.sprite = ActiveAdsController.verticalSprite;
                ActiveSwitchAdsUI(true);
            }
            
        };
        Action<bool> checkShow = (bool needShow) =>
        {
            if (needShow) { BtnShow(); }
            else
            {
                ActiveSwitchAdsUI(false);
            }
        };
        Action<bool> ControllerShow = (bool needShow) =>
        {
            if (isNewUIUX)
            {
                checkShow(needShow);
                return;
            }

            float dis = position_X - 575;
            if (0.1 >= dis)
            {
                Vector2 _Pose = new Vector2(770, position_Y);

                AdsRec.DOKill();
                AdsRec.DOAnchorPos(_Pose, 0, true).OnStart(() =>
                {
                    AdsBtn.interactable = false;
                }).OnComplete(() =>
                {
                    checkShow(needShow);
                });
            }
            else
            {
                checkShow(needShow);
            }
        };
        if (enable)
        {
            if (UtilityConfig.GetGameSetting().e_DepositMode == DepositMode.OfficalWeb && ActiveAdsController.adData.gameName == "DEPOSITMISSION")
                return;
            if (!DepositEventManager.instance.isDepositEventActive_FirstCheck || DepositEventManager.instance.isDepositEventAllClear_FirstCheck)
            {
                if (ActiveAdsController.adData.gameName == "DEPOSITEVENT")
                {
                    DepositEventManager.instance.isDepositEventActive_FirstCheck = false;
                    DepositEventManager.instance.isDepositEventAllClear_FirstCheck = false;
                    return;
                }
            }
            if (m_ActiveAdsBtn.activeSelf)
            { ControllerShow(true); }
            else
            {
                BtnShow();
            }
        }
        else
        {
            ControllerShow(false);
        }
    }

	private void OpenActiveAdsUI(GameObject obj)
	{
        UIManager.instance.SetWaitingUIshow(true, 9000166, false, 20f);
		UIManager.instance.AsyShowUI<ActiveAdsUI>();
	}

    /// <summary>
    /// 新UIUX，控制左上角按鈕是否顯示
    /// </summary>
    /// <param name="activeSwitch"></param>
    private void ActiveSwitchAdsUI(bool activeSwitch)
	{
        if (activeSwitch)
		{
            SetAdsActive(true);
            if (isNewUIUX)
			{
                m_GameListPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(1140, m_GameListPanel.GetComponent<RectTransform>().sizeDelta.y);
            }
		}
		else
		{
            SetAdsActive(false);
            if (isNewUIUX)
			{
                m_GameListPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(1140, m_GameListPanel.GetComponent<RectTransform>().sizeDelta.y);
            }
		}
	}
    #endregion
    #region RealTimeDailyTasks

    public void initDailyTasksUI(Action initCallBack)
    {
        List<Sprite> everyGameSprites = new List<Sprite>();
        Sprite[] spriteBox = m_GameListGrid.GetComponent<LobbyGameControl>().spriteBox;
        everyGameSprites = spriteBox.Where(item => item != null && item.name.Contains("LobbyGameBtn_")).ToList();
        DailyTasksController.Instance.InitDailyTasksUI(everyGameSprites, initCallBack);
    }

    private void showDailyTasksUI(bool enable)
    {
        DailyTasksController.Instance.ShowDailyTasksUI(enable);
    }

    private void checkMissionProgress()
    {
        DailyTasksController.Instance.CheckMissionProgress(true);
    }
    #endregion
    #region AllgameUi
    private bool m_ActiveAdsBtn_Swi = false;

	private void SetAdsActive(bool swi)
	{
		m_ActiveAdsBtn.SetActive(swi);
        m_ActiveAdsBtn_Swi = swi;
	}
	/// <summary>
	/// 設定活動圖標於當前服務器設定的狀態
	/// </summary>
	/// <param name="swi"></param>
	private void SetAdsShowActive(bool swi)
	{
        if (swi)
		{
            if (m_ActiveAdsBtn_Swi)
            {
                m_ActiveAdsBtn.SetActive(true);
            }
            else
            {
                m_ActiveAdsBtn.SetActive(false);
            }
        }
        else
		{
            m_ActiveAdsBtn.SetActive(false);
        }
	}
    #endregion
    private void UpdateGameList()
    {
        MessageHandler.instance.send(MessageTypeID.C_LOBBY_HALLTYPELIST_REQUEST, MessageTypeID.S_LOBBY_HALLTYPELIST_RESPONSE, null, Receive_S_LOBBY_HALLTYPELIST_RESPONSE, null, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOGIN);
    }

    /// <summary>
    /// 接收服务器回FnboRoomListJP
    /// </summary>
    private void Receive_S_LOBBY_HALLTYPELIST_RESPONSE(object obj)
    {
        SLobbyHallListResponse response = obj as SLobbyHallListResponse;
        if (response == null || !MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString()))
        {
            Debuger.LogError("faild Receive_S_LOBBY_HALLTYPELIST_RESPONSE");
            return;
        }
        User.instance.GameList = response.getDataList();
        User.instance.GameActivitySettings = response.getGameActivitySettings();
        Debuger.Log("success Receive_S_LOBBY_HALLTYPELIST_RESPONSE");
        GameListUIInit();
    }

    public void IfNoMoney_Call_RegisterUI(MessageBoxUI.VoidDelegate del = null)
    {
        MessageBoxUI messageBoxUi = UIManager.instance.GetUI<MessageBoxUI>();

        if (User.instance.userData.TrialAccount)
        {
            string content = StringTable_AMFConfig.instance.GetString(60200193);
            string WindowTitle1 = StringTable_AMFConfig.instance.GetString(1300007);
            string WindowTitle2 = StringTable_AMFConfig.instance.GetString(60200192);
            messageBoxUi.ShowCustomWindow(content, MessageBoxType.BOX_Custom_2btn, WindowTitle1, WindowTitle2, null, _e => {
                OpenRegisterUI(null);
            }, del);
        }
        else
        {
            string content = StringTable_AMFConfig.instance.GetString(60200190);
            string WindowTitle1 = StringTable_AMFConfig.instance.GetString(60200191);
            string WindowTitle2 = StringTable_AMFConfig.instance.GetString(60200192);
            messageBoxUi.ShowCustomWindow(content, MessageBoxType.BOX_Custom_2btn, WindowTitle1, WindowTitle2, null, _e => {
                OpenDepositUI(null);

            }, del);

        }
    }

    public void SetLvExpBar(decimal nowValue, decimal maxValue)
    {
		if (isNewUIUX)
		{
            m_ExpBar.fillAmount = (float)(nowValue / maxValue);
        }
    }

    public void SetLottery(int cardCount)
    {
		if (isNewUIUX)
		{
			if (m_RightBar_LotterItem != null)
			{
				GameObjectUtil.FindChildGameObjectByName(m_RightBar_LotterItem, "LotteryCountText").GetComponent<Text>().text = cardCount.ToString();
			}
			if (m_LotteryBtn != null)
			{
				GameObjectUtil.FindChildGameObjectByName(m_LotteryBtn, "LotteryCountText").GetComponent<Text>().text = cardCount.ToString();
			}
		}
    }

    public void SetLotteryBtnPlaying(bool isPlaying)
    {
		if (isNewUIUX)
		{
			if (m_RightBar_LotterItem != null)
			{
				GameObjectUtil.SetGobjActive(GameObjectUtil.FindChildGameObjectByName(m_RightBar_LotterItem, "Lottery_Playing"), isPlaying);
			}
			if (m_LotteryBtn != null)
			{
				GameObjectUtil.SetGobjActive(GameObjectUtil.FindChildGameObjectByName(m_LotteryBtn, "Lottery_Playing"), isPlaying);
			}
		}
	}

	public void SetLotteryBtnActive(bool isActive)
	{
		if (isNewUIUX)
		{
			if (m_RightBar_LotterItem != null)
			{
				GameObjectUtil.SetGobjActive(m_RightBar_LotterItem, isActive);
			}
			if (m_LotteryBtn != null)
			{
				GameObjectUtil.SetGobjActive(m_LotteryBtn, isActive);
			}
		}

	}

    private const int LeastMoneyToShowDepositAds = 5000;
    public void OpenActiveDepositAdsUI(Action initCallBack = null)
    {
        if (LoginConfig.IsActiveDepositAdsDontAsk)
        {
            if (initCallBack != null) { initCallBack(); }
        }
		else if (LoginConfig.IshasFirstRewardPlayer)
        {
            if (initCallBack != null) { initCallBack(); }
        }
        else if (User.instance.userData.IsFreePlayer() || User.instance.userData.CurrentCoins < (decimal)LeastMoneyToShowDepositAds)
        {
            UIManager.instance.AsyShowUI<ActiveDepositAdsUI>((UIBase a) =>
            {
                if (initCallBack != null) { initCallBack(); }
            }, initCallBack != null);
        }
        else
        {
            if (initCallBack != null) { initCallBack(); }
        }
    }

    #region use as the sconear
    public void OnlyShowLobbyUI(bool visible)
    {
        GameObjectUtil.SetGobjActive(m_LobbyUI, visible);
        if (isNewUIUX)
        {
            SetReturnBtnImage(visible);
            RightBar_OpenCloseAllUI(!visible);
            if (ChatMain.instance != null)
            {
                ChatMain.instance.setGaameListActive(visible);
            }
            if (visible)
            {
                m_GameInfoBG.SetSprite(0);
            }
            else
            {
                m_GameInfoBG.SetSprite(1);
            }
        }
    }

    public void UpBannerGoldLineControl(bool swi)
	{
		if (isNewUIUX)
		{
			m_GameInfoUI_BG_BAR.SetActive(swi);
		}
	}

	public void SetCharacterCardShowData(int cardLevel)
    {
        if (isNewUIUX)
        {
            #region Set spite
            m_PlayerInfoBord.GetComponent<ImageSpriteTempSet>().SetSprite((int)cardLevel);
            #endregion
            #region Set Text Color
            SetLevelTextColor(cardLevel);
            #endregion
            #region Set Icon Effect
            if (cardLevel > 3)
            { m_PlayerInfoBord.GetComponent<Image>().material = m_PlayerInfoMaterial; }
            else { m_PlayerInfoBord.GetComponent<Image>().material = null; }

            #endregion
        }

    }

    private void SetReturnBtnImage(bool isLobby)
    {

        if (isLobby)
        {
            m_LobbyReturn.GetComponent<ImageSpriteTempSet>().SetSprite(0);
        }
        else
        {
            m_LobbyReturn.GetComponent<ImageSpriteTempSet>().SetSprite(1);
        }
    }

    private void SetLevelTextColor(int cardLevel)
    {
        switch (cardLevel)
        {
            case 0:
                if (m_LevelText != null)
                    m_LevelText.color = "ffffff".ToColor();
                if (m_LevelText_OutLine != null)
                    m_LevelText_OutLine.effectColor = "00000000".ToColor();
                break;
            case 1:
                if (m_LevelText != null)
                    m_LevelText.color = "ffffff".ToColor();
                if (m_LevelText_OutLine != null)
                    m_LevelText_OutLine.effectColor = "00000000".ToColor();
                break;
            case 2:
                if (m_LevelText != null)
                    m_LevelText.color = "000000".ToColor();
                if (m_LevelText_OutLine != null)
                    m_LevelText_OutLine.effectColor = "cfced1".ToColor();
                break;
            case 3:
                if (m_LevelText != null)
                    m_LevelText.color = "4d0001".ToColor();
                if (m_LevelText_OutLine != null)
                    m_LevelText_OutLine.effectColor = "fff15b".ToColor();
                break;
            case 4:
                if (m_LevelText != null)
                    m_LevelText.color = "000000".ToColor();
                if (m_LevelText_OutLine != null)
                    m_LevelText_OutLine.effectColor = "ffffff".ToColor();
                break;
            case 5:
                if (m_LevelText != null)
                    m_LevelText.color = "ffebad".ToColor();
                if (m_LevelText_OutLine != null)
                    m_LevelText_OutLine.effectColor = "000000".ToColor();
                break;
            default:
                if (m_LevelText != null)
                    m_LevelText.color = "ffffff".ToColor();
                if (m_LevelText_OutLine != null)
                    m_LevelText_OutLine.effectColor = "dbdbdb".ToColor();
                break;
        }
    }

    #endregion

    private void ReqGET_LOTTERY_PLAYER()
    {
        MessageHandler.instance.send(MessageTypeID.C_ZONE_GET_LOTTERY_PLAYER, MessageTypeID.S_ZONE_GET_LOTTERY_PLAYER, null, RecvGET_LOTTERY_PLAYER);
    }
    private void RecvGET_LOTTERY_PLAYER(object obj)
    {
        SLotteryPlayerDetailsResponse res = obj as SLotteryPlayerDetailsResponse;
        if (res == null) { return; }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(res.errorCode.ToString())) { return; }

        User.instance.userData.LotteryCount = (res.currentLotteryNumberList != null) ? res.currentLotteryNumberList.Count : 0;

        Debuger.LogError("摸彩券 活動時間  : " + res.nowDate);
        SetLotteryBtnActive((res.nowDate > 0));
    }

    #region 主畫面右邊提示按鈕
    bool m_IsInitShowHint = false;
    private int m_HintRightBarTimes = 0;

    private int m_HintRightBarTap = 0;

    private Vector3 m_OpenPosition = new Vector3(590, 0.1f, 0);

    public void ShowRightBarHint()
    {
        m_IsInitShowHint = false;

        m_IsTapRightBar = false;

        GameMain.instance.StartCoroutine(InitHintRightBar());
    }
    IEnumerator InitHintRightBar()
    {
        m_RightBarUI.transform.localPosition = m_OpenPosition;

        GameObjectUtil.SetGobjActive(m_RightBar_OpenBtn, false);

        GameObjectUtil.SetGobjActive(m_RightBar_CloseBtn, true);

        RightBar_OpenCloseAllUI(true);

        m_IsInitShowHint = true;
        yield return Yielders.GetWaitForSeconds(1);

        if (!m_IsTapRightBar)
        {
            RightBar_OpenCloseSwi(false);
        }

    }

    private bool m_IsTapRightBar = false;
    #endregion

    /// <summary>
    /// GameToMainstage Interface
    /// </summary>
    public interface MainStageInterface
    {
        void LastPage();
        void BackMainStage();
        bool isPlaying();
    }
}
