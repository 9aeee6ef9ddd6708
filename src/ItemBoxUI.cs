/*
 * Runs the item box panel: an account page and a character page of items in a looping scroll grid,
 * a detail window for the picked item, a use window with a target picker, and a get window that
 * shows received items one at a time. init must run before showUI, because findUnitObject fills
 * every widget field and setUnitEvent hooks handlers onto those widgets. Opening a page goes
 * openBackpack → (server request or ItemBoxController.UpdateItemList) → setBackpackTag →
 * initItemListGridGoup → initItemGridScroll. setItemDetailWindow stores the picked item in
 * useItemData, and the use, upgrade and key handlers all read that field. itemGetList with
 * getCardnum, and the Temp_ChangeGoldCard pair, carry state between server responses and later
 * clicks.
 */
using System;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UISpace;
using UISpace.Button;
using UnityEngine;
using UnityEngine.UI;
using Global;

/// <summary>
/// Built on the Third UI layer. The two interfaces let hotkey code move a highlight left and right
/// between use-window buttons and press the highlighted one with Enter.
/// </summary>
public class ItemBoxUI : UIBase, RLBtnInterface, EnterInterface
{
    /// <summary>
    /// Picks the source list that fills the grid. ReqBonusPack also sends it to the server as a
    /// pack type byte: 0 for AccountBackpack, 1 for CharacterBackpack.
    /// </summary>
    public enum PageType
    {
        AccountBackpack,
        CharacterBackpack
    }

    #region UnitObject

    /// <summary>
    /// Holds one GameObject passed in from outside. SetAndClearMoneyText destroys the previous one
    /// before storing a new one, so at most one is kept here.
    /// </summary>
    private GameObject mMoneyTextObj;
    private Text m_DimonNum;
    private GameObject m_CloseBtn;
    private GameObject m_BlockPage;
    private GameObject m_ReFreshBtn;
    /// <summary>
    /// Shown only on the character page, where its interactable state comes from the controller's
    /// ishaveGoldCoinCard. showUI turns it off for free players. It also hosts the delayed
    /// coroutine that requests the next gold coin batch.
    /// </summary>
    private ButtonEx m_GetAllCoinBtn;
    /// <summary>
    /// Covers the coin button when the user is a free player; showUI hides it for everyone else.
    /// </summary>
    private GameObject m_DisableMask;
    /// <summary>
    /// Loaded through ResourceCenter rather than found in the hierarchy. Its name is handed to the
    /// loop scroll as the cell prefab name.
    /// </summary>
    private GameObject m_ItemPrefab;
    public GameObject getItemPrefab { get { return m_ItemPrefab; } }

    private TagChangeIcon m_AccountBackpack_Tag;
    private TagChangeIcon m_CharacterBackpack_Tag;
    /// <summary>
    /// Red-dot marker on the account tab. It is shown when the last account list response held at
    /// least one item and hidden otherwise.
    /// </summary>
    private GameObject m_AccountBackpack_Notify;

    /// <summary>
    /// Detail window for the picked item. hideUI closes it before the get window and after the use
    /// window.
    /// </summary>
    private GameObject m_ItemDetailWindow;
    private Text m_Detail_DimonNum;
    private Text m_Detail_LockTime;
    private GameObject m_Detail_CloseBtn;
    private GameObject m_Detail_BlockPage;
    private GameObject m_Detail_UpgradeBtn;
    private GameObject m_Detail_UseItemBtn;

    /// <summary>
    /// Window that shows one received item at a time. Each close steps it to the next item in
    /// itemGetList.
    /// </summary>
    private GameObject m_ItemGetWindow;
    /// <summary>
    /// Faded from 0 to 1 each time a new received item is shown.
    /// </summary>
    private CanvasGroup m_ItemGetWindow_CanvasGroup;
    private Text m_GetWindow_Info;
    private GameObject m_GetWindow_CloseBtn;
    private GameObject m_GetWindow_BlockPage;
    private GameObject m_GetWindow_ItemInfo;
    private Image m_GetWindow_ItemInfo_Icon;
    private Text m_GetWindow_ItemInfo_Title;
    private Text m_GetWindow_ItemInfo_Info;
    private Text m_GetWindow_ItemInfo_BetValue;
    private GameObject m_GetWindow_ItemLv;
    private GameObject m_GetWindow_DimonInfo;

    /// <summary>
    /// Widgets inside the detail window. The public getters below expose three of them to other
    /// classes.
    /// </summary>
    private GameObject m_ItemInfo;
    private Image m_ItemInfo_Icon;
    private Image m_ItemInfo_Flash;
    private Text m_ItemInfo_Title;
    private Text m_ItemInfo_Info;
    private Text m_ItemInfo_BetValue;
    private GameObject m_ItemLv;
    private GameObject m_DimonInfo;
    private GameObject m_DimonMask;
    public GameObject getDimonMask { get { return m_DimonMask; } }
    public GameObject getDimonInfo { get { return m_DimonInfo; } }
    public GameObject getItemLv { get { return m_ItemLv; } }

    /// <summary>
    /// Use window: a title, a target or content input, a dropdown of names, and OK and cancel
    /// buttons.
    /// </summary>
    private GameObject m_UseWindow;
    private GameObject m_UseWindow_CloseBtn;
    private GameObject m_UseWindow_BlockPage;
    private GameObject m_UseWindow_CancelBtn;
    private GameObject m_UseWindow_DefineBtn;
    private Text m_UseWindow_Title;
    private InputField m_UseWindow_ContentInput;
    #endregion

    #region Constant

    /// <summary>
    /// 顯示於一個頁面的道具數量
    /// </summary>
    private const int PageOfItemCount = 15;

    /// <summary>
    /// 道具上限數量
    /// </summary>
    private const int TotalOfItemCount = 40;

    /// <summary>
    /// 道具GridHeight
    /// </summary>
    private const int ItemGridHeight = 198;

    private const string ItemIconPath = "Texture/ItemsIcon/";

    private const string DetailIconPath = "Texture/ItemsIcon/";

    /// <summary>
    /// Prefab names loaded from Prefabs/UI/ and placed as children of this UI's root when a name
    /// change or gold coin summary is needed.
    /// </summary>
    private const string ChangeNameWindow = "ChangeNameWindow";
    private const string GetAllCoinWindow = "GetAllCoinWindow";


    #endregion

    #region Variable

    /// <summary>
    /// 使用道具的資訊
    /// </summary>
    private SSimpleItem useItemData;

    /// <summary>
    /// Exposes the fallback icon. It is the sprite the detail icon had when findUnitObject ran,
    /// before any item icon was assigned.
    /// </summary>
    public Sprite getItemDefaultSprite { get { return ItemDefaultSprite; } }

    /// <summary>
    /// 預設圖片
    /// </summary>
    private Sprite ItemDefaultSprite;

    /// <summary>
    /// Cached ItemBoxController singleton, filled in findUnitObject.
    /// </summary>
    private ItemBoxController m_ItemBoxController;

    /// <summary>
    /// Starts as AccountBackpack, the enum's first value. Only setBackpackTag writes it, and it
    /// persists between shows, so showUI reopens the last page.
    /// </summary>
    private PageType nowPageType;
    public PageType getNowPageType { get { return nowPageType; } }

    /// <summary>
    /// Entries for the grid. Before each grid rebuild, every non-null entry gets AlphaReflash.
    /// </summary>
    public System.Collections.Generic.List<ItemBoxEntry> mItemBoxEntryS = new System.Collections.Generic.List<ItemBoxEntry>();

    /// <summary>
    /// Defaults to 4. Other classes may read or change it through the property.
    /// </summary>
    private int RowCountPage = 4;
    public int getRowCountPage { get { return RowCountPage; } set { RowCountPage = value; } }

    private LoopVerticalScrollRect m_ItemGridScroll_Loop;

    /// <summary>
    /// Lists the player first, then online friends. Picking an entry copies that entry's raw name
    /// into the use window input.
    /// </summary>
    private Dropdown m_Dropdown;
    private Text m_Dropdown_Text;

    /// <summary>
    /// Custom button reveals the free-text input; the mask behind it, when clicked with an empty
    /// input, restores the default name and hides the input again.
    /// </summary>
    private GameObject m_CustomBtn;
    private GameObject m_InputMask;
    #endregion

    public ItemBoxUI():base(Layer.Third)
    {
        
    }

    /// <summary>
    /// Clears the controller's detail dictionary and registers this UI with the controller before
    /// looking up widgets. findUnitObject must run before setUnitEvent, which hooks handlers onto
    /// the objects it found.
    /// </summary>
    public override void init( )
    {   		
        ItemBoxController.Instance.clearDetailInfoDic();
        ItemBoxController.Instance.SetItemBoxUI();
        findUnitObject();
        setUnitEvent();
    }

    public override void showUI()
    {		
        // Listens for server pushes of received items while the panel is open; the final close in
        // hideUI removes this listener.
        MessageHandler.instance.AddBoradcastListener( MessageTypeID.S_ITEM_BROADCAST_GET_ITEMS , Receive_S_ITEM_BROADCAST_GET_ITEMS );

        UIManager.instance.SetWaitingUIshow(false, 0);

        // Empties the grid before openBackpack rebuilds it for the remembered page.
        m_ItemGridScroll_Loop.ClearCells();
        openBackpack(nowPageType);
        // Turns the controller's download flag off after the page has been opened.
        m_ItemBoxController.SetDonwLoadInfo(false);
		
		// Runs after openBackpack, so for free players this overrides the interactable value that
		// setBackpackTag just gave the coin button.
		if( User.instance.userData.IsFreePlayer() )
		{
			m_GetAllCoinBtn.interactable = false;
			m_DisableMask.SetActive(true);
		}else{
			m_DisableMask.SetActive(false);
		}

        base.showUI();
        // Lets Esc call hideUI and adds this UI to the hotkey list. Both are undone on the final
        // close.
        HotKeyManager.Escmanger.Add(hideUI);
        HotKeyManager.HotkeyObjList.Add(this);
    }

    /// <summary>
    /// Closes one layer per call, innermost first: the use window, then the detail window, then the
    /// get window, and only when none is open does it close the whole panel. The close buttons,
    /// block pages and Esc all go through here.
    /// </summary>
    public override void hideUI()
    {
        // Plays the close sound only when Escape was pressed this frame, because buttons already
        // play their own sound through ButtonEffectSoundListener.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
        }

        if (m_UseWindow.activeSelf)
        {
            initItemUseWindow();
        }
        else if (m_ItemDetailWindow.activeSelf)
        {
            initItemDetailWindow();
        }
        else if (m_ItemGetWindow.activeSelf)
        {
            // Stops the running fade without completing it, then calls setItemGetWindow with the
            // same list. That shows the next received item, or ends the sequence when getCardnum
            // has reached the list's end.
            m_ItemGetWindow_CanvasGroup.alpha = 0f;
            m_ItemGetWindow_CanvasGroup.DOKill(false);
            setItemGetWindow(itemGetList);
        }
        else
        {
            // Final close: reset the detail window, drop the controller's cached sprites, stop
            // listening for broadcasts, and clear the Esc handlers. Clear removes every handler in
            // Escmanger, not just this one.
            initItemDetailWindow();
            m_ItemBoxController.ClearItemSpriteDic();
            MessageHandler.instance.RemoveBoradcastListener( MessageTypeID.S_ITEM_BROADCAST_GET_ITEMS );
            HotKeyManager.Escmanger.Clear();
            HotKeyManager.HotkeyObjList.Remove(this);
            base.hideUI();
        }
    }

    public override void Update( float dt )
    {
        
    }

    /// <summary>
    /// Always reports the event as handled.
    /// </summary>
    public override bool HandleEvent( GameEventArgs evt )
    {
        return true;
    }

    /// <summary>
    /// Replaces the stored money object and destroys the previous one if there was one.
    /// </summary>
    public void SetAndClearMoneyText(GameObject moneyObj)
    {
        if(mMoneyTextObj != null)
        {
            GameObject.Destroy(mMoneyTextObj);
        }

        mMoneyTextObj = moneyObj;
    }

    /// <summary>
    /// Public entry to setItemDetailWindow. RecvItemUpgrade calls it with isUpgrde true to play the
    /// upgrade flash.
    /// </summary>
    public void SetItemDetailWindow(SSimpleItem itemData,bool isUpgrde = false){

        setItemDetailWindow(itemData,isUpgrde);
    }

    /// <summary>
    /// Rebuilds the grid only while the character page is open; on the account page it does
    /// nothing.
    /// </summary>
    public void TrytoFreshCharacterBackpack()
    {
        if (nowPageType == ItemBoxUI.PageType.CharacterBackpack)
        {
            openBackpack(ItemBoxUI.PageType.CharacterBackpack);
        }
    }

    /// <summary>
    /// Public entry that asks for confirmation before opening a bonus pack.
    /// </summary>
    public void EntryUseBonusPack(string itemSn)
    {
        UseBonusPack(itemSn);
    }

    /// <summary>
    /// 關閉道具箱並開啟儲值介面
    /// </summary>
    /// <param name="obj">Object.</param>
    public void CloseItemBoxToDeposite(object obj)
    {
        if (m_UseWindow.activeSelf)
        {
            initItemUseWindow();
        }
        if (m_ItemDetailWindow.activeSelf)
        {
            initItemDetailWindow();
        }
        if (m_ItemGetWindow.activeSelf)
        {
            initItemGetWindow();
        }
        hideUI();
        UIManager.instance.GetUI<DepositUI>().showUI();
    }
 #region Private

    /// <summary>
    /// 尋找UnitObject
    /// </summary>
    private void findUnitObject()
    {
        // All paths are relative to the panel root. Find returns null for a missing child, so the
        // GetComponent or gameObject call after it would throw. initItemGetWindow and
        // setDropdownInfo call this again when some of their fields are null.
        Transform tranRoot = UIGameObject.transform;

        
        m_DimonNum = tranRoot.Find("DimonNum/Text").GetComponent<Text>();
        m_CloseBtn = tranRoot.Find("CloseBtn").gameObject;
        m_BlockPage = tranRoot.Find("BG/BlockPage").gameObject;
        m_ReFreshBtn = tranRoot.Find("ReFreshBtn").gameObject;
        m_GetAllCoinBtn = tranRoot.Find("GetAllCoinBtn").GetComponent<ButtonEx>();
        m_DisableMask = tranRoot.Find("DisableMask").gameObject;

        m_AccountBackpack_Tag = tranRoot.Find("Backpack/PageTag/AccountBackpackTag").GetComponent<TagChangeIcon>();
        m_CharacterBackpack_Tag = tranRoot.Find("Backpack/PageTag/CharacterBackpackTag").GetComponent<TagChangeIcon>();
        m_AccountBackpack_Notify = tranRoot.Find("Backpack/PageTag/AccountBackpackTag/Notify").gameObject;

        m_ItemPrefab = ResourceCenter.instance.getResource("ItemEntry",".prefab", "Prefabs/UI/")as GameObject;

        m_ItemDetailWindow = tranRoot.Find("ItemDetailWindow").gameObject;
        m_Detail_DimonNum = tranRoot.Find("ItemDetailWindow/DimonNum/Text").GetComponent<Text>();
        m_Detail_LockTime = tranRoot.Find("ItemDetailWindow/LockTime/Text").GetComponent<Text>();
        m_Detail_CloseBtn = tranRoot.Find("ItemDetailWindow/CloseBtn").gameObject;
        m_Detail_BlockPage = tranRoot.Find("ItemDetailWindow/BG/BlockPage").gameObject;
        m_Detail_UpgradeBtn = tranRoot.Find("ItemDetailWindow/UpgradeBtn").gameObject;
        m_Detail_UseItemBtn = tranRoot.Find("ItemDetailWindow/UseItemBtn").gameObject;
        m_ItemInfo = tranRoot.Find("ItemDetailWindow/ItemInfo").gameObject;
        m_ItemInfo_Icon = tranRoot.Find("ItemDetailWindow/ItemInfo/Icon").GetComponent<Image>();
        // Read before any item icon is assigned, so it keeps the prefab's own sprite as the
        // fallback icon.
        ItemDefaultSprite = m_ItemInfo_Icon.sprite;
        m_ItemInfo_Flash = tranRoot.Find("ItemDetailWindow/ItemInfo/Flash").GetComponent<Image>();
        m_ItemInfo_Title = tranRoot.Find("ItemDetailWindow/ItemInfo/Title").GetComponent<Text>();
        m_ItemInfo_Info = tranRoot.Find("ItemDetailWindow/ItemInfo/ScrollView/Viewport/Info").GetComponent<Text>();
        m_ItemInfo_BetValue = tranRoot.Find("ItemDetailWindow/ItemInfo/BetValue/Value/Text").GetComponent<Text>();
        m_ItemLv = tranRoot.Find("ItemDetailWindow/ItemInfo/ItemLv").gameObject;
        m_DimonInfo = tranRoot.Find("ItemDetailWindow/DimonInfo").gameObject;
        m_DimonMask = tranRoot.Find("ItemDetailWindow/DimonMask").gameObject;

        m_ItemGetWindow = tranRoot.Find("ItemGetWindow").gameObject;
        // Get-window children are looked up relative to the get window itself, not the panel root.
        m_GetWindow_Info = m_ItemGetWindow.transform.Find("BG/Info").GetComponent<Text>();
        m_GetWindow_CloseBtn = m_ItemGetWindow.transform.Find("CloseBtn").gameObject;
        m_GetWindow_BlockPage = m_ItemGetWindow.transform.Find("BG/BlockPage").gameObject;
        m_GetWindow_ItemInfo = m_ItemGetWindow.transform.Find("ItemInfo").gameObject;
        m_GetWindow_ItemInfo_Icon = m_GetWindow_ItemInfo.transform.Find("Icon").GetComponent<Image>();
        m_GetWindow_ItemInfo_Title = m_GetWindow_ItemInfo.transform.Find("Title").GetComponent<Text>();
        m_GetWindow_ItemInfo_Info = m_GetWindow_ItemInfo.transform.Find("ScrollView/Viewport/Info").GetComponent<Text>();
        m_GetWindow_ItemInfo_BetValue = m_GetWindow_ItemInfo.transform.Find("BetValue/Value/Text").GetComponent<Text>();
        m_GetWindow_ItemLv = m_GetWindow_ItemInfo.transform.Find("ItemLv").gameObject;

        m_UseWindow = tranRoot.Find("ItemUseWindow").gameObject;
        m_UseWindow_CloseBtn = tranRoot.Find("ItemUseWindow/CloseBtn").gameObject;
        m_UseWindow_BlockPage = tranRoot.Find("ItemUseWindow/BG/BlockPage").gameObject;
        m_UseWindow_CancelBtn = tranRoot.Find("ItemUseWindow/CancelBtn").gameObject;
        m_UseWindow_DefineBtn = tranRoot.Find("ItemUseWindow/DefineBtn").gameObject;
        m_UseWindow_Title = tranRoot.Find("ItemUseWindow/Title").GetComponent<Text>();
        m_UseWindow_ContentInput = tranRoot.Find("ItemUseWindow/ContentInput").GetComponent<InputField>();
        m_ItemBoxController = ItemBoxController.Instance;
        m_ItemGridScroll_Loop = tranRoot.Find("Backpack/ItemListGrid_Loop").GetComponent< LoopVerticalScrollRect>();
        m_Dropdown = tranRoot.Find("ItemUseWindow/Dropdown").gameObject.GetComponent<Dropdown>();
        m_Dropdown_Text = tranRoot.Find("ItemUseWindow/Dropdown/Label").gameObject.GetComponent<Text>();
        m_CustomBtn = tranRoot.Find("ItemUseWindow/CustomBtn").gameObject;
        m_InputMask = tranRoot.Find("ItemUseWindow/mask").gameObject;

        // Star display on the get window's item card; setItemGetWindow sets its level from the
        // item's refine level.
        m_ItemCardStar = m_GetWindow_ItemInfo.GetComponent<ItemCardStar>();

        m_ItemGetWindow_CanvasGroup = m_ItemGetWindow.GetComponent<CanvasGroup>();
        // Wait overlay shown while gold coin batches are in progress.
        Wait = tranRoot.Find("Wait").gameObject;
    }

    /// <summary>
    /// 設置事件行為
    /// </summary>
    private void setUnitEvent()
    {
        // Most handlers are appended with +=; the use-item button's handler further down is
        // assigned with =, which replaces any earlier handler.
        EventTriggerListener.Get(m_CloseBtn).onClick += ClickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_CloseBtn, EffectSound.UI_Close);
		
        // Block pages and close buttons all call ClickCloseBtn, and hideUI decides which layer
        // actually closes.
        EventTriggerListener.Get(m_BlockPage).onClick += ClickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_BlockPage, EffectSound.UI_Close);
		
        EventTriggerListener.Get(m_ReFreshBtn).onClick += ClickReFreshBtn;
        ButtonEffectSoundListener.SetButtonSound(m_ReFreshBtn, EffectSound.UI_Close);

        // Uses the ButtonEx Unity onClick rather than EventTriggerListener, so no sound is
        // attached here; the handler plays its own sound.
        m_GetAllCoinBtn.onClick.AddListener(ClickGetAllCoinBtnBtnBtn);

        EventTriggerListener.Get(m_Detail_CloseBtn).onClick += ClickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_Detail_CloseBtn, EffectSound.UI_Close);

        EventTriggerListener.Get(m_Detail_BlockPage).onClick += ClickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_Detail_BlockPage, EffectSound.UI_Close);

        EventTriggerListener.Get(m_GetWindow_CloseBtn).onClick += ClickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_GetWindow_CloseBtn, EffectSound.UI_Close);

        EventTriggerListener.Get(m_GetWindow_BlockPage).onClick += ClickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_GetWindow_BlockPage, EffectSound.UI_Close);

        EventTriggerListener.Get(m_Detail_UpgradeBtn).onClick += ClickUpgradeBtn;
        ButtonEffectSoundListener.SetButtonSound(m_Detail_UpgradeBtn, EffectSound.UI_Close);

        EventTriggerListener.Get(m_Detail_UseItemBtn).onClick = this.ClickUseItemBtn;
        ButtonEffectSoundListener.SetButtonSound(m_Detail_UseItemBtn, EffectSound.UI_Close);

        EventTriggerListener.Get(m_UseWindow_CloseBtn).onClick += ClickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_UseWindow_CloseBtn, EffectSound.UI_Close);

        EventTriggerListener.Get(m_UseWindow_BlockPage).onClick += ClickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_UseWindow_BlockPage, EffectSound.UI_Close);

        EventTriggerListener.Get(m_UseWindow_CancelBtn).onClick += ClickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_UseWindow_CancelBtn, EffectSound.UI_Close);

        // Both tabs share one handler, which tells them apart by GameObject name.
        EventTriggerListener.Get(m_AccountBackpack_Tag.gameObject).onClick += ClickTagBtn;
        ButtonEffectSoundListener.SetButtonSound(m_AccountBackpack_Tag.gameObject, EffectSound.UI_Close);

        EventTriggerListener.Get(m_CharacterBackpack_Tag.gameObject).onClick += ClickTagBtn;
        ButtonEffectSoundListener.SetButtonSound(m_CharacterBackpack_Tag.gameObject, EffectSound.UI_Close);

        EventTriggerListener.Get(m_CustomBtn).onClick += ClickCustomBtn;
        ButtonEffectSoundListener.SetButtonSound(m_CustomBtn, EffectSound.UI_Close);

        // Clicking the mask behind the free-text input runs SetInputName, which only acts when the
        // input is empty.
        EventTriggerListener.Get(m_InputMask).onClick += SetInputName;
    }

    /// <summary>
    /// ItemDetailWindow，初始化
    /// </summary>
    private void initItemDetailWindow()
    {
        // Resets the controller's detail dictionary and blanks every text before hiding the
        // window, so the next item does not show stale values.
        m_ItemBoxController.initDetailInfoDic();
        m_Detail_DimonNum.text = string.Empty;
        m_Detail_LockTime.text = string.Empty;
        m_ItemInfo_Title.text = string.Empty;
        m_ItemInfo_Info.text = string.Empty;
        // Moves the description text back to y = 0, so a long description that was scrolled starts
        // from the top next time.
        m_ItemInfo_Info.transform.localPosition = new Vector3(m_ItemInfo_Info.transform.localPosition.x, 0, 0);
        m_ItemInfo_BetValue.text = string.Empty;
        m_ItemDetailWindow.SetActive(false);
    }

    /// <summary>
    /// ItemGetWindow，初始化
    /// </summary>
    private void initItemGetWindow()
    {
        // Finds all widgets again if any get-window text reference is null; m_ItemCardStar is not
        // part of this check.
        if(m_GetWindow_Info == null || m_GetWindow_ItemInfo == null ||m_GetWindow_ItemInfo_Title == null ||
            m_GetWindow_ItemInfo_Info == null || m_GetWindow_ItemInfo_BetValue== null)
        {
            findUnitObject();
        }

        m_GetWindow_Info.text = string.Empty;
        // Level 0 clears the star display before the next item sets its own level.
        m_ItemCardStar.SetLv(0);
        m_GetWindow_ItemInfo_Title.text = string.Empty;
        m_GetWindow_ItemInfo_Info.text = string.Empty;
        m_GetWindow_ItemInfo_Info.transform.localPosition = new Vector3(m_GetWindow_ItemInfo_Info.transform.localPosition.x, 0, 0);
        m_GetWindow_ItemInfo_BetValue.text = string.Empty;
        m_ItemGetWindow.SetActive(false);
    }

    /// <summary>
    /// 設置detail的Upgrade按鈕，是否可以點按及相應的顯示
    /// </summary>
    /// <param name="costLis">The cost lis.</param>
    /// <param name="CanUpgrade">If set to <c>true</c> can upgrade.</param>
    private void setDetailUpgradeBtn(int[] costLis,bool CanUpgrade)
    {
        if(costLis == null)
        {
            m_Detail_UpgradeBtn.GetComponent<Button>().interactable = false;
            m_Detail_UpgradeBtn.GetComponent<EventTriggerListener>().enabled = false;
            m_Detail_UpgradeBtn.transform.Find("Text").GetComponent<Text>().color = new Color(0.5f,0.5f,0.5f);
        }
        else
        {
            if(CanUpgrade)
            {
                m_Detail_UpgradeBtn.GetComponent<Button>().interactable = true;
                m_Detail_UpgradeBtn.GetComponent<EventTriggerListener>().enabled = true;
                m_Detail_UpgradeBtn.transform.Find("Text").GetComponent<Text>().color = new Color(1f,1f,1f);
            }else{
                m_Detail_UpgradeBtn.GetComponent<Button>().interactable = false;
                m_Detail_UpgradeBtn.GetComponent<EventTriggerListener>().enabled = false;
                m_Detail_UpgradeBtn.transform.Find("Text").GetComponent<Text>().color = new Color(0.5f,0.5f,0.5f);
            }
        }
    }

    /// <summary>
    /// 設置detail的UseItem按鈕，是否可以點按及相應的顯示
    /// </summary>
    /// <param name="IsOpen">If set to <c>true</c> is open.</param>
    private void setDetailUseItemBtn(bool IsOpen)
    {
        if(IsOpen)
        {
            m_Detail_UseItemBtn.GetComponent<Button>().interactable = true;
            m_Detail_UseItemBtn.GetComponent<EventTriggerListener>().enabled = true;
            m_Detail_UseItemBtn.transform.Find("Text").GetComponent<Text>().color = new Color(1f,1f,1f);
        }
        else
        {
            m_Detail_UseItemBtn.GetComponent<Button>().interactable = false;
            m_Detail_UseItemBtn.GetComponent<EventTriggerListener>().enabled = false;
            m_Detail_UseItemBtn.transform.Find("Text").GetComponent<Text>().color = new Color(0.5f,0.5f,0.5f);
        } 
    }

    #region UseWindow

    /// <summary>
    /// ItemBoxUseInfo，初始化
    /// </summary>
    private void initItemUseWindow()
    {
        setDropdownInfo();
        m_UseWindow_Title.text = string.Empty;
        m_UseWindow_ContentInput.placeholder.GetComponent<Text>().text = string.Empty;
        m_UseWindow_ContentInput.gameObject.SetActive(false);
        m_InputMask.SetActive(false);
        m_UseWindow.SetActive(false);
    }

    private void setDropdownInfo()
    {
        // Keeps only friends whose isOnline is true, in friend-list order.
        List<PlayerSocialData> FriendList = ChatMain.instance.Network.friends.friendList.Where(friend => friend.isOnline == true).ToList();

        string MyNickName = User.instance.userData.NickName;
        PlayerSocialData playerMe = new PlayerSocialData(MyNickName, true, false);

        // Putting the player at index 0 makes the list non-empty and makes the player the default
        // target.
        FriendList.Insert(0, playerMe);

        if (FriendList.Count != 0)
        {
            m_Dropdown.options.Clear();

            for (int i = 0; i < FriendList.Count; i++)
            {
                // The option text is the nickname wrapped by NickNameFormat with colour #C00000;
                // the raw name is what goes into the input.
                m_Dropdown.options.Add(new Dropdown.OptionData() { image = null, text = User.NickNameFormat(FriendList[i].name, "#C00000") });
            }
            if (m_Dropdown == null || m_Dropdown_Text == null)
            {
                findUnitObject();
            }
            m_Dropdown_Text.text = User.NickNameFormat(FriendList[0].name, "#C00000");
            m_Dropdown.value = FriendList.IndexOf(FriendList[0]);

            // Old listeners are removed first, so exactly one listener stays and it captures this
            // call's FriendList. Picking entry i writes FriendList[i].name into the input.
            m_Dropdown.onValueChanged.RemoveAllListeners();
            m_Dropdown.onValueChanged.AddListener((int a) =>
            {
                m_UseWindow_ContentInput.text = FriendList[m_Dropdown.value].name;
            });

            m_UseWindow_ContentInput.text = FriendList[m_Dropdown.value].name;
        }

    }
    #endregion

    /// <summary>
    /// 打開背包
    /// </summary>
    /// <param name="type">Type.</param>
    private void openBackpack(PageType type)
    {
        if (type == PageType.AccountBackpack && m_ItemBoxController.IsCanAskAccountpack())
        {
            ReqGetAccountItemList();
        }
        else
        {
            m_ItemBoxController.UpdateItemList(type);
        }
        setBackpackTag(type);
    }

    /// <summary>
    /// 設置背包的分頁
    /// </summary>
    /// <param name="type">Type.</param>
    private void setBackpackTag(PageType type)
    {
        switch (type)
        {
            case PageType.AccountBackpack:      //帳號倉庫
                m_AccountBackpack_Tag.SetTage(true);
                m_CharacterBackpack_Tag.SetTage(false);
                m_GetAllCoinBtn.gameObject.SetActive(false);
                nowPageType = PageType.AccountBackpack;
                break;

            case PageType.CharacterBackpack:    //角色背包
                // Opening the character page clears any gold coin totals left over from an earlier
                // batch run.
                Temp_ChangeGoldCardList.Clear();
                Temp_ChangeGoldCardValue = 0;
                m_AccountBackpack_Tag.SetTage(false);
                m_CharacterBackpack_Tag.SetTage(true);
                m_GetAllCoinBtn.gameObject.SetActive(true);
                // The coin button is usable only when the controller reports at least a gold coin
                // card, per its ishaveGoldCoinCard flag.
                m_GetAllCoinBtn.interactable = m_ItemBoxController.ishaveGoldCoinCard;
                nowPageType = PageType.CharacterBackpack;
                break;
        }

        initItemListGridGoup();
    }

    /// <summary>
    /// 設置ItemDetailWindow，物品資訊
    /// </summary>
    /// <param name="itemData">Item data.</param>
    private void setItemDetailWindow(SSimpleItem itemData ,bool isUpgrde)
    {
        
        initItemDetailWindow();
        // Stored before the placeholder check so the click handlers see the same item and can
        // return early on "Nothing".
        useItemData = itemData;

        if (itemData.getItemId() == "Nothing")
        {
            return;
        }

		ItemData playerItemData = m_ItemBoxController.GetItem(itemData.getItemId());
		// Class id 12 and the not-items class both disable the use button; every other class
		// enables it.
		if(playerItemData.classId == 12 
            || playerItemData.classId == ItemBoxController.CLASS_ID_NOT_ITEMS)
		{
            setDetailUseItemBtn(false);
		}else{
			setDetailUseItemBtn(true);
		}

        m_Detail_DimonNum.text = User.instance.userData.Crystal.ToString();

		// Falls back to the default sprite when the controller has no icon for this icon id.
		Sprite spriteIcon = ItemBoxController.Instance.getItemIcon(playerItemData.iconId);
		if (spriteIcon != null)
		{
			m_ItemInfo_Icon.sprite = spriteIcon;
		}
		else
		{
			m_ItemInfo_Icon.sprite = ItemDefaultSprite;
				
		}

        if(isUpgrde)
        {
            // Fades the flash to 0.7 over 0.5 s, and the second yoyo loop brings it back over
            // another 0.5 s. The completion callback then fades it to 0 over 0.3 s, so it always
            // ends invisible whatever alpha it started from.
            m_ItemInfo_Flash.DOFade(0.7f,0.5f)
                .SetLoops(2,LoopType.Yoyo)
                .OnComplete(()=>{
                    m_ItemInfo_Flash.DOFade(0f,0.3f);
                });

            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_DoubleLight);
        }
		

		string refineAmountString=string.Empty;

		switch(playerItemData.classId)
		{

        case ItemBoxController.CLASS_ID_BUFF_CARD:
        case ItemBoxController.CLASS_ID_TREASURE:
            {
                // The first dynamic value is the amount, cast to int and formatted with group
                // separators under the current culture, e.g. 12500 → "12,500". It fills {0} in
                // both the name and description templates.
                refineAmountString = ((int)itemData.getDynamicValues()[0]).ToString("N0");
                m_ItemInfo_Title.text = string.Format(playerItemData.getItemName(), refineAmountString);
                m_ItemInfo_Info.text = string.Format(playerItemData.getItemfunctionDesc(), refineAmountString);
            }
            break;

        case ItemBoxController.CLASS_ID_BOX:
            {
                m_ItemInfo_Title.text = playerItemData.getItemName();
                // A header line, then one line per contained item taken from the dynamic values.
                // Buff and treasure children get their amount put into the name; key-class
                // children use a template that also shows refine level and count; the rest use
                // name and count only.
                m_ItemInfo_Info.text = StringTable_AMFConfig.instance.GetString( 6003103 ) + "\n";

                for (int i=0 ; i < itemData.getDynamicValues().Count ; i++ ) {
                    SSimpleItem item = itemData.getDynamicValues()[i] as SSimpleItem;
                    ItemData childItem = m_ItemBoxController.GetItem(item.getItemId());
                    string content = string.Empty;

                    if( childItem.classId == ItemBoxController.CLASS_ID_BUFF_CARD || childItem.classId == ItemBoxController.CLASS_ID_TREASURE)
                    {
                        string itemDynamic = System.Convert.ToInt32(item.getDynamicValues()[ 0 ]).ToString("N0");
                        content = string.Format( childItem.getItemName() , itemDynamic );
                    }
                    else {
                        content = childItem.getItemName();
                    }

                    if( childItem.classId == ItemBoxController.CLASS_ID_BOX_KEY ) {
                        m_ItemInfo_Info.text += string.Format( StringTable_AMFConfig.instance.GetString( 6003104 ) , item.getRefineLevel() , content , item.getCount() ) + "\n"; //刷新
                    } else {
                        m_ItemInfo_Info.text += string.Format( StringTable_AMFConfig.instance.GetString( 6003105 ) , content , item.getCount() ) + "\n"; //刷新
                    }

                    
                }
                                 
            }
            break;

        case ItemBoxController.CLASS_ID_TREASURE_CHEST:
            {

                // The name comes from the controller. The fixed reward list is always listed. The
                // VIP header and VIP list are added only when extraGetVipLevel is above 0 and the
                // VIP list is non-empty.
                m_ItemInfo_Title.text = m_ItemBoxController.getTREASURE_Name(itemData,playerItemData);
                if (playerItemData.extraGetVipLevel <= 0 || playerItemData.vipExtraGetItemListClient.Count <= 0)
                {
                    m_ItemInfo_Info.text = StringTable_AMFConfig.instance.GetString(6003103) + "\n";
                    for (int i = 0; i < playerItemData.fixItemListClient.Count; i++)
                    {
                        m_ItemInfo_Info.text += m_ItemBoxController.additemString(playerItemData.fixItemListClient[i]);
                    }
                }
                else 
                {
                    m_ItemInfo_Info.text = StringTable_AMFConfig.instance.GetString( 6003103 ) + "\n";

                    for(int i=0;i<playerItemData.fixItemListClient.Count;i++ )
                    {
                            m_ItemInfo_Info.text+= m_ItemBoxController.additemString(playerItemData.fixItemListClient[i]);
                    }

                    m_ItemInfo_Info.text += string.Format( StringTable_AMFConfig.instance.GetString( 6003106 ) , playerItemData.extraGetVipLevel ) + "\n";

                    for(int i=0;i<playerItemData.vipExtraGetItemListClient.Count;i++ )
                    {
                        m_ItemInfo_Info.text+= m_ItemBoxController.additemString(playerItemData.vipExtraGetItemListClient[i]);
                    }

                    
                }
                              
            }
			break;

        default:
            {
                m_ItemInfo_Title.text = playerItemData.getItemName();
                m_ItemInfo_Info.text = playerItemData.getItemfunctionDesc();
                break;
            }
 
		}
		m_ItemInfo_BetValue.text = string.Empty;

        #region 升級部分
        // Only box-key items pass their per-level bet limits to the controller; for every other
        // class the list stays null.
        int refineLevel = itemData.getRefineLevel();
        int[] refine_CrystalCost =  playerItemData.refineCrystalCostList;
        int[] refine_BetMax = null;
        if(playerItemData.classId == ItemBoxController.CLASS_ID_BOX_KEY)
        {
            refine_BetMax = playerItemData.refineLevelBetCount;
        }

        m_ItemBoxController.setUpgradeInfo(itemData.getRefineLevel(),refine_CrystalCost,isUpgrde, refine_BetMax);

        long nowTime = User.instance.GameTime;
        long refineEndTime = itemData.getRefineEndTime();

        // Below refine level 5, only an unexpired lock time enables upgrading, with the end date
        // shown as yyyy-MM-dd. A past, non-zero end time shows text 8000175. A zero end time, or
        // one equal to the current game time, shows text 8000176. Both of those disable the
        // button.
        if (refineLevel < 5)        //小於max，但還有時限存在的時候可以升級
        {
            if (refineEndTime > nowTime)
            {
                m_Detail_LockTime.text = TimerManager.instance.transDateTime(itemData.getRefineEndTime(),LoginConfig.localTimeZone, 10000).ToString("yyyy-MM-dd");
                setDetailUpgradeBtn(refine_CrystalCost, true);
            }
            else if (refineEndTime < nowTime && refineEndTime!=0)   //已到期的話
            {
                m_Detail_LockTime.text = string.Format("<color=#00FF06FF>{0}</color>", StringTable_AMFConfig.instance.GetString(8000175));
                setDetailUpgradeBtn(refine_CrystalCost, false);
            }
            else  //這個值是當refineEndTime為0的時候(任意控制台開道具卡地話或是交易所買到的道具卡，沒有到期時間為無痛道具)
            {
                m_Detail_LockTime.text = string.Format("<color=#00FF06FF>{0}</color>",StringTable_AMFConfig.instance.GetString(8000176));
                setDetailUpgradeBtn(refine_CrystalCost, false);
            }
        }
        else//道具已達到最高升級
        {
            m_Detail_LockTime.text = string.Format("<color=#00FF06FF>{0}</color>",StringTable_AMFConfig.instance.GetString(8000176));
            setDetailUpgradeBtn(refine_CrystalCost, false);
        }

        #endregion
        m_ItemDetailWindow.SetActive(true);
    }
    /// <summary>
    /// Items from the last bonus pack or broadcast response. getCardnum is the index of the next
    /// one to show.
    /// </summary>
    System.Collections.Generic.List<SSimpleItem> itemGetList = new System.Collections.Generic.List<SSimpleItem>();

    /// <summary>
    /// 設置ItemGetWindow，取得道具視窗的物品資訊
    /// </summary>
    /// <param name="itemDataList">Item data list.</param>
    private void setItemGetWindow(System.Collections.Generic.List<SSimpleItem> itemDataList)
    {
        // Hides the window first; it is made active again only when there is an item to show.
        initItemGetWindow();

        if (itemDataList == null || itemDataList.Count == 0 || getCardnum >= itemDataList.Count)
        {
            IsGettingItem = false;
            TrytoFreshCharacterBackpack();
            return;
        }
        SSimpleItem itemData = itemDataList[getCardnum];

        if (itemDataList[getCardnum].getItemId() == "Nothing")
        {
            IsGettingItem = false;
            TrytoFreshCharacterBackpack();
            return;
        }

        var playerItemData = m_ItemBoxController.GetItem(itemData.getItemId());
		Sprite spriteIcon = ItemBoxController.Instance.getItemIcon(playerItemData.iconId);
        if (spriteIcon != null)
        {
            m_GetWindow_ItemInfo_Icon.sprite = spriteIcon;
        }
        else
        {
            m_GetWindow_ItemInfo_Icon.sprite = ItemDefaultSprite;
        }

		string refineAmountString=string.Empty;
		string itemName = string.Empty;
        string conetentString = string.Empty;
		switch(playerItemData.classId)
		{
		case ItemBoxController.CLASS_ID_BUFF_CARD:
        case ItemBoxController.CLASS_ID_TREASURE:
            {
                // Same amount formatting as the detail window: the first dynamic value as an int
                // with group separators fills the {0} slots.
                refineAmountString = Convert.ToInt32(itemData.getDynamicValues()[0]).ToString("N0");
                itemName = string.Format(playerItemData.getItemName(), refineAmountString);
                conetentString = string.Format(playerItemData.getItemfunctionDesc(), refineAmountString);
            }
            break;
        case ItemBoxController.CLASS_ID_BOX:        
            {
                    // Builds the same contents list as the detail window: each child line from
                    // template 6003104 for keys or 6003105 for others, each ending with a newline.
                    conetentString = StringTable_AMFConfig.instance.GetString( 6003103 ) + "\n";

                    for (int i=0 ; i < itemData.getDynamicValues().Count ; i++ ) {
                        SSimpleItem item = itemData.getDynamicValues()[i] as SSimpleItem;
                        ItemData childItem = m_ItemBoxController.GetItem(item.getItemId());
                        string content = string.Empty;

                        if( childItem.classId == ItemBoxController.CLASS_ID_BUFF_CARD || childItem.classId == ItemBoxController.CLASS_ID_TREASURE)
                        {
                            string itemDynamic = System.Convert.ToInt32(item.getDynamicValues()[ 0 ]).ToString("N0");
                            content = string.Format( childItem.getItemName() , itemDynamic );
                        }
                        else {
                            content = childItem.getItemName();
                        }
                        if( childItem.classId == ItemBoxController.CLASS_ID_BOX_KEY ) {
                            conetentString += string.Format( StringTable_AMFConfig.instance.GetString( 6003104 ) , item.getRefineLevel() , content , item.getCount() ) + "\n"; //刷新
                        } else {
                            conetentString += string.Format( StringTable_AMFConfig.instance.GetString( 6003105 ) , content , item.getCount()) + "\n"; //刷新
                        }
                    }
            }
            break;
        case ItemBoxController.CLASS_ID_TREASURE_CHEST:       
            {
                // Fixed rewards always, with the VIP header and list added only when the VIP level
                // is positive and the VIP list is non-empty, as in the detail window.
                itemName = m_ItemBoxController.getTREASURE_Name(itemData,playerItemData);

                if(playerItemData.extraGetVipLevel <= 0 || playerItemData.vipExtraGetItemListClient.Count <= 0)
                {
                    conetentString = StringTable_AMFConfig.instance.GetString(6003103) + "\n";
                    for (int i = 0; i < playerItemData.fixItemListClient.Count; i++)
                    {
                        conetentString += m_ItemBoxController.additemString(playerItemData.fixItemListClient[i]);
                    }
                }
                else
                {
                    conetentString = StringTable_AMFConfig.instance.GetString( 6003103 ) + "\n";

                    for(int i=0;i<playerItemData.fixItemListClient.Count;i++ )
                    {
                        conetentString+= m_ItemBoxController.additemString(playerItemData.fixItemListClient[i]);
                    }

                    conetentString += string.Format( StringTable_AMFConfig.instance.GetString( 6003106 ) , playerItemData.extraGetVipLevel ) + "\n";

                    for(int i=0;i<playerItemData.vipExtraGetItemListClient.Count;i++ )
                    {
                        conetentString+= m_ItemBoxController.additemString(playerItemData.vipExtraGetItemListClient[i]);
                    }
                }
                                            
            }
			break;
        default:
            {
                itemName = playerItemData.getItemName();
                conetentString = playerItemData.getItemfunctionDesc();
                break;
            }
            
		}

		string itemNameString=itemName;
		
		m_GetWindow_ItemInfo_Title.text = itemNameString;
		
		
		m_GetWindow_ItemInfo_Info.text = conetentString;
		m_GetWindow_ItemInfo_BetValue.text = string.Empty;
		int refineLevel=itemData.getRefineLevel();
        // Stars show the refine level, but IsOpenLVstar makes them visible only for box-key items.
        m_ItemCardStar.SetLv(refineLevel);

		if(playerItemData.classId == ItemBoxController.CLASS_ID_BOX_KEY)
		{
			m_ItemCardStar.IsOpenLVstar(true);
		}else{
			m_ItemCardStar.IsOpenLVstar(false);
		}

		if(itemData.getCount() <= 1)
		{
            m_GetWindow_Info.text = string.Format(StringTable_AMFConfig.instance.GetString(8000178), itemName, itemData.getCount());
        }
		else
		{
            m_GetWindow_Info.text = string.Format(StringTable_AMFConfig.instance.GetString(8000178), itemName, itemData.getCount());
        }

        // Reset to transparent and kill any running fade before showing, so each item fades in
        // from 0 over 0.7 s.
        m_ItemGetWindow_CanvasGroup.alpha = 0;
        m_ItemGetWindow_CanvasGroup.DOKill(false);
		m_ItemGetWindow.SetActive(true);
        // Advanced before the fade starts, so the next close moves on even if the fade is
        // unfinished.
        getCardnum++;
        m_ItemGetWindow_CanvasGroup.DOFade(1,0.7f);
    }

    /// <summary>
    /// Index into itemGetList; both received-items handlers reset it to 0 before showing the first
    /// item.
    /// </summary>
    private int getCardnum;

    /// <summary>
    /// Set while a bonus pack open or a box use is in progress. It is cleared on failures, timeouts
    /// and when the get window runs out of items.
    /// </summary>
    public bool IsGettingItem;
    /// <summary>
    /// 使用道具，設置與顯示
    /// </summary>
    /// <param name="context">視窗顯示的內容</param>
    private void setItemUseWindow(string context, EventTriggerListener.VoidDelegate defineDelegate)
    {
        initItemUseWindow();

        m_UseWindow_Title.text = context;
        m_UseWindow_ContentInput.placeholder.GetComponent<Text>().text = context;
        EventTriggerListener.Get(m_UseWindow_DefineBtn).onClick = new EventTriggerListener.VoidDelegate(defineDelegate);
        ButtonEffectSoundListener.SetButtonSound(m_UseWindow_DefineBtn, EffectSound.UI_Close);
        m_UseWindow.SetActive(true);

        ((RLBtnInterface)this).SetBtn( m_UseWindow_DefineBtn , m_UseWindow_CancelBtn ) ;
    }

    #region Network

    /// <summary>
    /// 請求、取得Account道具
    /// </summary>
    public void ReqGetAccountItemList()
    {
        UIManager.instance.SetWaitingUIshow( true , 8000188) ;
        MessageHandler.instance.send(MessageTypeID.C_ITEM_GET_ACCOUNT_ITEM_LIST_REQUEST,
            MessageTypeID.S_ITEM_GET_ACCOUNT_ITEM_LIST_RESPONSE, null, 
            RecvGetAccountItemList, 
            RecvTimeOut);
    }

    /// <summary>
    /// 接收、更新Account道具
    /// </summary>
    /// <param name="obj">Object.</param>
    private void RecvGetAccountItemList(object obj)
    {
        var recvObj = obj as SGetAccountItemListResponse;

        if (recvObj == null)
        {
            UIManager.instance.SetWaitingUIshow(false, 0);
            return;
        }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(recvObj.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            UIManager.instance.SetWaitingUIshow(false, 0);
            return;
        }

        m_ItemBoxController.setIsRefreshAccountpack = true;
        var itemList = recvObj.getAccountItemBox();
        if (itemList != null && itemList.Count >= 0)
        {
            // Negating CompareTo reverses the order: ids "A", "C", "B" become "C", "B", "A".
            itemList.Sort((x, y) => -x.getItemId().CompareTo(y.getItemId()));
            User.instance.userData.ShowItemList_Account = itemList;
            // Cleared and refilled from the new list. Add only runs for a new serial number, then
            // the indexer sets the value, so for a duplicate serial the later item wins.
            User.instance.userData.SortItemDic_Account.Clear();
            for (int i = 0; i < itemList.Count; i++)
            {
                if (!User.instance.userData.SortItemDic_Account.ContainsKey(itemList[i].getSn()))
                {
                    User.instance.userData.SortItemDic_Account.Add(itemList[i].getSn(), itemList[i]);
                }
                User.instance.userData.SortItemDic_Account[itemList[i].getSn()] = itemList[i];
            }
        }

        UIManager.instance.SetWaitingUIshow(false, 0);
             

        // Drives both this panel's account tab marker and the main stage's item marker from the
        // same count.
        if (itemList != null && itemList.Count > 0)
        {
            m_AccountBackpack_Notify.SetActive(true);
            UIManager.instance.GetUI<MainStageUI>().EnableNotifyItem(true);
        }
        else
        {
            m_AccountBackpack_Notify.SetActive(false);
            UIManager.instance.GetUI<MainStageUI>().EnableNotifyItem(false);
        }

        // Redraws from the stored data and forces the account tab on, even if the user switched
        // tabs while waiting.
        m_ItemBoxController.UpdateItemList(PageType.AccountBackpack);
        setBackpackTag(PageType.AccountBackpack);
    }

    /// <summary>
    /// 請求、使用廣播道具
    /// </summary>
    /// <param name="data">Data.</param>
    private void ReqItemBroadcast(CUseBroadcastCardRequest data)
    {
		MessageHandler.instance.send(
			MessageTypeID.C_ZONE_USE_BROADCAST_CARD_REQUEST, 
			MessageTypeID.S_ZONE_USE_BROADCAST_CARD_RESPONSE, 
			data, 
			RecvItemBroadcast,
			RecvTimeOut);
    }

    /// <summary>
    /// 接收、廣播道具是否使用加入廣播
    /// </summary>
    /// <param name="obj">Object.</param>
    private void RecvItemBroadcast(object obj)
    {
        MessageErrorCodeManager.instance.CheckReturnSucess(obj.ToString(), MessageBoxPos.Msg);
        return;
    }

	/// <summary>
	/// 請求、使用道具
	/// </summary>
	/// <param name="data">Data.</param>
	private void ReqItemUseTarget(CUseItemRequest data)
    {
		MessageHandler.instance.send(MessageTypeID.C_ZONE_USE_ITEM_REQUEST, 
            MessageTypeID.S_ZONE_USE_ITEM_RESPONSE,
            data, 
            RecvItemUseTarget,
			RecvTimeOut);
    }

	/// <summary>
	/// 接收、不需LOCK訊息的道具使用結果
	/// </summary>
	/// <param name="obj">Object.</param>
	private void RecvItemUseTarget(object obj)
    {
	
		string recvObj = obj.ToString();

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(recvObj, MessageBoxPos.ToLobby))
        {
            IsGettingItem = false;
            return;
        }
    }

    /// <summary>
    /// 請求、道具升級
    /// </summary>
    /// <param name="itemSN">Item Serial number.</param>
    private void ReqItemUpgrade(string itemSN)
    {
        MessageHandler.instance.send(MessageTypeID.C_ITEM_REFINE_REQUEST,
            MessageTypeID.S_ITEM_REFINE_RESULT, 
            itemSN, RecvItemUpgrade,
            RecvTimeOut);
    }

    /// <summary>
    /// 接收、請求升級道具結果
    /// </summary>
    /// <param name="obj">Object.</param>
    private void RecvItemUpgrade(object obj)
    {
		var recvObj = obj as SItemRefineResult;
        if (recvObj == null)
        {
            return;
        }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(recvObj.getErrorCode().ToString(), MessageBoxPos.ToLobby))
        {
            return;
        }

        SetItemDetailWindow(recvObj.getUpdateItem(),true);
    }

    /// <summary>
    /// 請求、開啟箱子切換大廳的道具資訊
    /// </summary>
    /// <param name="itemSn">Item sn.</param>
    private void ReqBonusPack(string itemSn)
    {
        var data = new CBonusPackOpenRequest();
        data.setItemSn( itemSn );

        var packType = (byte)(nowPageType == PageType.AccountBackpack ? 0 : 1);
        data.setPackType( packType );

        UIManager.instance.SetWaitingUIshow(true, 8000187);
        IsGettingItem = true;
        MessageHandler.instance.send(MessageTypeID.C_ZONE_OPEN_BONUS_PACK_REQUEST,
            MessageTypeID.S_ZONE_OPEN_BONUS_PACK_RESPONSE,
            data, RecvBonusPack,
            RecvTimeOut,
            false);
    }

    /// <summary>
    /// 接收、開啟箱子切換大廳的道具資訊
    /// </summary>
    /// <param name="obj">Object.</param>
    private void RecvBonusPack(object obj)
    {
        var recvObj = obj as SBonusPackOpenResponse;
        UIManager.instance.SetWaitingUIshow(false, 0);
        if (recvObj == null) {
			SystemWindow(StringTable_AMFConfig.instance.GetString(1102023), MessageBoxType.BOX_OK);
            IsGettingItem = false;
            TrytoFreshCharacterBackpack();
            return;
        }
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(recvObj.getErrorCode().ToString(), MessageBoxPos.ToLobby))
        {
			SystemWindow(StringTable_AMFConfig.instance.GetString(8000183), MessageBoxType.BOX_OK);

            if (nowPageType == PageType.AccountBackpack)
            {
                ReqGetAccountItemList();
                IsGettingItem = false;
            }
            return;
        }
        List<SSimpleItem> items = new List<SSimpleItem>();

        items = recvObj.getItems();

        if (nowPageType == PageType.AccountBackpack)
        {
            ReqGetAccountItemList();
        }

        // Restart the received-item walk: index 0 into a fresh list.
        getCardnum = 0;
        itemGetList = null;
        itemGetList = items ;
		setItemGetWindow(items );
    }

    /// <summary>
    /// 接收、超時的處理
    /// </summary>
    /// <param name="obj">Object.</param>
    private void RecvTimeOut(object obj)
    {
        IsGettingItem = false;
        ReqGetAccountItemList();
        var msg = "Get Response Error : time out. ";
		var msgBox = UIManager.instance.GetUI<MessageBoxUI>();
		msgBox.ShowSystemWindow(msg, MessageBoxType.BOX_OK, delegate (object o){
			UIManager.instance.SetWaitingUIshow(false, 0);
		}, null, null, null, false, delegate (object o){
			UIManager.instance.SetWaitingUIshow(false, 0);
		});
    }

    /// <summary>
    /// 廣播道具使用
    /// </summary>
    /// <param name="obj">Object.</param>
    private void Receive_S_ITEM_BROADCAST_GET_ITEMS( object obj )
    {
        var getItems = obj as SBroadCastGetItems;
        if (getItems == null || !MessageErrorCodeManager.instance.CheckReturnSucess( getItems.getErrorCode().ToString(), MessageBoxPos.ToLobby)) {
			SystemWindow(StringTable_AMFConfig.instance.GetString(1102023), MessageBoxType.BOX_OK);
            IsGettingItem = false;
            return;
        }
        List<SSimpleItem> items = new List<SSimpleItem>();

        items = getItems.getItems();

        getCardnum = 0;
        itemGetList = null;
        itemGetList = items;
        setItemGetWindow(items );
    }

	/// <summary>
	/// Running totals across gold coin batches: every converted card and the summed value. They are
	/// reset when a run starts and when the character page opens.
	/// </summary>
	List<SSimpleItem> Temp_ChangeGoldCardList = new List<SSimpleItem>();
	long Temp_ChangeGoldCardValue = 0;

	/// <summary>
	/// Each batch response adds its cards and value. If the server says it is not finished, the
	/// next batch is requested 0.5 s later; when it is finished the summary window opens. Batches
	/// worth 100 and 250 with finish on the second give a summary of 350. On a null or failed
	/// response the Wait overlay is hidden and a summary is still shown if earlier batches added
	/// anything.
	/// </summary>
	private void RecvCHANGE_GOLD_COIN_CARD( object obj ){

        // Shared by the finish and error paths: hide Wait, let Esc work again, and open one
        // summary window under this panel's root with the totals.
        Action action = () =>
        {
            Wait.SetActive(false);
            HotKeyManager.CloseEscBtn = false;
            GameObject tmp = GameObject.Instantiate(ResourceCenter.instance.getResource(ItemBoxUI.GetAllCoinWindow, ".prefab", "Prefabs/UI/")as GameObject);
            tmp.transform.SetParent(UIGameObject.transform, false);
            tmp.SetActive(true);
            tmp.GetComponent<Itembox_GetAllCoinWindow>().setContent(Temp_ChangeGoldCardList, Temp_ChangeGoldCardValue);
        };

		SBatchChangeGoldCoinCardResponse SBatchChangeGoldCoinCard = obj as SBatchChangeGoldCoinCardResponse;
		
		if( SBatchChangeGoldCoinCard == null || !MessageErrorCodeManager.instance.CheckReturnSucess(SBatchChangeGoldCoinCard.getErrorCode().ToString() , MessageBoxPos.Msg)){
			
			Wait.SetActive(false);
			HotKeyManager.CloseEscBtn = false;
			// Shows the summary only when both the card list and the total value are non-zero, so
			// a failure on the first batch opens no window.
			if(Temp_ChangeGoldCardList.Count != 0 && Temp_ChangeGoldCardValue != 0){
                action();
			}
			return;
		}

		if( Temp_ChangeGoldCardList == null ) {
			Temp_ChangeGoldCardList = new List<SSimpleItem>();
		}

		Temp_ChangeGoldCardList.AddRange( SBatchChangeGoldCoinCard.getGoldCoins() );
		Temp_ChangeGoldCardValue += SBatchChangeGoldCoinCard.getGoldCoinValue();


		if(SBatchChangeGoldCoinCard.isFinish()){
            action();
		}else{
			// Hosted on the coin button, so the delayed call depends on that object; it sends the
			// next batch request with a null argument.
			InvokeAction.InvokeCoroutine(m_GetAllCoinBtn, delegate() {
				CHANGE_GOLD_COIN_CARD_RQUEST( null );
			}, 0.5f);
		}
	}

	/// <summary>
	/// Timeout ends the run and always opens the summary with whatever has built up, which may be
	/// an empty list and 0.
	/// </summary>
	private void TimeOUT_CHANGE_GOLD_COIN_CARD( object obj ){

		Wait.SetActive(false);
		HotKeyManager.CloseEscBtn = false;

		GameObject tmp = GameObject.Instantiate(ResourceCenter.instance.getResource(ItemBoxUI.GetAllCoinWindow, ".prefab", "Prefabs/UI/")as GameObject);
		tmp.transform.SetParent(UIGameObject.transform, false);
		tmp.SetActive(true);
		tmp.GetComponent<Itembox_GetAllCoinWindow>().setContent(Temp_ChangeGoldCardList, Temp_ChangeGoldCardValue);
	}

    #endregion


    /// <summary>
    /// Uses the advanced bet key in the current slot game. The item serial comes from useItemData,
    /// and the seat id is passed through both setSeatid and setSeatId. No timeout callback is
    /// given.
    /// </summary>
    private void ReqADVANCED_BET_KEY()
    {
        var data = new CSlotCommonUseGameCardRequest();
        data.setHalltype(User.instance.GameType);
        data.setItemSn(useItemData.getSn());
        data.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        data.setSeatId(User.instance.seatData.CurrentSeatData.getSeatId());
        MessageHandler.instance.send(MessageTypeID.C_SLOT_COMMON_USE_GAME_CARD_REQUEST,
                                                            MessageTypeID.S_SLOT_COMMON_USE_GAME_CARD_RESPONSE,
                                                            data, RecvADVANCED_BET_KEY);
    }

    /// <summary>
    /// Error code 70025 shows message 8000248 with the name of the item matching the controller's
    /// current buff type and this item's name. On success the buff type becomes ADVANCED_BET_KEY,
    /// the controller's effect turns on, and the panel closes one layer through hideUI.
    /// </summary>
    private void RecvADVANCED_BET_KEY(object obj)
    {
        var recvObj = obj as SSlotCommonUseGameCardResponse;

        if (recvObj == null)
        {
            return;
        }

        if (recvObj.getErrorCode() == 70025)
        {
            string msg1 = m_ItemBoxController.GetItem(m_ItemBoxController.now_BuffType.ToString()).getItemName();
            string msg2 = m_ItemBoxController.getItemName(useItemData);
            string msg = string.Format(StringTable_AMFConfig.instance.GetString(8000248), msg1, msg2);
            SystemWindow(msg, MessageBoxType.BOX_OK);
            return;
        }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(recvObj.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            return;
        }
        m_ItemBoxController.now_BuffType = BuffCardType.ADVANCED_BET_KEY;
        m_ItemBoxController.OpenHighKeyEffect();
		hideUI();

    }


    /// <summary>
    /// All close-type buttons end here; hideUI picks which layer to close.
    /// </summary>
    private void ClickCloseBtn(GameObject obj)
    {
        hideUI();
    }

    /// <summary>
    /// Merges items waiting in the unsorted list of the current page into that page's serial number
    /// dictionary, with later items overwriting, then empties the waiting list and redraws. With
    /// nothing waiting it returns without redrawing.
    /// </summary>
    private void ClickReFreshBtn(GameObject obj)
    {
        switch (nowPageType)
        {
            case PageType.AccountBackpack:
                if (User.instance.userData.UnSortItemList_Account == null ||
                    User.instance.userData.UnSortItemList_Account.Count == 0)
                {
                    return;
                }

                foreach (var itemAccount in User.instance.userData.UnSortItemList_Account)
                {
                    if (!User.instance.userData.SortItemDic_Account.ContainsKey(itemAccount.getSn()))
                    {
                        User.instance.userData.SortItemDic_Account.Add(itemAccount.getSn(), itemAccount);
                    }
                    User.instance.userData.SortItemDic_Account[itemAccount.getSn()] = itemAccount;
                }

                User.instance.userData.UnSortItemList_Account.Clear();
                break;
            case PageType.CharacterBackpack:
                if (User.instance.userData.UnSortItemList == null ||
                    User.instance.userData.UnSortItemList.Count == 0)
                {
                    return;
                }

                foreach (var item in User.instance.userData.UnSortItemList)
                {
                    if (!User.instance.userData.SortItemDic.ContainsKey(item.getSn()))
                    {
                        User.instance.userData.SortItemDic.Add(item.getSn(), item);
                    }
                    User.instance.userData.SortItemDic[item.getSn()] = item;
                }

                User.instance.userData.UnSortItemList.Clear();
                break;
        }

        m_ItemBoxController.UpdateItemList(nowPageType);
        setBackpackTag(nowPageType);
    }

	/// <summary>
	/// Resets the batch totals and plays the click sound, then stops if the controller says
	/// GOLD_COIN cards cannot be used. Otherwise it asks for yes or no, and yes starts the first
	/// batch request.
	/// </summary>
	private void ClickGetAllCoinBtnBtnBtn() {
		Temp_ChangeGoldCardList.Clear();
		Temp_ChangeGoldCardValue = 0;
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
		if( !m_ItemBoxController.IsItemCadrCanUse( "GOLD_COIN" ) ) return;

		string str = StringTable_AMFConfig.instance.GetString( 6010058 );

		var msgBox = UIManager.instance.GetUI<MessageBoxUI>();
		msgBox.ShowSystemWindow(str, MessageBoxType.BOX_YES_NO, null, CHANGE_GOLD_COIN_CARD_RQUEST);
	}

	/// <summary>
	/// Set when a gold coin batch starts. While it is true, UpdatePlayerItem queues item updates
	/// instead of passing them to the main stage.
	/// </summary>
	public bool isChangeGoldCard = false;

	/// <summary>
	/// Shows the Wait overlay and blocks Esc during the batch. The same method sends every later
	/// batch, so the overlay stays up until the finish, error or timeout handler hides it.
	/// </summary>
	private void CHANGE_GOLD_COIN_CARD_RQUEST( object obj ){

		isChangeGoldCard = true;
		Wait.SetActive( true );
		HotKeyManager.CloseEscBtn = true;

		MessageHandler.instance.send(MessageTypeID.C_ZONE_BATCH_CHANGE_GOLD_COIN_CARD_RQUEST ,
			MessageTypeID.S_ZONE_BATCH_CHANGE_GOLD_COIN_CARD_RESPONSE ,
			null ,
			RecvCHANGE_GOLD_COIN_CARD ,
			TimeOUT_CHANGE_GOLD_COIN_CARD , false
		);


	}

    /// <summary>
    /// Refused while a bet is in play (message 8000206). The cost is looked up by the current
    /// refine level: at level 2 it reads refineCrystalCostList[2]. An empty cost list returns
    /// silently, too few crystals shows 8000155, and otherwise a confirmation names the next level
    /// (2 → 3) before ReqItemUpgrade runs.
    /// </summary>
    private void ClickUpgradeBtn(GameObject obj)
    {
        if( GameManager.instance.IsPlayingInBetState() ) {
            string str = StringTable_AMFConfig.instance.GetString( 8000206 );
            var msgBox = UIManager.instance.GetUI<MessageBoxUI>();
            msgBox.ShowSystemWindow(str, MessageBoxType.BOX_OK);
            return;
        }
        int userCrystal = System.Convert.ToInt32(User.instance.userData.Crystal.ToString());
        ItemData playerItemData = m_ItemBoxController.GetItem(useItemData.getItemId());

        if(playerItemData.refineCrystalCostList.Length==0){
            return ;
        } else if (userCrystal < playerItemData.refineCrystalCostList[useItemData.getRefineLevel()])
        {

			string msg = StringTable_AMFConfig.instance.GetString(8000155);
			SystemWindow(msg);
        }
        else
        {
            string tagString = string.Format(StringTable_AMFConfig.instance.GetString(8000156), (useItemData.getRefineLevel()+1));
            var msgBox = UIManager.instance.GetUI<MessageBoxUI>();
			msgBox.ShowSystemWindow(tagString, MessageBoxType.BOX_YES_NO, null, delegate (object o) {
				ReqItemUpgrade(useItemData.getSn());
			});
        }
    }

    /// <summary>
    /// 使用道具；道具若需要時間，則進入倒數；若道具為類似BankKey的收集滿了才能使用的道具，則改為橘色/不能使用狀態
    /// </summary>
    /// <param name="obj">Object.</param>
    private void ClickUseItemBtn(GameObject obj)
    {
        string itemNameString=string.Empty;

        initItemDetailWindow();

        if (useItemData.getItemId() == "Nothing")
        {
            return;
        }

        ItemData playerItemData = m_ItemBoxController.GetItem(useItemData.getItemId());

        if (!m_ItemBoxController.IsItemCadrCanUse(useItemData.getItemId()))
        {
            return;
        }

        switch (playerItemData.classId)
        {
            case ItemBoxController.CLASS_ID_BROADCAST:
                {
                    itemNameString = StringTable_AMFConfig.instance.GetString(21701);
					setItemUseWindow(itemNameString, useItemBroadcast);
                    break;
                }
            case ItemBoxController.CLASS_ID_ITEM:
            case ItemBoxController.CLASS_ID_CHANGE_REEL:
                {
					itemNameString = StringTable_AMFConfig.instance.GetString(21702);
					// needTarget 1 opens the use window to pick a target. Any other value uses the
					// item at once, with the window hidden, so useItemTarget accepts whatever the
					// input holds.
					if (playerItemData.needTarget == 1)
					{
						setItemUseWindow(itemNameString, useItemTarget);
					}
					else
					{
						useItemTarget(null);
					}
                    break;
                }
                case ItemBoxController.CLASS_ID_BUFF_CARD:
                case ItemBoxController.CLASS_ID_TREASURE:
                {
			    	useItemNoTarget();
                    break;
                }
                case ItemBoxController.CLASS_ID_BOX_KEY:
                {
                    // The controller returns a status code. Only 1 uses the key; 0 and 2 to 6 each
                    // show their own message, and 6 names the active buff item next to this one.
                    switch (m_ItemBoxController.IsSlotItemCanUse(useItemData))
					{
					case 0:
						{
							SystemWindow(StringTable_AMFConfig.instance.GetString(8000158));
						}
						break;
					case 1:
						{
                            if(useItemData.getItemId() == "ADVANCED_BET_KEY")
                            {
                                ReqADVANCED_BET_KEY();
                            }else{
                                // The key's bet limit is picked by refine level: with limits {10,
                                // 20, 50} and level 1 the limit is 20. It goes to the controller
                                // and, if the current game implements ItemCardInterface, to the
                                // game too, before the panel closes and the cancel button appears.
                                int[] betCountMaxList = playerItemData.refineLevelBetCount;
                                m_ItemBoxController.getGameCard_MaxBet = betCountMaxList[useItemData.getRefineLevel()];
                                var _itemInterface = MainStageUI.GameInterface as ItemCardInterface;
                                if (_itemInterface != null)
                                {
                                    _itemInterface.Item_BetMaxClick(betCountMaxList[useItemData.getRefineLevel()]);
                                }
                                hideUI();
                                m_ItemBoxController.OpenCancelGameCardBtn(useItemData);
                            }
						}
						break;
					case 2:
						{
							SystemWindow(StringTable_AMFConfig.instance.GetString(8000160));
						}
						break;
					case 3:
						{
							string tagString = StringTable_AMFConfig.instance.GetString(8000153);
							SystemWindow(tagString);
						}
						break;
					case 4:
						{
							SystemWindow(StringTable_AMFConfig.instance.GetString(8000157));
						}
						break;
                    case 5:
                        {
                            SystemWindow(StringTable_AMFConfig.instance.GetString(9000026));
                        }
                        break;
                    case 6:
                        string msg1 = m_ItemBoxController.GetItem(m_ItemBoxController.now_BuffType.ToString()).getItemName();
                        string msg2 = m_ItemBoxController.getItemName(useItemData);
                        string msg = string.Format(StringTable_AMFConfig.instance.GetString(8000248), msg1, msg2);
                        SystemWindow(msg);
                    break;

					}

                    break;
                }
            case ItemBoxController.CLASS_ID_NOT_ITEMS:
                {
                    SystemWindow(StringTable_AMFConfig.instance.GetString(8000184));
                    break;
                }
                case ItemBoxController.CLASS_ID_TREASURE_CHEST:
                {					
					string itemName = m_ItemBoxController.getTREASURE_Name(useItemData,playerItemData);
					useBOX(itemName, useItemData.getSn());	
                    break;
                }
                case ItemBoxController.CLASS_ID_BOX:
                {					
					useBOX(playerItemData.getItemName(), useItemData.getSn());	
                    break;
                }
            case ItemBoxController.CLASS_ID_CHANGE_NAME_CARD:
                {
                    // The change-name window is created under this panel's root and given the
                    // serial number of the card to use.
                    GameObject tmp = GameObject.Instantiate( ResourceCenter.instance.getResource(ItemBoxUI.ChangeNameWindow, ".prefab", "Prefabs/UI/")as GameObject);
                    tmp.transform.SetParent( UIGameObject.transform , false );
                    tmp.SetActive(true);					
                    tmp.GetComponent<ChangeNameWindow>().setItemSn( useItemData.getSn() );
                    break;
                }
            default:
                {
                    // Class ids with no branch are only logged; nothing is sent.
                    Debuger.LogError(string.Format(@"ClassId : {0} . This ID was not found. ", playerItemData.classId));
                    break;
                }

        }
    }

    /// <summary>
    /// 切換背包分頁的按鈕行為
    /// </summary>
    /// <param name="obj">Object.</param>
    private void ClickTagBtn(GameObject obj)
    {
        switch (obj.name)
        {
            case "AccountBackpackTag":
                openBackpack(PageType.AccountBackpack);
                break;
            case "CharacterBackpackTag":
                openBackpack(PageType.CharacterBackpack);
                break;
        }
    }

    /// <summary>
    /// 點選Input時，呼叫鍵盤至螢幕上
    /// </summary>
    /// <param name="obj">Object.</param>
    private void ClickCustomBtn(GameObject obj)
    {
        m_UseWindow_ContentInput.gameObject.SetActive(true);
        m_InputMask.SetActive(true);
        m_UseWindow_ContentInput.text = string.Empty;
    }

    /// <summary>
    /// Acts only when the input is empty: puts the player's own nickname back, selects the first
    /// dropdown entry, and hides the input and mask. Typed text is kept and stays visible.
    /// </summary>
    private void SetInputName(GameObject obj)
    {
        if (string.IsNullOrEmpty(m_UseWindow_ContentInput.text))
        {
            m_UseWindow_ContentInput.text = User.instance.userData.NickName;
            m_Dropdown.value = 0;
            m_UseWindow_ContentInput.gameObject.SetActive(false);
            m_InputMask.SetActive(false);
        }
    }

    /// <summary>
    /// 產生視窗
    /// </summary>
    /// <param name="msg">視窗內容</param>
    private void SystemWindow(string msg, MessageBoxType type = MessageBoxType.BOX_OK)
    {
        var msgBox = UIManager.instance.GetUI<MessageBoxUI>();
        msgBox.ShowSystemWindow(msg,  type);
    }

    /// <summary>
    /// 使用廣播道具
    /// </summary>
    /// <param name="obj">Object.</param>
    private void useItemBroadcast(GameObject obj)
    {
        string itemSn = useItemData.getSn();
        string broadcastContent = m_UseWindow_ContentInput.text;
        if (string.IsNullOrEmpty(broadcastContent))
        {
            return;
        }

        ReqItemBroadcast(new CUseBroadcastCardRequest(itemSn, broadcastContent));
        initItemUseWindow();
    }

    /// <summary>
    /// 使用可指定目標的道具
    /// </summary>
    /// <param name="obj">Object.</param>
    private void useItemTarget(GameObject obj)
    {
        string itemSn = useItemData.getSn();
        string targetName = m_UseWindow_ContentInput.text;

        if (string.IsNullOrEmpty(targetName) && m_UseWindow.activeSelf)
        {
            return;
        }

		ReqItemUseTarget( new CUseItemRequest(itemSn, targetName) );
		initItemUseWindow();
    }

    /// <summary>
    /// 使用可大大小小的禮包
    /// </summary>
    /// <param name="itemSn">Item sn.</param>
    private void UseBonusPack(string itemSn)
    {
        string tmpString = StringTable_AMFConfig.instance.GetString(8000185);

        var msgBox = UIManager.instance.GetUI<MessageBoxUI>();
        msgBox.ShowSystemWindow(tmpString, MessageBoxType.BOX_YES_NO, null, delegate(object o) {
            ReqBonusPack(itemSn);
        });
    }

	/// <summary>
	/// 使用無目標的道具
	/// </summary>
	private void useItemNoTarget()
    {
		ItemData playerItemData = m_ItemBoxController.GetItem(useItemData.getItemId());
		string itemSn = useItemData.getSn();

        initItemUseWindow();

		
		string refineAmountString=string.Empty;		
		if((useItemData.getDynamicValues() == null)||(useItemData.getDynamicValues().Count == 0) )
		{
			refineAmountString=playerItemData.getItemName() ;
		}
		else
		{
			string itemDynamic = System.Convert.ToInt32(useItemData.getDynamicValues()[ 0 ]).ToString("N0");
			refineAmountString = string.Format(playerItemData.getItemName(),itemDynamic);
		}

        string title = string.Empty;

        // A level title (8000191 to 8000195 for levels 1 to 5) is added only when useGame is
        // non-empty; other levels and items leave the title empty.
        if (playerItemData.useGame != null && playerItemData.useGame != "")
        {
			
            switch (useItemData.getRefineLevel())
            {
			case 1:
				{
					title = StringTable_AMFConfig.instance.GetString (8000191);
					break;
				}
			case 2:
				{
					title = StringTable_AMFConfig.instance.GetString (8000192);
					break;
				}
			case 3:
				{
					title = StringTable_AMFConfig.instance.GetString (8000193);
					break;
				}
			case 4:
				{
					title = StringTable_AMFConfig.instance.GetString (8000194);
					break;
				}
			case 5:
				{
					title = StringTable_AMFConfig.instance.GetString (8000195);
					break;
				}


            }
        }
		
		string tmpString =string.Format( StringTable_AMFConfig.instance.GetString(8000186),title,refineAmountString);

		var msgBox = UIManager.instance.GetUI<MessageBoxUI>();
		msgBox.ShowSystemWindow(tmpString, MessageBoxType.BOX_YES_NO, null, delegate(object o) {
			ReqItemUseTarget( new CUseItemRequest(itemSn, null) );
		});
    }

	/// <summary>
	/// 使用BOX類道具
	/// </summary>
	/// <param name="itemName">道具名稱.</param>
	/// <param name="itemSn">道具SN.</param>
	private void useBOX(string itemName, string itemSn){
	

		string tmpString =string.Format( StringTable_AMFConfig.instance.GetString(8000186),itemName,string.Empty);

		var msgBox = UIManager.instance.GetUI<MessageBoxUI>();
		msgBox.ShowSystemWindow(tmpString, MessageBoxType.BOX_YES_NO, null, delegate(object o) {
			IsGettingItem = true;
			ReqItemUseTarget( new CUseItemRequest(itemSn, null) );
		});
	}

    #endregion

    /// <summary>
    /// Uses a gold coin card by serial number straight away, with no confirmation and no target.
    /// </summary>
    public void uesGoldCoin( SSimpleItem data ){
		string itemSn = data.getSn();
		ReqItemUseTarget( new CUseItemRequest(itemSn, null) );
	}
	/// <summary>
	/// Item update lists held back during a gold coin batch, in arrival order.
	/// </summary>
	List<List<SSimpleItem>> m_dataItemUpdate = new List<List<SSimpleItem>>();
	/// <summary>
	/// Forwards to the main stage directly, or queues the list while a gold coin batch is running.
	/// </summary>
	public void UpdatePlayerItem(System.Collections.Generic.List<SSimpleItem> itemlist) {
		if( !isChangeGoldCard )
			(StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdatePlayerItem(itemlist);
		else {
			m_dataItemUpdate.Add( itemlist );
		}
	}
	/// <summary>
	/// Passes every queued list to the main stage in arrival order, then empties the queue; it does
	/// nothing when the queue is empty.
	/// </summary>
	public void updatePlayerItem() {
		if( m_dataItemUpdate.Count == 0 ) return;
		for(int i = 0 ; i < m_dataItemUpdate.Count ; i ++ ) {
			(StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdatePlayerItem(m_dataItemUpdate[i]);
		}
		m_dataItemUpdate.Clear();
	}

	#region Button監控

	/// <summary>
	/// Index of the highlighted use-window button in Bts; Left and Right keep it in the range 0..1.
	/// </summary>
	Int32 Bt_num = 0;

	List<GameObject> Bts = new List<GameObject>();
	/// <summary>
	/// Highlights the current button; does nothing when Bts is empty.
	/// </summary>
	void RLBtnInterface.showClisk() {
		if( Bts.Count == 0 ) return;
		Bts[ Bt_num ].GetComponent<ButtonEx>().toHightLigt();
	}

	void RLBtnInterface.SetBtn(GameObject bt1 , GameObject bt2 ) {
	}

	/// <summary>
	/// Ignored while the input has focus and when the use window is hidden. Otherwise it clears the
	/// old highlight, steps left, and wraps below 0 to 1: 0 → -1 → 1.
	/// </summary>
	void RLBtnInterface.Left() {
		if(m_UseWindow_ContentInput.isFocused)
			return;
		if(m_UseWindow.activeSelf) {
			Bts[ Bt_num ].GetComponent<ButtonEx>().toNormal();
			Bt_num--;
			
			if( Bt_num < 0 )
				Bt_num = 1;
			
			Bts[ Bt_num ].GetComponent<ButtonEx>().toHightLigt();
		}
	}

	/// <summary>
	/// Steps right and wraps above 1 to 0: 1 → 2 → 0, with the same focus and visibility guards as
	/// Left.
	/// </summary>
	void RLBtnInterface.Right() {
		if(m_UseWindow_ContentInput.isFocused)
			return;
		if(m_UseWindow.activeSelf) {
			Bts[ Bt_num ].GetComponent<ButtonEx>().toNormal();
			Bt_num++;
			
			if( Bt_num > 1 )
				Bt_num = 0;
			
			Bts[ Bt_num ].GetComponent<ButtonEx>().toHightLigt();
			
		}
	}

	/// <summary>
	/// Calls the highlighted button's EventTriggerListener onClick directly, the same as clicking
	/// it, unless the input has focus or the use window is hidden.
	/// </summary>
	void EnterInterface.Enter() {

		if(m_UseWindow_ContentInput.isFocused)
			return;
		if(m_UseWindow.activeSelf) {
			Bts[ Bt_num ].GetComponent<EventTriggerListener>().onClick(Bts[ Bt_num ]);
		}
	}



    /// <summary>
    /// Wait overlay for gold coin batches, found in findUnitObject.
    /// </summary>
    private GameObject Wait;
    private ItemCardStar m_ItemCardStar;

    /// <summary>
    /// 取出ItemListGridGoup的資料
    /// </summary>
    /// <returns>The item list </returns>
    private void initItemListGridGoup()
    {

        UIManager.instance.SetWaitingUIshow( true , 8000006 ) ;
		m_ItemGridScroll_Loop.ClearCells();
        System.Collections.Generic.List<SSimpleItem> dataGoup = m_ItemBoxController.getItemListGridGoup_List(nowPageType);
        initItemGridScroll(dataGoup);      
    }

    /// <summary>
    /// 道具清單，初始化
    /// </summary>
    private void initItemGridScroll(List<SSimpleItem> mShowList)
    {
        if (mItemBoxEntryS != null)
            for (int i = 0; i < mItemBoxEntryS.Count; i++) {
                if (mItemBoxEntryS[i] != null) {
                    mItemBoxEntryS[i].AlphaReflash();
                }
            }
		m_ItemGridScroll_Loop.prefabName = m_ItemPrefab.name;
        // The cells read their data from this argument array; index 0 is the list shown on the
        // current page.
        m_ItemGridScroll_Loop.m_args = new object[] { mShowList };
		m_ItemGridScroll_Loop.ClearCells();
		m_ItemGridScroll_Loop.totalCount = mShowList.Count;
        m_ItemGridScroll_Loop.RefillCells(0);

         UIManager.instance.SetWaitingUIshow(false, 0);
    }

    #endregion
}
