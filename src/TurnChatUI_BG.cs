/*
 * Switches the chat background panel and its title bar between the layout authored in the scene
 * and a fixed portrait layout. Init records the authored panel size and the title bar's size and
 * position once. SetTurnType then reapplies either those recorded values or the hard-coded
 * portrait ones, so Init has to run before the first SetTurnType call.
 */
using UnityEngine;

public class TurnChatUI_BG : TurnChatUI
{
	GameObject m_TitleBG;

	bool m_isInit = false;

	Vector2 m_sizeDelta_Ori = new Vector2();
	Vector2 m_sizeDelta_Por = new Vector2(723, 1284);

	Vector2 m_sizeDelta_TitleBar_Ori = new Vector2();
	Vector2 m_sizeDelta_TitleBar_Por = new Vector2(720, 73);

	Vector3 m_TitleBar_Pos_Ori = new Vector2();
	Vector3 m_TitleBar_Pos_Por = new Vector2(-4, -50);

	public override void Init()
	{
		// The guard stops a repeated Init from recording the portrait values as the landscape
		// baseline, which would happen if Init ran again while portrait was applied.
		if (!m_isInit)
		{
			m_isInit = true;

			m_TitleBG = transform.Find("chat_layout_title").gameObject;

			m_sizeDelta_Ori = gameObject.GetComponent<RectTransform>().sizeDelta;

			m_sizeDelta_TitleBar_Ori = m_TitleBG.GetComponent<RectTransform>().sizeDelta;

			m_TitleBar_Pos_Ori = m_TitleBG.transform.localPosition;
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
		gameObject.GetComponent<RectTransform>().sizeDelta = m_sizeDelta_Ori;

		m_TitleBG.GetComponent<RectTransform>().sizeDelta = m_sizeDelta_TitleBar_Ori;

		m_TitleBG.transform.localPosition = m_TitleBar_Pos_Ori;
	}

	/// <summary>
	/// In portrait the panel becomes 723 by 1284, and the 720 by 73 title bar sits at (-4, -50)
	/// inside it.
	/// </summary>
	void Set_Portrait()
	{
		gameObject.GetComponent<RectTransform>().sizeDelta = m_sizeDelta_Por;

		m_TitleBG.GetComponent<RectTransform>().sizeDelta = m_sizeDelta_TitleBar_Por;

		m_TitleBG.transform.localPosition = m_TitleBar_Pos_Por;
	}
}
