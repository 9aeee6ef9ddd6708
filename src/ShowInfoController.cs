/*
 * Drives a score panel's three Text fields and a score effect. Setters skip a missing Text, while
 * getters and the reset methods do not check for null. InitFX hooks OnTriggerEvent into the
 * Animator_Event and hides its object until PlayFX shows it; StopFX hides it again, stops the
 * running colour coroutine and puts the gradient back to its fixed colour.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class ShowInfoController : MonoBehaviour {

	public Text m_spinInfo;
	[SerializeField] private Gradient m_gradient;
	[SerializeField] private Text m_paidOnLines;
	[SerializeField] private Text m_linePay;

	#region FX
	[SerializeField] private Animator_Event m_animatorEvent;
	/// <summary>
	/// 通常是metter會亮起的Animation event
	/// </summary>
	Animator_Event.Event m_showScore;
	#endregion

	Coroutine _flashColor;

	public string GetSpinInfo()
	{
		return m_spinInfo.text;
	}
	public void SetSpinInfo(string p_value)
	{
		if (m_spinInfo == null)
		{
			return;
		}
		m_spinInfo.text = p_value;
	}
	public string GetPaidOnLines()
	{
		return m_paidOnLines.text;
	}
	public void SetPaidOnLines(string p_value)
	{
		if (m_paidOnLines == null)
		{
			return;
		}
		m_paidOnLines.text = p_value;
	}
	public string GetLinePay()
	{
		return m_linePay.text;
	}
	public void SetLinePay(string p_value)
	{
		if (m_linePay == null)
		{
			return;
		}
		m_linePay.text = p_value;
	}

	public void InitFX(Animator_Event p_animEvent , Animator_Event.Event p_showScore)
	{
		m_animatorEvent = p_animEvent;
		m_animatorEvent.TriggerEvent = OnTriggerEvent;
		m_showScore = p_showScore;
		p_animEvent.gameObject.SetActive(false);
	}
	
	public void PlayFX()
	{
		if (m_animatorEvent == null)
		{
			return;
		}
		m_animatorEvent.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Waits p_delay, holds the gradient's bottom colour white for half of p_duration counted in
	/// frame time, then restores the same fixed colour StopFX uses.
	/// </summary>
	IEnumerator FlashScoreColor(float p_delay , float p_duration)
	{
		yield return new WaitForSeconds(p_delay);
		
		m_gradient.bottomColor = Color.white;
		float intervalTime = p_duration / 2;
		while(intervalTime > 0)
		{
			intervalTime -= Time.deltaTime;
			yield return null;
		}
		
		m_gradient.bottomColor = new Color(1.0f , 0.6627451f , 0.0f , 1.0f);
	}

	public void StopFX()
	{
		if (m_animatorEvent == null)
		{
			return;
		}

		m_animatorEvent.gameObject.SetActive(false);

		if (_flashColor != null)
		{
			StopCoroutine(_flashColor);
		}

		m_gradient.bottomColor = new Color(1.0f , 0.6627451f , 0.0f , 1.0f);
	}
	
	/// <summary>
	/// The first event after a nonzero spin value only zeroes the text; once it reads "0", each
	/// event calls the score callback, if one was given, and plays the coin sound.
	/// </summary>
	void OnTriggerEvent()
	{
		if (m_spinInfo.text != "0")
		{
			m_spinInfo.text = "0";
		}
		else
		{
			if (m_showScore == null)
			{
				return;
			}
			m_showScore();
			AudioManager.instance.EffectSound_Play(EffectSound.Play_event_coin , false , 0 , 0.8f);
		}
		
	}

	public void ResetInfo()
	{
		m_spinInfo.text="0";
		m_paidOnLines.text=string.Empty;
		m_linePay.text = string.Empty;
	}
	public void ResetSelf()
	{
		ResetInfo();
		m_animatorEvent.gameObject.SetActive(false);
	}


}
