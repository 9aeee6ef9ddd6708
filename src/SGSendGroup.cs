/*
 * Drives a gift-sending panel: the player picks a friend from a searchable scrolling list, enters
 * an amount of money, and picks items, and a send button posts the gift request. Awake caches
 * child widgets by path, wires click and input handlers, and fills the friend scroll once.
 * InitInfinityScroll and InputSelectFriend both sort a friend list with online friends first and
 * push it into the same scroll content. The picked friend's name is kept in m_sSelectedName until
 * Rest clears the form. Rest also rebuilds the list of giftable backpack items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SGSendGroup : MonoBehaviour
{
	[SerializeField]
	private SGSelectItemGroup m_cpSelectItemGroup;

	[SerializeField]
	private SGItemBoxGroup m_cpSGItemBoxGroup;

	private const string m_sBtnSend = "BtnSend";

	private const string m_sBtnSelect = "SelectFriend/BtnSelect";

	private const string m_sFriendName = "SelectFriend/BtnSelect/FriendName";

	private const string m_sFriendMask = "SelectFriend/Mask";

	private const string m_sFriendScrollView = "SelectFriend/ScrollGrid";

	private const string m_sFriendInputField = "SelectFriend/InputField";

	private const string m_sFriendPrefab = "SendGiftFriend";

	private const string m_sMoneyTotal = "SelectMoney/Owner/money";

	private const string m_sMoneyGiveOut = "SelectMoney/Giveout/money";

	private const string m_sSelectItem = "SelectItem";

	private const string m_sItemBoxGroup = "ItemBoxGroup";

	private const string m_sItemPrefab = "ItemEntry";

	private const string m_sItem = "Item";

	private const int m_iMaxSelectNum = 99;

	private const int m_iSelectPageNum = 10;

	private const int m_SortFriendListInterval = 10;

	private GameObject m_goBtnSend;

	private GameObject m_goBtnSelect;

	private GameObject m_goFriendMask;

	private GameObject m_goFriendEntry;

	private Text m_textFriendName;

	private CustomInputField m_inputMoneyGiveOut;

	private InfiniteScroll m_cpFriendScrollView;

	private InputField m_FriendInputField;

	private InputField textName;

	private InputField textMoney;

	private InputField textAns;

	private InputField textOrderID;

	/// <summary>
	/// Written inside the sort comparers, so it records when the friend list was last sorted.
	/// ClickSelectFriend compares against it to decide whether to re-sort.
	/// </summary>
	private DateTime m_lastSortFriendList = DateTime.Now;

	/// <summary>
	/// Holds the selected friend's name, taken from the clicked entry's GameObject name. An empty
	/// value means no target is chosen, and ClickMessageSend then refuses to send.
	/// </summary>
	private string m_sSelectedName = string.Empty;

	private void Awake()
	{
		m_goBtnSend = transform.Find("BtnSend").gameObject;
		m_goBtnSelect = transform.Find("SelectFriend/BtnSelect").gameObject;
		m_textFriendName = transform.Find("SelectFriend/BtnSelect/FriendName").GetComponent<Text>();
		m_goFriendMask = transform.Find("SelectFriend/Mask").gameObject;
		m_inputMoneyGiveOut = transform.Find("SelectMoney/Giveout/money").GetComponent<CustomInputField>();
		m_cpFriendScrollView = transform.Find("SelectFriend/ScrollGrid").GetComponent<InfiniteScroll>();
		m_FriendInputField = transform.Find("SelectFriend/InputField").GetComponent<InputField>();
		EventTriggerListener.Get(m_goBtnSend).onClick += ClickMessageSend;
		EventTriggerListener.Get(m_goBtnSelect).onClick += ClickSelectFriend;
		EventTriggerListener.Get(m_goFriendMask).onClick += ClickCloseSelectPanel;
		m_FriendInputField.onValueChanged.AddListener(InputSelectFriend);
		// The friend entry prefab must be loaded before InitInfinityScroll, because the scroll's
		// first Init uses its RectTransform as the item template.
		m_goFriendEntry = ResourceCenter.instance.getResource("SendGiftFriend", ".prefab", "Prefabs/UI/") as GameObject;
		InitInfinityScroll();
	}

	public void UpdateInfo()
	{
		InitInfinityScroll();
		m_cpSGItemBoxGroup.UpdateItem();
	}

	private void Update()
	{
	}

	private void InitInfinityScroll()
	{
		GameObject gameObject = m_cpFriendScrollView.transform.Find("Viewport/Content").gameObject;
		List<PlayerSocialData> friendList = ChatMain.instance.Network.friends.friendList;
		// List.Sort reorders ChatMain's shared friend list in place. The whole comparison is
		// negated, so higher isOnline values come first, and within one online state names come in
		// reverse string.CompareTo order. With fewer than two friends the comparer never runs, so
		// the timestamp is not refreshed.
		friendList.Sort(delegate(PlayerSocialData x, PlayerSocialData y)
		{
			m_lastSortFriendList = DateTime.Now;
			return -((x.isOnline.CompareTo(y.isOnline) != 0) ? x.isOnline.CompareTo(y.isOnline) : x.name.CompareTo(y.name));
		});
		if (friendList != null && friendList.Count > 0)
		{
			// The scroll creates its pooled entries only once. Later calls only hand the new list
			// to the existing entries and change the item total.
			if (!m_cpFriendScrollView.isInited)
			{
				m_cpFriendScrollView.Init(m_goFriendEntry.transform as RectTransform, 15, friendList.Count);
				m_cpFriendScrollView.CreateItems();
			}
			// Every pooled entry gets the whole list plus ClickToSelect as its click callback, so
			// a clicked entry reports back through ClickToSelect.
			foreach (Transform transform in gameObject.transform)
			{
				transform.GetComponent<SendGiftFriend>().SetFriendEntry(friendList, ClickToSelect);
			}
			// Moves the content back to the top so the refreshed list starts at its first friend.
			gameObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
			m_cpFriendScrollView.UpdateItemTotal(friendList.Count);
			m_cpFriendScrollView.ReloadAllItemData();
		}
		// Runs whether or not there were friends, so the waiting indicator is hidden even when the
		// list is empty.
		UIManager.instance.SetWaitingUIshow(false);
	}

	private void ClickMessageSend(object obj)
	{
		// The minimum player level for gifting comes from common settings. Below it, message
		// 6003006 is shown with that level inserted, and nothing is sent.
		int num = Convert.ToInt32(InstanceMaker<CommonSettingsTool>.Instance.GetSettingValue(CommonSettingsType.SEND_GIFT_LEVEL));
		if (User.instance.userData.Level < num)
		{
			string @string = StringTable_AMFConfig.instance.GetString(6003006);
			string text = string.Format(@string, num);
			UIManager.instance.GetUI<MessageBoxUI>().ShowSystemWindow(text, MessageBoxType.BOX_OK, null, null, null, null, false);
		}
		else if (InstanceMaker<GameLimitInfo>.Instance.IsLimit(GameLimitInfo_AMFConfig.Instance.dataMap.TRANS_SEND_GIFT))
		{
			InstanceMaker<GameLimitInfo>.Instance.ShowLimitMsg(GameLimitInfo_AMFConfig.Instance.dataMap.TRANS_SEND_GIFT);
		}
		else
		{
			SendGiftRequest sendGiftRequest = new SendGiftRequest();
			sendGiftRequest.targetName = m_sSelectedName;
			// If the text does not parse, for example "abc" or an empty field, TryParse sets
			// sendMoney to 0.
			long.TryParse(m_inputMoneyGiveOut.text, out sendGiftRequest.sendMoney);
			sendGiftRequest.items.Clear();
			foreach (SSimpleItem sSimpleItem in m_cpSelectItemGroup.DicSelectItem)
			{
				sendGiftRequest.items.Add(sSimpleItem.getSn(), sSimpleItem.getCount());
			}
			// This check comes before the target check, so a gift with zero money and no items
			// shows message 6003007 even when no friend is selected.
			if (sendGiftRequest.sendMoney == 0L && (sendGiftRequest.items == null || sendGiftRequest.items.Count == 0))
			{
				string string2 = StringTable_AMFConfig.instance.GetString(6003007);
				UIManager.instance.GetUI<MessageBoxUI>().ShowSystemWindow(string2, MessageBoxType.BOX_OK, null, null, null, null, false);
			}
			else if (sendGiftRequest.targetName == string.Empty)
			{
				string string3 = StringTable_AMFConfig.instance.GetString(51047);
				UIManager.instance.GetUI<MessageBoxUI>().ShowSystemWindow(string3, MessageBoxType.BOX_OK, null, null, null, null, false);
			}
			else
			{
				// Only reached once the level gate, the game limit check, a non-zero gift, and a
				// non-empty target name have all passed.
				MessageHandler.instance.send(MessageTypeID.C_GIFT_FIRST_SEND_REQUEST, sendGiftRequest, null);
			}
		}
	}

	private void ClickSelectFriend(object obj)
	{
		// UpdateFriendList is registered through setAllEvent only when checkEvent returns true for
		// it.
		if (ChatMain.instance.Friend.list.checkEvent(UpdateFriendList))
		{
			ChatMain.instance.Friend.list.setAllEvent(UpdateFriendList);
		}
		m_goFriendMask.SetActive(true);
		if (m_cpFriendScrollView != null)
		{
			double totalSeconds = DateTime.Now.Subtract(m_lastSortFriendList).TotalSeconds;
			// Re-sorts and reloads only when the last sort was more than 10 seconds ago. For
			// example, opening the panel 12 s after the last sort rebuilds the list, while opening
			// it 5 s after shows the existing order.
			if (totalSeconds > 10.0)
			{
				InitInfinityScroll();
			}
			m_cpFriendScrollView.gameObject.SetActive(true);
			m_FriendInputField.gameObject.SetActive(true);
			m_FriendInputField.Select();
		}
	}

	public void ClickCloseSelectPanel(object obj)
	{
		m_goFriendMask.SetActive(false);
		if (m_cpFriendScrollView != null)
		{
			m_cpFriendScrollView.gameObject.SetActive(false);
			m_FriendInputField.gameObject.SetActive(false);
		}
	}

	private void ClickToSelect(object obj)
	{
		GameObject gameObject = obj as GameObject;
		m_sSelectedName = gameObject.name;
		// The name is shown with a colour and a size of 0.75 of the label's font size, rounded.
		// For example, a font size of 24 gives 18.
		m_textFriendName.text = User.NickNameFormat(gameObject.name, "#C00000", (int)Math.Round(m_textFriendName.fontSize * 0.75f));
		m_cpFriendScrollView.gameObject.SetActive(false);
		m_FriendInputField.gameObject.SetActive(false);
		ClickCloseSelectPanel(obj);
	}

	public void Rest()
	{
		// Clears the selected items and money and restores the placeholder name (string 51013), so
		// the next send starts from an empty form.
		m_cpSelectItemGroup.DicSelectItem.Clear();
		m_cpSelectItemGroup.RemoveAllItem();
		m_inputMoneyGiveOut.text = string.Empty;
		m_sSelectedName = string.Empty;
		m_textFriendName.text = StringTable_AMFConfig.instance.GetString(51013);
		m_cpSGItemBoxGroup.DicItemInBackpack.Clear();
		// Merges pending unsorted items into SortItemDic keyed by serial number; a later item with
		// the same serial overwrites an earlier one. The pending list is then emptied.
		if (User.instance.userData.UnSortItemList != null && User.instance.userData.UnSortItemList.Count > 0)
		{
			foreach (SSimpleItem unSortItem in User.instance.userData.UnSortItemList)
			{
				if (!User.instance.userData.SortItemDic.ContainsKey(unSortItem.getSn()))
				{
					User.instance.userData.SortItemDic.Add(unSortItem.getSn(), unSortItem);
				}
				User.instance.userData.SortItemDic[unSortItem.getSn()] = unSortItem;
			}
			User.instance.userData.UnSortItemList.Clear();
		}
		foreach (SSimpleItem sSimpleItem in User.instance.userData.SortItemDic.Values)
		{
			SSimpleItem sSimpleItem2 = new SSimpleItem(sSimpleItem);
			// Only copies of items that pass every check reach the backpack list. The item must
			// not be "Nothing" or "CRYSTAL", must have item data, and must have an empty useGame
			// or a non-zero refine level. Its classId must not be 5 and canTrade must equal 1.
			if (sSimpleItem2.getItemId() != "Nothing" && sSimpleItem2.getItemId() != "CRYSTAL")
			{
				ItemData item = ItemBoxController.Instance.GetItem(sSimpleItem.getItemId());
				if (item != null && (string.IsNullOrEmpty(item.useGame) || sSimpleItem.getRefineLevel() != 0) && item.classId != 5 && item.canTrade == 1)
				{
					m_cpSGItemBoxGroup.DicItemInBackpack.Add(sSimpleItem2);
				}
			}
		}
		m_cpSGItemBoxGroup.InitScroll();
	}

	private void UpdateFriendList()
	{
		// Acts only while SendGiftUI exists and is active. It then closes the picker and reloads
		// both the friends and the item box.
		if (UIManager.instance.IsUIExistAndActive<SendGiftUI>())
		{
			ClickCloseSelectPanel(null);
			UpdateInfo();
		}
	}

	public void Enter()
	{
	}

	public void InputSelectFriend(string inputString)
	{
		GameObject gameObject = m_cpFriendScrollView.transform.Find("Viewport/Content").gameObject;
		List<PlayerSocialData> list = new List<PlayerSocialData>();
		if (string.IsNullOrEmpty(inputString))
		{
			// With empty input the shared friend list itself is used, so the sort below reorders
			// it in place.
			list = ChatMain.instance.Network.friends.friendList;
		}
		else
		{
			foreach (PlayerSocialData playerSocialData in ChatMain.instance.Network.friends.friendList)
			{
				// Matching uses string.Contains, which is case-sensitive and matches anywhere in
				// the name. When nothing matches, the scroll is not refreshed.
				if (playerSocialData.name.Contains(inputString))
				{
					list.Add(playerSocialData);
				}
			}
		}
		list.Sort(delegate(PlayerSocialData x, PlayerSocialData y)
		{
			m_lastSortFriendList = DateTime.Now;
			return -((x.isOnline.CompareTo(y.isOnline) != 0) ? x.isOnline.CompareTo(y.isOnline) : x.name.CompareTo(y.name));
		});
		if (list != null && list.Count > 0)
		{
			if (!m_cpFriendScrollView.isInited)
			{
				m_cpFriendScrollView.Init(m_goFriendEntry.transform as RectTransform, 15, list.Count);
				m_cpFriendScrollView.CreateItems();
			}
			foreach (Transform transform in gameObject.transform)
			{
				transform.GetComponent<SendGiftFriend>().SetFriendEntry(list, ClickToSelect);
			}
			gameObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
			m_cpFriendScrollView.UpdateItemTotal(list.Count);
			m_cpFriendScrollView.ReloadAllItemData();
		}
		UIManager.instance.SetWaitingUIshow(false);
	}
}
