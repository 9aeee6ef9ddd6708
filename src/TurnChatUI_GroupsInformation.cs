/*
 * Moves this information panel and resizes its Mask child when the screen turns. Init records the
 * panel's own local position and the Mask's position and size as the landscape state. SetTurnType
 * restores those or applies fixed portrait values, including a 720 by 1280 mask.
 */
using UnityEngine;

public class TurnChatUI_GroupsInformation : TurnChatUI
{
	GameObject m_Mask;

	bool m_isInit = false;

	Vector3 m_Info_Pos_Ori = new Vector3();
	Vector3 m_Info_Pos_Por = new Vector3(67, -170);

	Vector3 m_Mask_Pos_Ori = new Vector3();
	Vector3 m_Mask_Pos_Por = new Vector3(-1068, -108);

	Vector2 m_Mask_Size_Ori = new Vector2();
	Vector2 m_Mask_Size_Por = new Vector2(720, 1280);

	public override void Init()
	{
		if (!m_isInit)
		{
			m_isInit = true;

			m_Mask = transform.Find("Mask").gameObject;

			// This reads the panel's own transform, not a child's, so both layout methods move the
			// whole panel with everything inside it.
			m_Info_Pos_Ori = transform.localPosition;

			m_Mask_Pos_Ori = m_Mask.transform.localPosition;
			m_Mask_Size_Ori = m_Mask.GetComponent<RectTransform>().sizeDelta;
		}
	}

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
		transform.localPosition = m_Info_Pos_Ori;

		m_Mask.transform.localPosition = m_Mask_Pos_Ori;
		m_Mask.GetComponent<RectTransform>().sizeDelta = m_Mask_Size_Ori;
	}

	void Set_Portrait()
	{
		transform.localPosition = m_Info_Pos_Por;

		m_Mask.transform.localPosition = m_Mask_Pos_Por;
		m_Mask.GetComponent<RectTransform>().sizeDelta = m_Mask_Size_Por;
	}
}
