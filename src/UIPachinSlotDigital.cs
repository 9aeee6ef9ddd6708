/*
 * Shows a number as sprite digits, each digit copied into three images. Bonus types show three
 * digits and type 0 shows two. Then the three animators are triggered 0.1 s apart.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UIPachinSlotDigital : MonoBehaviour
{
	[SerializeField]
	private Animator[] m_Anim;
	[SerializeField]
	private Image[] m_Image;
	[SerializeField]
	private Sprite[] m_Sprite;

	void Start()
	{

	}

	public void ShowAnim(int cnt, int type)
	{
		if (type > 0)
			ShowBonus(cnt);
		else
			ShowNormal(cnt);

		StartCoroutine(Show());
	}

	/// <summary>
	/// Each digit indexes m_Sprite, e.g. 245 picks sprites 2, 4 and 5.
	/// </summary>
	private void ShowBonus(int cnt)
	{
		int n = cnt / 100;
		m_Image[0].sprite = m_Sprite[n];
		m_Image[1].sprite = m_Sprite[n];
		m_Image[2].sprite = m_Sprite[n];

		n = cnt % 100 / 10;
		m_Image[3].sprite = m_Sprite[n];
		m_Image[4].sprite = m_Sprite[n];
		m_Image[5].sprite = m_Sprite[n];

		n = cnt % 10;
		m_Image[6].sprite = m_Sprite[n];
		m_Image[7].sprite = m_Sprite[n];
		m_Image[8].sprite = m_Sprite[n];
	}

	private void ShowNormal(int cnt)
	{
		// E.g. 37 picks sprites 3 and 7.
		int n = cnt / 10;
		m_Image[0].sprite = m_Sprite[n];
		m_Image[1].sprite = m_Sprite[n];
		m_Image[2].sprite = m_Sprite[n];

		n = cnt % 10;
		m_Image[3].sprite = m_Sprite[n];
		m_Image[4].sprite = m_Sprite[n];
		m_Image[5].sprite = m_Sprite[n];
	}

	private IEnumerator Show()
	{
		yield return Yielders.GetWaitForSeconds(0.1f);
		m_Anim[0].SetTrigger("Start");
		yield return Yielders.GetWaitForSeconds(0.1f);
		m_Anim[1].SetTrigger("Start");
		yield return Yielders.GetWaitForSeconds(0.1f);
		m_Anim[2].SetTrigger("Start");
	}
}
