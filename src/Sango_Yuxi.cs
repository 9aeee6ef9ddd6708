/*
 * Drives one slot in a bonus pick. A click sends the slot's remapped index to gamemain, and
 * setRate then reveals its multiplier, bright for the chosen slot and dimmed for the others.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Sango_Yuxi : MonoBehaviour
{

	public Text Rate;
	public Image Choose;
	public Button YuxiBtn;
	public SangoGameMain gamemain;
	public int Index = -1;

	void OnEnable()
	{
		Rate.text = string.Empty;
		Choose.gameObject.SetActive(true);
	}

	public void ClickEvent()
	{
		gamemain.SendBonus_Stamp(Index);
	}

	public void setIndex(int index)
	{
		// Remaps a position, for example index 4 gives 4 % 3 * 5 + 4 / 3 = 6.
		this.Index = index % 3 * 5 + index / 3;
	}

	public void setRate(int rate, bool isChoose)
	{
		Choose.gameObject.SetActive(false);
		if (isChoose)
		{
			Rate.color = new Color(1f, 1f, 1f, 1f);
			Rate.text = "*" + rate.ToString();
			Rate.gameObject.transform.localPosition = new Vector3(0f, 25f, 0f);
			Rate.gameObject.transform.DOLocalMoveY(0f, 0.5f).SetEase(Ease.Linear);
			// Only the chosen slot tells gamemain that the pick has ended, with a delay of 3f.
			this.InvokeCoroutine(delegate()
			{
				gamemain.setChoseYuxiEnd();
			}, 3f);
		}
		else
		{
			this.InvokeCoroutine(delegate()
			{
				Rate.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
				Rate.text = "*" + rate.ToString();
				Rate.color = new Color(1f, 1f, 1f, 0.5f);
			}, 1f);
		}
	}
}
