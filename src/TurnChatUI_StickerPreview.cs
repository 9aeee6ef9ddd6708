/*
 * Moves and resizes the object this component sits on when the screen turns. Init stores its
 * authored local position and size. SetTurnType restores those for landscape or applies a fixed
 * portrait placement at (-1000, -322) with a size of 723 by 268.
 */
using UnityEngine;

public class TurnChatUI_StickerPreview : TurnChatUI
{
	bool m_isInit = false;

	GameObject m_stickerpreview;

	Vector3 m_stickerpreview_Pos_Ori = new Vector3();
	Vector3 m_stickerpreview_Pos_Por = new Vector3(-1000, -322);

	Vector2 m_stickerpreview_Size_Ori = new Vector2();
	Vector2 m_stickerpreview_Size_Por = new Vector2(723, 268);

	public override void Init()
	{
		if (!m_isInit)
		{
			m_isInit = true;

			// The preview is this component's own GameObject, so no child lookup is involved.
			m_stickerpreview = gameObject;

			m_stickerpreview_Pos_Ori = m_stickerpreview.transform.localPosition;
			m_stickerpreview_Size_Ori = m_stickerpreview.GetComponent<RectTransform>().sizeDelta;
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
		m_stickerpreview.transform.localPosition = m_stickerpreview_Pos_Ori;
		m_stickerpreview.GetComponent<RectTransform>().sizeDelta = m_stickerpreview_Size_Ori;
	}

	void Set_Portrait()
	{
		m_stickerpreview.transform.localPosition = m_stickerpreview_Pos_Por;
		m_stickerpreview.GetComponent<RectTransform>().sizeDelta = m_stickerpreview_Size_Por;
	}
}
