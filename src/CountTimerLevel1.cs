/*
 * A one-shot timer driven by Unity frames. Once ResetTime, ResetTimeActive or ReStart arms it,
 * each Update adds Time.deltaTime, and when the total passes the wait the timer disarms itself and
 * runs the stored callback once.
 */
using UnityEngine;

public class CountTimerLevel1 : MonoBehaviour {
	private bool m_enable;
	private float m_nowtime;
	private float m_waitseconds;
	private UIManager.VoidDelegate m_dosomething;

	public float WaitTime
	{
		get{ return m_waitseconds; }
	}

	public CountTimerLevel1(float value)
	{
		m_enable = false;
		m_nowtime = 0f;
		m_waitseconds = value;
		m_dosomething = null;

	}

	public void Update()
	{
		if (m_enable == false)
		{
			return;
		}
		m_nowtime += Time.deltaTime ;
		// The comparison is strictly greater than, so with a wait of 2 the callback fires on the
		// first frame whose total exceeds 2.
		if (m_nowtime > m_waitseconds) {
			m_enable = false;
			m_nowtime = 0f;
			if (m_dosomething != null)
			{
				m_dosomething ();
			}
		}
	}


	public void ResetTime(float waittime,UIManager.VoidDelegate dofunc)
	{
		m_nowtime = 0f;
		m_waitseconds = waittime;
		m_dosomething = dofunc;
		m_enable = true;
	}

	// 如果剛好要停止時，需要使用到
	// ResetTime後，再使用ResetTimeActive，可以立刻啟動計時，令上一個計時停止
	public void ResetTimeActive(float waittime,UIManager.VoidDelegate dofunc)
	{
		ResetTime (waittime, dofunc);

		// ResetTime has already armed the timer, so the callback runs now and again once the new
		// wait has elapsed.
		if (m_dosomething != null)
		{
			m_dosomething ();
		}

	}

	public void ReStart()
	{
		m_nowtime = 0f;
		m_enable = true;
	}

	public void Stop()
	{
		m_nowtime = 0f;
		m_enable = false;
	}

}
