/*
 * Swaps a reel stop button's sprite between normal, pressed and disabled, and keeps an enabled
 * flag that UIPachinSlot reads before stopping a reel. Releasing the button disables it, so it can
 * be used once until ShowNormal re-enables it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIPachinSlotButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	private Image m_ButtonImg;
	[SerializeField]
	private Sprite m_Normal;
	[SerializeField]
	private Sprite m_Press;
	[SerializeField]
	private Sprite m_Disable;

	[SerializeField]
	private UIPachinSlot m_SlotUI;
	private bool m_IsEnable = true;

	void Start()
	{

	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (!m_IsEnable)
			return;

		// The pressed sprite appears only while the reels are spinning.
		if (!m_SlotUI.m_GameControl.m_IsSpin)
			return;

		ShowPress();
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (!m_IsEnable)
			return;

		ShowDisable();
	}

	public void ShowNormal()
	{
		m_ButtonImg.sprite = m_Normal;
		m_IsEnable = true;
	}

	private void ShowPress()
	{
		m_ButtonImg.sprite = m_Press;
	}

	public void ShowDisable()
	{
		m_ButtonImg.sprite = m_Disable;
		m_IsEnable = false;
	}

	public bool IsEnable()
	{
		return m_IsEnable;
	}
}
