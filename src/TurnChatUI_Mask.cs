/*
 * Resizes this object's RectTransform between the size it had when Init first ran and a fixed 720
 * by 1280 portrait size. Init must run first; its guard records the landscape size only once.
 */
using UnityEngine;

public class TurnChatUI_Mask : TurnChatUI
{
	bool m_isInit = false;

	Vector2 m_sizeDelta_Ori = new Vector2();
	Vector2 m_sizeDelta_Por = new Vector2(720, 1280);

	public override void Init()
	{
		if (!m_isInit)
		{
			m_isInit = true;

			m_sizeDelta_Ori = gameObject.GetComponent<RectTransform>().sizeDelta;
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
	}

	void Set_Portrait()
	{
		gameObject.GetComponent<RectTransform>().sizeDelta = m_sizeDelta_Por;
	}
}
