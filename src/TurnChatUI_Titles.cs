/*
 * Lays out the row of four chat tab groups and their two reminder markers for landscape or
 * portrait. Init finds each group, its Tab child and that tab's focus child, plus the ChatRemind
 * and FriendRemind children, and records their authored sizes and positions as the landscape
 * state. Set_Landscape puts back each object's own recorded value. Set_Portrait applies fixed
 * positions and one shared size per kind of object, so all four tabs look the same there. Init has
 * to run before SetTurnType, since the object fields are empty until it does.
 */
using UnityEngine;
using UnityEngine.UI;

public class TurnChatUI_Titles : TurnChatUI
{
	/// <summary>
	/// The four group objects are direct children; each one's Tab and that Tab's focus sit below
	/// it, and the two reminders are also direct children.
	/// </summary>
	GameObject m_ChannelObj;
    GameObject m_ChatObj;
    GameObject m_FriendObj;
    GameObject m_ServiceObj;

    GameObject m_ChannelTab;
    GameObject m_ChatTab;
    GameObject m_FriendTab;
    GameObject m_ServiceTab;

    GameObject m_ChannelTab_Focus;
    GameObject m_ChatTab_Focus;
    GameObject m_FriendTab_Focus;
    GameObject m_ServiceTab_Focus;

    GameObject m_ChatRemind;
    GameObject m_FriendRemind;

	bool m_isInit = false;

	/// <summary>
	/// Landscape sizes are kept per object, but portrait uses a single size shared by all four
	/// groups.
	/// </summary>
	Vector2 m_ChannelObj_Size_Ori = new Vector2();
	Vector2 m_ChatObj_Size_Ori = new Vector2();
	Vector2 m_FriendObj_Size_Ori = new Vector2();
	Vector2 m_ServiceObj_Size_Ori = new Vector2();
	Vector2 m_Obj_Size_Por = new Vector2(177, 60);

	Vector3 m_ChannelObj_Pos_Ori = new Vector3();
	Vector3 m_ChatObj_Pos_Ori = new Vector3();
	Vector3 m_FriendObj_Pos_Ori = new Vector3();
	Vector3 m_ServiceObj_Pos_Ori = new Vector3();
	/// <summary>
	/// Portrait x positions step by 178, 178 and 179 (-1267, -1089, -911, -732), so each 177-wide
	/// group sits beside the previous one with about a one-unit gap.
	/// </summary>
	Vector3 m_ChannelObj_Pos_Por = new Vector3(-1267, 361);
	Vector3 m_ChatObj_Pos_Por = new Vector3(-1089, 361);
	Vector3 m_FriendObj_Pos_Por = new Vector3(-911, 361);
	Vector3 m_ServiceObj_Pos_Por = new Vector3(-732, 361);

	Vector2 m_ChannelTab_Size_Ori = new Vector2();
	Vector2 m_ChatTab_Size_Ori = new Vector2();
	Vector2 m_FriendTab_Size_Ori = new Vector2();
	Vector2 m_ServiceTab_Size_Ori = new Vector2();
	Vector2 m_Tab_Size_Por = new Vector3(173, 47);

	Vector2 m_ChannelTabFocus_Size_Ori = new Vector2();
	Vector2 m_ChatTabFocus_Size_Ori = new Vector2();
	Vector2 m_FriendTabFocus_Size_Ori = new Vector2();
	Vector2 m_ServiceTabFocus_Size_Ori = new Vector2();
	/// <summary>
	/// In portrait the focus highlight is 173 by 51, four units taller than the 173 by 47 tab it
	/// belongs to.
	/// </summary>
	Vector2 m_TabFocus_Size_Por = new Vector3(173, 51);

	Vector3 m_ChatRemind_Pos_Ori = new Vector3();
	/// <summary>
	/// ChatRemind at x -1019 lies 70 units right of the Chat group at -1089, and at y 343 it is 18
	/// units below the groups' 361.
	/// </summary>
	Vector3 m_ChatRemind_Pos_Por = new Vector3(-1019, 343);

	Vector3 m_FriendRemind_Pos_Ori = new Vector3();
	/// <summary>
	/// FriendRemind likewise lies 69 units right of the Friend group at -911 and 18 units lower.
	/// </summary>
	Vector3 m_FriendRemind_Pos_Por = new Vector3(-842, 343);

	public override void Init()
	{
		if (!m_isInit)
		{
			m_isInit = true;

			// Each group, Tab and focus name must exist. A failed Find makes .gameObject throw
			// after m_isInit is already set, so a later Init call does not try again.
			m_ChannelObj = transform.Find("Channel").gameObject;
			m_ChatObj = transform.Find("Chat").gameObject;
			m_FriendObj = transform.Find("Friend").gameObject;
			m_ServiceObj = transform.Find("Service").gameObject;

			m_ChannelTab = m_ChannelObj.transform.Find("Tab").gameObject;
			m_ChatTab = m_ChatObj.transform.Find("Tab").gameObject;
			m_FriendTab = m_FriendObj.transform.Find("Tab").gameObject;
			m_ServiceTab = m_ServiceObj.transform.Find("Tab").gameObject;

			m_ChannelTab_Focus = m_ChannelTab.transform.Find("focus").gameObject;
			m_ChatTab_Focus = m_ChatTab.transform.Find("focus").gameObject;
			m_FriendTab_Focus = m_FriendTab.transform.Find("focus").gameObject;
			m_ServiceTab_Focus = m_ServiceTab.transform.Find("focus").gameObject;

			m_ChatRemind = transform.Find("ChatRemind").gameObject;
			m_FriendRemind = transform.Find("FriendRemind").gameObject;

			// Everything read from here on is the landscape baseline that Set_Landscape puts back.
			m_ChannelObj_Size_Ori = m_ChannelObj.GetComponent<RectTransform>().sizeDelta;
			m_ChatObj_Size_Ori = m_ChatObj.GetComponent<RectTransform>().sizeDelta;
			m_FriendObj_Size_Ori = m_FriendObj.GetComponent<RectTransform>().sizeDelta;
			m_ServiceObj_Size_Ori = m_ServiceObj.GetComponent<RectTransform>().sizeDelta;

			m_ChannelObj_Pos_Ori = m_ChannelObj.transform.localPosition;
			m_ChatObj_Pos_Ori = m_ChatObj.transform.localPosition;
			m_FriendObj_Pos_Ori = m_FriendObj.transform.localPosition;
			m_ServiceObj_Pos_Ori = m_ServiceObj.transform.localPosition;

			m_ChannelTab_Size_Ori = m_ChannelTab.GetComponent<RectTransform>().sizeDelta;
			m_ChatTab_Size_Ori = m_ChatTab.GetComponent<RectTransform>().sizeDelta;
			m_FriendTab_Size_Ori = m_FriendTab.GetComponent<RectTransform>().sizeDelta;
			m_ServiceTab_Size_Ori = m_ServiceTab.GetComponent<RectTransform>().sizeDelta;

			m_ChannelTabFocus_Size_Ori = m_ChannelTab_Focus.GetComponent<RectTransform>().sizeDelta;
			m_ChatTabFocus_Size_Ori = m_ChatTab_Focus.GetComponent<RectTransform>().sizeDelta;
			m_FriendTabFocus_Size_Ori = m_FriendTab_Focus.GetComponent<RectTransform>().sizeDelta;
			m_ServiceTabFocus_Size_Ori = m_ServiceTab_Focus.GetComponent<RectTransform>().sizeDelta;

			m_ChatRemind_Pos_Ori = m_ChatRemind.transform.localPosition;
			m_FriendRemind_Pos_Ori = m_FriendRemind.transform.localPosition;
		}
	}

	/// <summary>
	/// Enum values other than the two handled cases leave the tabs unchanged.
	/// </summary>
	public override void SetTurnType(MobileTurnType type)
	{
		switch (type)
		{
			case MobileTurnType.LANDSCAPE:
				Set_Landscape();
				break;
			case MobileTurnType.PORTRAIT:
				Set_Portrait();
				break;
		}
	}

	/// <summary>
	/// Each object gets back its own recorded size or position, undoing the shared portrait sizes.
	/// </summary>
	void Set_Landscape()
	{
		m_ChannelObj.GetComponent<RectTransform>().sizeDelta = m_ChannelObj_Size_Ori;
		m_ChatObj.GetComponent<RectTransform>().sizeDelta = m_ChatObj_Size_Ori;
		m_FriendObj.GetComponent<RectTransform>().sizeDelta = m_FriendObj_Size_Ori;
		m_ServiceObj.GetComponent<RectTransform>().sizeDelta = m_ServiceObj_Size_Ori;

		m_ChannelObj.transform.localPosition = m_ChannelObj_Pos_Ori;
		m_ChatObj.transform.localPosition = m_ChatObj_Pos_Ori;
		m_FriendObj.transform.localPosition = m_FriendObj_Pos_Ori;
		m_ServiceObj.transform.localPosition = m_ServiceObj_Pos_Ori;

		m_ChannelTab.GetComponent<RectTransform>().sizeDelta = m_ChannelTab_Size_Ori;
		m_ChatTab.GetComponent<RectTransform>().sizeDelta = m_ChatTab_Size_Ori;
		m_FriendTab.GetComponent<RectTransform>().sizeDelta = m_FriendTab_Size_Ori;
		m_ServiceTab.GetComponent<RectTransform>().sizeDelta = m_ServiceTab_Size_Ori;

		m_ChannelTab_Focus.GetComponent<RectTransform>().sizeDelta = m_ChannelTabFocus_Size_Ori;
		m_ChatTab_Focus.GetComponent<RectTransform>().sizeDelta = m_ChatTabFocus_Size_Ori;
		m_FriendTab_Focus.GetComponent<RectTransform>().sizeDelta = m_FriendTabFocus_Size_Ori;
		m_ServiceTab_Focus.GetComponent<RectTransform>().sizeDelta = m_ServiceTabFocus_Size_Ori;

		m_ChatRemind.transform.localPosition = m_ChatRemind_Pos_Ori;
		m_FriendRemind.transform.localPosition = m_FriendRemind_Pos_Ori;
    }

	/// <summary>
	/// All groups become 177 by 60, tabs 173 by 47 and focus highlights 173 by 51, whatever their
	/// landscape sizes were.
	/// </summary>
	void Set_Portrait()
	{
		m_ChannelObj.GetComponent<RectTransform>().sizeDelta = m_Obj_Size_Por;
		m_ChatObj.GetComponent<RectTransform>().sizeDelta = m_Obj_Size_Por;
		m_FriendObj.GetComponent<RectTransform>().sizeDelta = m_Obj_Size_Por;
		m_ServiceObj.GetComponent<RectTransform>().sizeDelta = m_Obj_Size_Por;

		m_ChannelObj.transform.localPosition = m_ChannelObj_Pos_Por;
		m_ChatObj.transform.localPosition = m_ChatObj_Pos_Por;
		m_FriendObj.transform.localPosition = m_FriendObj_Pos_Por;
		m_ServiceObj.transform.localPosition = m_ServiceObj_Pos_Por;

		m_ChannelTab.GetComponent<RectTransform>().sizeDelta = m_Tab_Size_Por;
		m_ChatTab.GetComponent<RectTransform>().sizeDelta = m_Tab_Size_Por;
		m_FriendTab.GetComponent<RectTransform>().sizeDelta = m_Tab_Size_Por;
		m_ServiceTab.GetComponent<RectTransform>().sizeDelta = m_Tab_Size_Por;

		m_ChannelTab_Focus.GetComponent<RectTransform>().sizeDelta = m_TabFocus_Size_Por;
		m_ChatTab_Focus.GetComponent<RectTransform>().sizeDelta = m_TabFocus_Size_Por;
		m_FriendTab_Focus.GetComponent<RectTransform>().sizeDelta = m_TabFocus_Size_Por;
		m_ServiceTab_Focus.GetComponent<RectTransform>().sizeDelta = m_TabFocus_Size_Por;

		m_ChatRemind.transform.localPosition = m_ChatRemind_Pos_Por;
		m_FriendRemind.transform.localPosition = m_FriendRemind_Pos_Por;
	}
}
