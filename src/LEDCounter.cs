/*
 * Runs two one-second countdowns that share the same text, background and callback. StartCounter
 * shows a zero-padded digit only for the last four seconds. StartTenCounter shows the full number
 * the whole time. Each plays the countdown sound on seconds 4 to 1 and fires the callback from
 * setCallBack when it ends. isOnTime and isTenOnTime are idle flags, so only one coroutine of each
 * kind can start at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class LEDCounter : MonoBehaviour
{
	public Text numberText;
	public Image bgImg;
	public int curSec=0;
	int curTenSec=0;
	private System.Action CallBack;
	bool isOnTime = true;
	bool isTenOnTime = true;
	Coroutine tenCounterRoutine;

	public void StartCounter(int sec)
    {
        // This is set before the idle check, so calling again while a countdown runs changes the
        // remaining count of the running coroutine instead of starting a second one.
        curSec = sec;

        if (isOnTime == true)
		{
		isOnTime = false;
		StartCoroutine(StartCounterProcess(sec));
		}
	}

	public IEnumerator StartCounterProcess(int sec)
	{

		while(curSec > 0)
        {
            // Starting from 6, the digit stays hidden for 6 and 5 and then shows 04, 03, 02 and
            // 01; a value of 10 or more would print as "010".
            if(this.curSec <= 4 && curSec >=1)
            {
				numberText.gameObject.SetActive(true);
				bgImg.gameObject.SetActive(true);
				numberText.text = "0" + curSec.ToString();
				AudioManager.instance.EffectSound_Play(EffectSound.UI_CountDown, false, 0, 0.8f);
            }
			else
            {
				numberText.gameObject.SetActive(false);
				bgImg.gameObject.SetActive(false);
			}

			yield return new WaitForSeconds(1);
			// If curSec is set to 0 from outside during the wait, the loop ends here without
			// dropping below zero, and the callback below still fires.
			if (this.curSec == 0)
			{
				break;
			}
			curSec--;
        }
		isOnTime = true;

		
		if (this.CallBack!=null)
        {
			this.CallBack();
        }

		numberText.gameObject.SetActive(false);
		bgImg.gameObject.SetActive(false);
	}

	public void Stop()
	{
		StopCoroutine(StartCounterProcess(curSec));
		curSec = 0;
		if (numberText != null)
		{
			numberText.gameObject.SetActive(false);
		}
		bgImg.gameObject.SetActive(false);
	}

	public bool OnTime()
    {
		return isOnTime;
    }

	public void StartTenCounter(int sec)
	{
		curTenSec = sec;

		if (isTenOnTime == true)
		{
			isTenOnTime = false;
			tenCounterRoutine = StartCoroutine(StartTenCounterProcess());
		}
	}

	public IEnumerator StartTenCounterProcess()
	{
		int ones = 0;
		int tens = 0;
		numberText.gameObject.SetActive(true);
		while (curTenSec > 0)
		{
			ones = curTenSec % 10;
			tens = curTenSec / 10;
			numberText.text = curTenSec.ToString();

			if (this.curTenSec <= 4 && curTenSec >= 1)
			{
				AudioManager.instance.EffectSound_Play(EffectSound.UI_CountDown, false, 0, 0.8f);
			}
			yield return new WaitForSeconds(1);
			if (this.curTenSec == 0)
			{
				break;
			}
			curTenSec--;
		}
		// A countdown that reaches zero ends through StopTen, which resets the flag and invokes
		// the callback; StopTenCounter cancels through tenCounterRoutine instead and skips the
		// callback.
		StopTen();
	}

	public bool OnTenTime()
	{
		return isTenOnTime;
	}

	public void StopTen()
	{
		curTenSec = 0;
		isTenOnTime = true;

		if (this.CallBack != null)
		{
			this.CallBack();
		}
		numberText.gameObject.SetActive(false);
		bgImg.gameObject.SetActive(false);
	}

	public void setCallBack(System.Action callback)
    {
		this.CallBack = callback;
    }

	public void StopTenCounter()
	{
		curTenSec = 0;
		isTenOnTime = true;
		numberText.gameObject.SetActive(false);
		bgImg.gameObject.SetActive(false);
		if (tenCounterRoutine != null)
		{
			StopCoroutine(tenCounterRoutine);
			tenCounterRoutine = null;
		}
	}
}
