/*
 * Chooses animation ids from the show number and the current scene. currentShow falls into bands
 * of three, and each band fixes m_AfterSpin. The show's place in its band plus the scene offset
 * picks m_AfterStop3. nextScene is unused.
 */
using UnityEngine;



public class PachinSlotAnimBaddie : PachinSlotAnimBase
{
	public PachinSlotAnimBaddie ()
	{

	}

	public override void SetAnimData(int currentShow , int nowScene , int nextScene)
	{
		// This is the scene's offset from 40000: nowScene 40002 gives 2, so show 1 sets
		// m_AfterStop3 to 601033.
		int nowType = nowScene - 40000;

		// These two are set on every call, even for shows past 18 that match no band.
		m_AfterStop1 = 6101;

		m_Auto2 = 60001;

		if (currentShow <= 3)
		{
			m_AfterSpin = 610;
			if (currentShow == 1)
			{
				m_AfterStop3 = 601031 + nowType;
			}
			else if (currentShow == 2)
			{
				m_AfterStop3 = 601041 + nowType;
			}
			else if (currentShow == 3)
			{
				m_AfterStop3 = 601051 + nowType;
			}

		}
		else if (currentShow <= 6)
		{
			m_AfterSpin = 609;
			if (currentShow == 4)
			{
				m_AfterStop3 = 601001 + nowType;
			}
			else if (currentShow == 5)
			{
				m_AfterStop3 = 601011 + nowType;
			}
			else if (currentShow == 6)
			{
				m_AfterStop3 = 601021 + nowType;
			}
		}
		else if (currentShow <= 9)
		{
			m_AfterSpin = 611;
			if (currentShow == 7)
			{
				m_AfterStop3 = 601061 + nowType;
			}
			else if (currentShow == 8)
			{
				m_AfterStop3 = 601071 + nowType;
			}
			else if (currentShow == 9)
			{
				m_AfterStop3 = 601081 + nowType;
			}
		}
		else if (currentShow <= 12)
		{
			// Bands 10 to 18 reuse the m_AfterSpin values of bands 1 to 9, and their m_AfterStop3
			// bases are 5 higher: show 10 uses 601036 where show 1 uses 601031.
			m_AfterSpin = 610;
			if (currentShow == 10)
			{
				m_AfterStop3 = 601036 + nowType;
			}
			else if (currentShow == 11)
			{
				m_AfterStop3 = 601046 + nowType;
			}
			else if (currentShow == 12)
			{
				m_AfterStop3 = 601056 + nowType;
			}

		}
		else if (currentShow <= 15)
		{
			m_AfterSpin = 609;
			if (currentShow == 13)
			{
				m_AfterStop3 = 601006 + nowType;
			}
			else if (currentShow == 14)
			{
				m_AfterStop3 = 601016 + nowType;
			}
			else if (currentShow == 15)
			{
				m_AfterStop3 = 601026 + nowType;
			}
		}
		else if (currentShow <= 18)
		{
			m_AfterSpin = 611;
			if (currentShow == 16)
			{
				m_AfterStop3 = 601066 + nowType;
			}
			else if (currentShow == 17)
			{
				m_AfterStop3 = 601076 + nowType;
			}
			else if (currentShow == 18)
			{
				m_AfterStop3 = 601086 + nowType;
			}
		}
	}

}
