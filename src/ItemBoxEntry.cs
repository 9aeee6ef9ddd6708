/*
 * Renders one cell of a scrolling item list and handles clicks on it. ScrollCellIndex records the
 * cell's index, renames the GameObject and calls SetItemEntryData. It fades the cell in only if
 * the cell registered itself with an open ItemBoxUI during Awake. SetEntryInfo reads
 * m_SimpleItemData and the matching ItemData from ItemBoxController to set stars, stack count,
 * icon, lock state and a coin amount; when no item definition is found, or its classId is 9999, it
 * clears the cell through SetNull instead. Clicks, wired only when SetEntryInfo is called with
 * true, go to ClickItemPrefab, which branches on the item's classId.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public partial class ItemBoxEntry : MonoBehaviour ,LoopScrollRectItem{
	/// <summary>
	/// Set only in Awake, when ItemBoxUI was open and active; it gates the fade logic in
	/// ScrollCellIndex.
	/// </summary>
	private bool isItemBoxEntry = false ;
	public int itemIndex=0 ;

	public Sprite [] starsprit;
	public Image ItemIcon;
	public GameObject UnLockBG;
	public GameObject LockBG;
	public GameObject UseBtn;
	public GameObject Nothing_Icon ;
	public GameObject Info;
	public GameObject Mask ;
	public GameObject Lv ;
	public Button m_Button;
	public Sprite DefaultSprit ;

	public Text Info_Num;
	public Text Count ;
	public Text LockTime;
	public List<Image> LvList ;
	public List<GameObject> StarList ;
	private bool IsPlayAinmation ;
	public CanvasGroup m_CanvasGroup ;
	public SSimpleItem m_SimpleItemData ;
	private Tweener mAlphaTween;

	private List<SSimpleItem> mShowList = new List<SSimpleItem> ();

	void ScrollCellIndex (int index)
	{
		itemIndex = index;

		var itemName = "Item " + index;
		gameObject.name = itemName;

		SetItemEntryData (index);
		// For an index below 15 on a fully transparent cell, alpha fades to 1 over 0.5 s after a
		// delay of 0.1 s per index, so index 4 starts after 0.4 s. Any running tween is killed
		// first so two tweens never drive the alpha at once. A cell that is already visible, or
		// any index of 15 or more, is snapped to full alpha.
		if (isItemBoxEntry) {
			if (index < 15) { 
				if (m_CanvasGroup.alpha == 0) { 
					if (mAlphaTween != null) { 
						mAlphaTween.Kill (false); 
					}
					m_CanvasGroup.alpha = 0; 
					mAlphaTween = m_CanvasGroup.DOFade (1, 0.5f).SetDelay (0.1f*(float)index); 
				} else { 
					if (mAlphaTween != null) { 
						mAlphaTween.Kill (false); 
					}
					m_CanvasGroup.alpha =1f; 
				} 
			} else
			{ 
				if (mAlphaTween != null) { 
					mAlphaTween.Kill (false);
				}
				m_CanvasGroup.alpha = 1; 
			} 
		}
	}
	/// <summary>
	/// Sets alpha back to 0, so the next ScrollCellIndex call with an index below 15 replays the
	/// fade.
	/// </summary>
	public void AlphaReflash ()
	{
		if (mAlphaTween != null) {
			mAlphaTween.Kill(false);
		}
		m_CanvasGroup.alpha = 0;
	}
	public void SetEntryInfo(bool IsAddClick = false)
	{
		if (m_SimpleItemData == null) {
			return ;
		}

		ItemData mItem = ItemBoxController.Instance.GetItem (m_SimpleItemData.getItemId ());
		if (mItem != null && mItem.classId != 9999) {
			SetLvCount(m_SimpleItemData.getRefineLevel());

			// Shows refineLevelBetCount length minus one star slots, so a length of 4 shows 3. A
			// null array shows none and hides Lv.
			OpenLvCount(mItem.refineLevelBetCount != null ? mItem.refineLevelBetCount.Length - 1 : 0);
			if (mItem.stackable == 1) {
				SetCount(m_SimpleItemData.getCount (),true);
			} else { 
				SetCount(1,false); 
			}

			SetIcon(m_SimpleItemData.getItemId());

			var curTime = User.instance.GameTime;

			bool isLock;
			// Refine level 5 or higher is never locked. Below that, the item is locked while
			// either the refine end time or the expire time is later than game time. When both are
			// nonzero, the expire date overwrites the refine date in LockTime.
			if (m_SimpleItemData.getRefineLevel () < 5) {
				var isRefineLockTime = m_SimpleItemData.getRefineEndTime() > curTime;
				var isExpireTimeLockTime = m_SimpleItemData.getExpireTime() > curTime;
				isLock = isRefineLockTime || isExpireTimeLockTime;
				if (isLock) {
					if (m_SimpleItemData.getRefineEndTime () != 0) {
						LockTime.text = TimerManager.instance.transDateTime (m_SimpleItemData.getRefineEndTime(),LoginConfig.localTimeZone,10000).ToString ("yyyy/MM/dd");
					}
					if (m_SimpleItemData.getExpireTime () != 0) {
						LockTime.text = TimerManager.instance.transDateTime (m_SimpleItemData.getExpireTime(),LoginConfig.localTimeZone,10000).ToString ("yyyy/MM/dd");
					}
				}
			} else {
				isLock = false;
			}
			SetLockBG (isLock);

			// Only classId 5 shows its first dynamic value, formatted with group separators, as in
			// 12345 becoming 12,345 under a comma-grouping culture.
			if (m_SimpleItemData.getDynamicValues () != null
				&& m_SimpleItemData.getDynamicValues ().Count > 0
				&& mItem.classId == 5)
			{
				var count = Convert.ToInt32 (m_SimpleItemData.getDynamicValues () [0]);
				var countStr = count.ToString ("N0");
				Info_Num.text = countStr;
				Info_Num.gameObject.SetActive (true);
			} else {
				Info_Num.text = string.Empty;
				Info_Num.gameObject.SetActive (false);
			}
			if (IsAddClick == true) {
				AddClickEvent ();
			}

		}else{
			SetNull();	
		}
	}
	/// <summary>
	/// Uses "as", so a first argument that is not a List&lt;SSimpleItem&gt; leaves mShowList null.
	/// </summary>
	public void InputData(object[] args){
		mShowList =  args[0] as List<SSimpleItem>;
	}
	public void SetCount(int count,bool enable=true)
	{
		Count.text = string.Format ("x {0}", count);
		Count.gameObject.SetActive(enable);
	}
	public void SetLockBG(bool active)
	{
		LockBG.SetActive(active);
	}
	/// <summary>
	/// True makes the button and any EventTriggerListener respond and hides Mask; false does the
	/// reverse.
	/// </summary>
	public void SetDisable(bool active){
		m_Button.GetComponent<Button>().interactable = active;
		if( m_Button.GetComponent<EventTriggerListener>() != null )
		{
			m_Button.GetComponent<EventTriggerListener>().enabled = active ;
		}
		Mask.SetActive (!active);
	}

	/// <summary>
	/// Blanks the cell, blocks input and shows ItemBoxUI's default sprite. If ItemBoxUI was not
	/// open and active before the lookup, it is hidden again afterwards.
	/// </summary>
	public void SetNull(){
		Count.gameObject.SetActive (false);
		Info_Num.gameObject.SetActive (false);
		SetLockBG (false);
		Lv.SetActive (false);
		Nothing_Icon.SetActive (false);
		SetDisable (false);
		bool IsOpenAtrr = UIManager.instance.IsUIExistAndActive<ItemBoxUI> ();
		ItemIcon.sprite = UIManager.instance.GetUI<ItemBoxUI>(true).getItemDefaultSprite;
		if (!IsOpenAtrr) {
			UIManager.instance.GetUI<ItemBoxUI>(true).hideUI ();
		}


	}
	/// <summary>
	/// Registers into ItemBoxUI's mItemBoxEntryS list only when that UI is open and active as this
	/// cell wakes.
	/// </summary>
	private void Awake()
	{
		bool IsOpenAtrr = UIManager.instance.IsUIExistAndActive<ItemBoxUI> ();
		if (IsOpenAtrr) {
			UIManager.instance.GetUI<ItemBoxUI>(true).mItemBoxEntryS.Add (this);
			this.isItemBoxEntry = true ;
		}
	}
	/// <summary>
	/// Lights the first index images with starsprit[1] and the rest with starsprit[0]; with 5
	/// images and index 2, two are lit and three are not. An index above LvList.Count leaves every
	/// sprite unchanged.
	/// </summary>
	private void SetLvCount(int index)
	{
		if (index > LvList.Count) {
			return ;
		}
		for (int i = 0; i < LvList.Count; i++) {
			if (i < index) {
				LvList [i].sprite = starsprit [1];
			} else {
				LvList [i].sprite = starsprit [0];
			}
		}
	}
	private void OpenLvCount(int opencount)
	{
		Lv.SetActive (opencount > 0);
		for (int i = 0; i < LvList.Count; i++) {
			LvList [i].gameObject.SetActive (i < opencount);
		}
	}

	/// <summary>
	/// The id "Nothing" leaves the icon untouched. For any other id, DefaultSprit is used when no
	/// icon sprite is found.
	/// </summary>
	private void SetIcon(string ItemID){
		if (ItemID != "Nothing") {
			ItemData data = ItemBoxController.Instance.GetItem(ItemID);
            Sprite sprite = ItemBoxController.Instance.getItemIcon (data.iconId);
            if (sprite != null) {
                ItemIcon.sprite = sprite;
            } else {
                ItemIcon.sprite = DefaultSprit;
            }
            Nothing_Icon.SetActive (false);
            Info.SetActive (true);
		} 
	}

	private void AddClickEvent()
	{
		// Clearing first keeps a single handler when SetEntryInfo(true) runs again on a reused
		// cell.
		m_Button.onClick.RemoveAllListeners();
		m_Button.onClick.AddListener (delegate {
			ClickItemPrefab();
			AudioManager.instance.EffectSound_Play(EffectSound.UI_Close, false, 0f, 0.8f);
		});
	}
	/// <summary>
	/// ClassId 4 opens a bonus pack by serial number. ClassId 5 spends a coin card if
	/// IsItemCadrCanUse allows it, then plays the coin burst and the amount popup using the first
	/// dynamic value. Any other class opens the detail window.
	/// </summary>
	private void ClickItemPrefab()
	{
	    SSimpleItem sitem = this.m_SimpleItemData;
		if (sitem.getItemId ()== "Nothing") {
			return ;
		}
		ItemBoxUI itemBtu = UIManager.instance.GetUI<ItemBoxUI> (true);
		ItemData mItem = ItemBoxController.Instance.GetItem (sitem.getItemId ());
	        if (mItem.classId == 4) {
            itemBtu.EntryUseBonusPack (sitem.getSn ());
        } else if (mItem.classId == 5) {
            if (ItemBoxController.Instance.IsItemCadrCanUse (sitem.getItemId ()) == false) {
                return;
            }
            itemBtu.uesGoldCoin (sitem);
            int count = Convert.ToInt32 (m_SimpleItemData.getDynamicValues ()[0]);
            var countStr = count.ToString("N0");
            //let explosion
			UIManager.instance.GetUI<MainStageUI>(true).Coinpool.GetComponent<Coinpool>().CoinInit(3000,this.transform);
			GameObject text=UIManager.instance.GetUI<MainStageUI>(true).Coinpool.GetComponent<Coinpool>().moneypopoutForItemBox(countStr,this.transform,true);
            UIManager.instance.GetUI<ItemBoxUI>(true).SetAndClearMoneyText(text);
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_coin, false, 0f, 0.8f);
        } else {
            itemBtu.SetItemDetailWindow (sitem, false);
        }
    }
}
