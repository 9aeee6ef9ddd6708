/*
 * Rearranges the group creation screen when the device turns. Init finds seven children by fixed
 * paths and records their authored local positions, plus the sizes of PublicSet and the MemberList
 * layout, as the landscape state. SetTurnType either puts every recorded value back or applies the
 * hard-coded portrait values, so Init must run before the first switch. Positions are restored
 * exactly, so any movement made elsewhere between switches is overwritten on the next call.
 */
using UnityEngine;

public class TurnChatUI_GroupsCreate : TurnChatUI
{
	GameObject m_Back;
    GameObject m_CreateBtn;
    GameObject m_Text;
    GameObject m_Info;
    GameObject m_PublicSet;
    GameObject m_MemberList;
    GameObject m_MemberListLayout;

	/// <summary>
	/// The flag makes Init run its body once; later calls keep the first recorded values even if
	/// portrait is active at that moment.
	/// </summary>
	bool m_isInit = false;

	Vector3 m_Back_Pos_Ori = new Vector3();
	Vector3 m_Back_Pos_Por = new Vector3(-1273, 275);

	Vector3 m_CreateBtn_Pos_Ori = new Vector3();
	Vector3 m_CreateBtn_Pos_Por = new Vector3(-698, 275);

	Vector3 m_Text_Pos_Ori = new Vector3();
	Vector3 m_Text_Pos_Por = new Vector3(-1001, 282);

	Vector3 m_Info_Pos_Ori = new Vector3();
	Vector3 m_Info_Pos_Por = new Vector3(136, -4);

	Vector3 m_PublicSet_Pos_Ori = new Vector3();
	Vector3 m_PublicSet_Pos_Por = new Vector3(-1360, -42);

	Vector2 m_PublicSet_Size_Ori = new Vector2();
	Vector2 m_PublicSet_Size_Por = new Vector2(720, 62);

	Vector3 m_MemberList_Pos_Ori = new Vector3();
	Vector3 m_MemberList_Pos_Por = new Vector3(135, -12);

	Vector2 m_MemberListLayout_Size_Ori = new Vector2();
	Vector2 m_MemberListLayout_Size_Por = new Vector2(560, 210);

	public override void Init()
	{
		if (!m_isInit)
		{
			m_isInit = true;

            // Each path must exist under this object: if Find returns null, the .gameObject access
            // throws and the remaining lookups and recordings do not happen.
            m_Back = transform.Find("FunctionBar/Back").gameObject;
            m_CreateBtn = transform.Find("FunctionBar/CreateBtn").gameObject;
            m_Text = transform.Find("FunctionBar/Text").gameObject;
            m_Info = transform.Find("Info").gameObject;
            m_PublicSet = transform.Find("PublicSet").gameObject;
            m_MemberList = transform.Find("MemberList").gameObject;
            m_MemberListLayout = transform.Find("MemberList/Layout").gameObject;

            // The positions read here are what Set_Landscape restores, so Init must run while the
            // screen still has its authored layout.
            m_Back_Pos_Ori = m_Back.transform.localPosition;
            m_CreateBtn_Pos_Ori = m_CreateBtn.transform.localPosition;
            m_Text_Pos_Ori = m_Text.transform.localPosition;
            m_Info_Pos_Ori = m_Info.transform.localPosition;

            m_PublicSet_Pos_Ori = m_PublicSet.transform.localPosition;
            m_PublicSet_Size_Ori = m_PublicSet.GetComponent<RectTransform>().sizeDelta;

            m_MemberList_Pos_Ori = m_MemberList.transform.localPosition;
            m_MemberListLayout_Size_Ori = m_MemberListLayout.GetComponent<RectTransform>().sizeDelta;
		}
	}

	/// <summary>
	/// Enum values other than LANDSCAPE and PORTRAIT match no case and leave the layout as it is.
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

	void Set_Landscape()
	{
		m_Back.transform.localPosition = m_Back_Pos_Ori;

		m_CreateBtn.transform.localPosition = m_CreateBtn_Pos_Ori;

		m_Text.transform.localPosition = m_Text_Pos_Ori;

		m_Info.transform.localPosition = m_Info_Pos_Ori;

		m_PublicSet.transform.localPosition = m_PublicSet_Pos_Ori;

		m_PublicSet.GetComponent<RectTransform>().sizeDelta = m_PublicSet_Size_Ori;

		m_MemberList.transform.localPosition = m_MemberList_Pos_Ori;

		m_MemberListLayout.GetComponent<RectTransform>().sizeDelta = m_MemberListLayout_Size_Ori;
	}

	/// <summary>
	/// In portrait the function bar items share one row: Back at x -1273, Text at -1001 and
	/// CreateBtn at -698, with Text 7 units higher at y 282 than the two buttons at 275.
	/// </summary>
	void Set_Portrait()
	{
		m_Back.transform.localPosition = m_Back_Pos_Por;

		m_CreateBtn.transform.localPosition = m_CreateBtn_Pos_Por;

		m_Text.transform.localPosition = m_Text_Pos_Por;

		m_Info.transform.localPosition = m_Info_Pos_Por;

		m_PublicSet.transform.localPosition = m_PublicSet_Pos_Por;

		m_PublicSet.GetComponent<RectTransform>().sizeDelta = m_PublicSet_Size_Por;

		// MemberList is only moved while its Layout child is only resized, to 560 by 210, matching
		// what Init recorded for each.
		m_MemberList.transform.localPosition = m_MemberList_Pos_Por;

		m_MemberListLayout.GetComponent<RectTransform>().sizeDelta = m_MemberListLayout_Size_Por;
    }
}
