/*
 * Moves this player information panel and resizes its Mask child on rotation, and lets
 * HotKeyManager.Escmanger close it. Init records the panel position and the Mask's position and
 * size. SetTurnType restores these or applies fixed portrait values.
 */
using UnityEngine;

public class TurnChatUI_PlayerInformation : TurnChatUI
{
    GameObject m_Mask;

	bool m_isInit = false;

	Vector3 m_Info_Pos_Ori = new Vector3();
	Vector3 m_Info_Pos_Por = new Vector3(68, -110);

	Vector3 m_Mask_Pos_Ori = new Vector3();
	Vector3 m_Mask_Pos_Por = new Vector3(-1068, -167);

	Vector2 m_Mask_Size_Ori = new Vector2();
	Vector2 m_Mask_Size_Por = new Vector2(720, 1280);

	public override void Init()
	{
		if (!m_isInit)
		{
			m_isInit = true;

			m_Mask = transform.Find("Mask").gameObject;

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

	/// <summary>
	/// The portrait Mask is 720 by 1280, offset to (-1068, -167) from the panel.
	/// </summary>
	void Set_Portrait()
	{
		transform.localPosition = m_Info_Pos_Por;

		m_Mask.transform.localPosition = m_Mask_Pos_Por;
		m_Mask.GetComponent<RectTransform>().sizeDelta = m_Mask_Size_Por;
    }

	/// <summary>
	/// Deactivating the object fires OnDisable, which removes this same callback from Escmanger.
	/// </summary>
	void esc()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Adding on enable and removing on disable keeps esc registered only while the panel is
	/// active.
	/// </summary>
	private void OnEnable()
	{
		HotKeyManager.Escmanger.Add(esc);
	}

	private void OnDisable()
	{
		HotKeyManager.Escmanger.Remove(esc);
	}
}
